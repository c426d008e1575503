/*
 * Groups one login, one storage and one achievements value into a serializable struct.
 */
using System;

namespace FenbeTec{
	[Serializable]
	public struct PlatformServicesPacket{
		public PlatformLogin login;
		public PlatformStorage storage;
		public PlatformAchievements achievements;
	}
}
