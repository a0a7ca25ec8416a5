// Stand-in for UnityEngine's Debug and Application (no engine here): the log prints one line a message to standard
// output; the build is a debug build unless set.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get; set; } = true;

		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }

		public static string persistentDataPath { get; set; } =
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Beltenix");
	}
}
