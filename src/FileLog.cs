using System;
using System.IO;

namespace WelvaVia
{
	/// <summary>
	/// The program's own log: each call appends a time-stamped line to WelvaVia.log beside the program.
	/// </summary>
	static class FileLog
	{
		private static readonly string LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WelvaVia.log");

		public static void setCaption(string caption)
		{
			Write(caption);
		}

		public static void setMessage(string message)
		{
			Write(message);
		}

		private static void Write(string text)
		{
			try
			{
				File.AppendAllText(LogPath, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + text + Environment.NewLine);
			}
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
		}
	}
}
