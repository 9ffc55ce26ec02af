// Stand-in for the Unity engine: the running application, platform and logging.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	/// <summary>Platforms the engine runs on.</summary>
	public enum RuntimePlatform
	{
		/// <summary>macOS.</summary>
		OSXPlayer,
		/// <summary>Windows.</summary>
		WindowsPlayer,
		/// <summary>Linux.</summary>
		LinuxPlayer,
		/// <summary>Android.</summary>
		Android,
		/// <summary>iOS.</summary>
		IPhonePlayer,
		/// <summary>A games console (PS4).</summary>
		PS4,
		/// <summary>A games console (Switch).</summary>
		Switch
	}

	/// <summary>Kinds of log message.</summary>
	public enum LogType
	{
		/// <summary>An error.</summary>
		Error,
		/// <summary>A failed assertion.</summary>
		Assert,
		/// <summary>A warning.</summary>
		Warning,
		/// <summary>A plain message.</summary>
		Log,
		/// <summary>An exception.</summary>
		Exception
	}

	/// <summary>Receives each log message.</summary>
	public delegate void LogCallback(string condition, string stackTrace, LogType type);

	/// <summary>The running application.</summary>
	public static class Application
	{
		/// <summary>The platform, from the operating system.</summary>
		public static RuntimePlatform platform
		{
			get
			{
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
					return RuntimePlatform.WindowsPlayer;
				if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
					return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		/// <summary>Raised for each message logged through Debug.</summary>
		public static event LogCallback logMessageReceived;

		internal static void RaiseLog(string condition, LogType type) => logMessageReceived?.Invoke(condition, "", type);
	}

	/// <summary>Logging.</summary>
	public static class Debug
	{
		/// <summary>Writes a message to standard output.</summary>
		public static void Log(object message)
		{
			string text = message is null ? "Null" : message.ToString();
			Console.Out.WriteLine(text);
			Application.RaiseLog(text, LogType.Log);
		}

		/// <summary>Writes an error message to standard error.</summary>
		public static void LogError(object message)
		{
			string text = message is null ? "Null" : message.ToString();
			Console.Error.WriteLine(text);
			Application.RaiseLog(text, LogType.Error);
		}
	}
}
