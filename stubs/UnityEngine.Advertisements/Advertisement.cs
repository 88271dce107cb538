// Plain stand-in for the Unity Ads service: supported as on Android, ready once initialised, and
// Show prints that an ad was shown.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported = true;
		static bool initialized;

		public static void Initialize (string appId, bool testMode) { initialized = true; }
		public static bool IsReady () { return initialized; }
		public static void Show () { Console.WriteLine ("Ad shown"); }
	}
}
