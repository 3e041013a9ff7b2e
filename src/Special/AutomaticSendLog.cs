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

        /// <summary>
        /// Runs once, before the first use of Instance. Reading Instance below creates the single
        /// object, and the log file is opened for appending.
        /// </summary>
        static AutomaticSendLog()
        {

            string filepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "WELLAREN INFORM\\DiadocSender\\logs\\AutomaticSend.log");
            if (!File.Exists(filepath))
            {
                string logdirectory = Path.GetDirectoryName(filepath);
                if (!Directory.Exists(logdirectory))
                {
                    Directory.CreateDirectory(logdirectory);
                }
            }
            if (Instance.LogFile == null)
            {
                Instance.LogFile = new StreamWriter(filepath,true);
            }
        }

        public void WriteLine(string line)
        {
            // Not flushed here, so lines stay buffered until the StringBuilder overload flushes.
            Instance.LogFile.WriteLine(line);
        }

        public void WriteLine(StringBuilder builder)
        {
            Instance.LogFile.Write(builder.ToString());
            Instance.LogFile.Flush();
            // This class never reopens the shared writer once it is closed.
            Instance.LogFile.Close();
        }
    }
}
