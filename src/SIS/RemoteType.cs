namespace SIS{public enum RemoteType {none, cached, overwrite}}
