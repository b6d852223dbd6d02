using System;
using System.Diagnostics;
using System.IO;

namespace TaskbarDock
{
    /// <summary>
    /// The error log and the crash instructions, both in BinnyAppData\Error.
    /// </summary>
    public static class Error
    {
        static string Folder
        {
            get { return Path.Combine(Constants.Directories.BinnyAppData, "Error"); }
        }

        public static void Log(string message, Exception exception)
        {
            Directory.CreateDirectory(Folder);
            File.AppendAllText(Path.Combine(Folder, "ErrorLog.txt"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + message + Environment.NewLine + exception + Environment.NewLine + Environment.NewLine);
        }

        public static void WriteAndOpenCrashInstructions()
        {
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, "CrashInstructions.txt");
            File.WriteAllText(path,
                "To report a problem with Bins, e-mail support@vendor.example with a description of what happened," + Environment.NewLine +
                "and attach ErrorLog.txt and any crash data files from this folder." + Environment.NewLine);
            Process.Start(path);
        }
    }
}
