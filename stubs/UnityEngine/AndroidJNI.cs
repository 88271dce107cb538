// Plain stand-in for the Android device behind Unity's AndroidJNI: it answers the device's static
// int fields by class and field name; the start sets them (android.os.Build$VERSION.SDK_INT).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static Dictionary<string, int> fields = new Dictionary<string, int> ();
		static List<string> names = new List<string> ();

		static IntPtr Id (string name)
		{
			names.Add (name);
			return (IntPtr)names.Count;
		}

		public static IntPtr FindClass (string name) { return Id (name); }
		public static IntPtr GetStaticFieldID (IntPtr clazz, string name, string sig) { return Id (names[(int)clazz - 1] + "." + name); }
		public static int GetStaticIntField (IntPtr clazz, IntPtr fieldID) { return fields[names[(int)fieldID - 1]]; }
	}
}
