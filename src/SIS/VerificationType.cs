namespace SIS{public enum VerificationType{none, onStart, onPurchase, both}}
