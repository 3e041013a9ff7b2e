/*
 * Appends text to a log file under the user's application data folder, flushing after each write.
 * One shared instance holds a StreamWriter that the static constructor opens in append mode,
 * creating the folder first if needed. The StringBuilder overload writes without a trailing
 * newline and closes the writer, so the next write reopens it.
 */
using System;
using System.Text;
using NLog;
using NLog.Targets;
using System.IO;

namespace DiadocSender.Special
{
    public class AutomaticSendLog
    {
        private static AutomaticSendLog _instance;
        public static AutomaticSendLog Instance => _instance ?? (_instance = new AutomaticSendLog());

        private StreamWriter LogFile;
        private static string filepath;

        static AutomaticSendLog()
        {

            filepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Constants.AutomaticSendFilePath);
            // Folders are only checked when the file is missing; the append-mode writer then
            // creates the file.
            if (!File.Exists(filepath))
            {
                string logdirectory = Path.GetDirectoryName(filepath);
                if (!Directory.Exists(logdirectory))
                {
                    Directory.CreateDirectory(logdirectory);
                }
            }
            // Reading Instance here builds the singleton, so LogFile is open before any WriteLine
            // call.
            if (Instance.LogFile == null)
            {
                Instance.LogFile = new StreamWriter(filepath,true);
            }
        }

        public void WriteLine(string line)
        {
            // A writer closed by the StringBuilder overload is opened again for appending.
            if (Instance.LogFile.BaseStream == null)
                Instance.LogFile = new StreamWriter(filepath, true);
            Instance.LogFile.WriteLine(line);
            Instance.LogFile.Flush();
        }

        public void WriteLine(StringBuilder builder)
        {
            if (Instance.LogFile.BaseStream == null)
                Instance.LogFile = new StreamWriter(filepath, true);
            Instance.LogFile.Write(builder.ToString());
            Instance.LogFile.Flush();
            // The shared writer is closed after each pass; the next write opens it again.
            Instance.LogFile.Close();
        }
    }
}
