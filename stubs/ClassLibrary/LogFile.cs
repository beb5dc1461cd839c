// Stand-in for LogFile of the maker's class library: one dated line per call, in a daily file
// (yyyyMMdd.log) in the folder it is given, which is made if missing.
using System;
using System.IO;
using System.Text;

namespace TRIAL.WELLATRA.ClassLibrary
{
    public class LogFile
    {
        private readonly string folder;
        private StreamWriter writer;

        public LogFile(string folder)
        {
            this.folder = folder.Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Open()
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log");
            writer = new StreamWriter(path, true, new UTF8Encoding(false));
        }

        public void PutLog(bool isError, string message)
        {
            Write(isError ? "ERROR" : "INFO", message);
        }

        public void PutLog(string message, string detail)
        {
            Write("ERROR", message + " " + detail);
        }

        public void Close()
        {
            if (writer != null)
                writer.Close();
            writer = null;
        }

        private void Write(string kind, string message)
        {
            writer.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " [" + kind + "] " + Environment.UserName + " " + message);
        }
    }
}
