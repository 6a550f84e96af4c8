using System;
using System.IO;

namespace IPPHONE4WINDOWS
{
    class Logger
    {
        private static Logger logger = null;
        private static readonly object Locker = new object();

        StreamWriter file;
        
        private string LogFileName = "ipphone4windows.log";
        private string LogFolder ="."; 
        private int LogLevel = 5;
        
        public static Logger getInstance()
        {
            lock (Locker)
            {
                if (logger == null)
                {
                    logger = new Logger();
                }
            }
            return logger;
        }

        public Logger()
        {

        }

        public void SetFolder(string Folder)
        {
            LogFolder = Folder;
            if (false == Directory.Exists(LogFolder))
            {
                try
                {
                    Directory.CreateDirectory(LogFolder);
                }
                catch
                {
                    LogFolder = ".";   
                }
            }
        }

        private string getFormattedTime()
        {
            DateTime now = DateTime.Now;
            return now.ToString("dd MMM yyyy") + " " + now.ToLongTimeString();
        }

        //основная функция логирования
        private void WriteLine(string message)
        {
            try
            {
                if (file == null)  //открыть стрим
                {
                    bool append = true;
                    if (File.Exists(LogFolder + "\\" + LogFileName))
                    {
                        FileInfo fileInfo = new FileInfo(LogFolder + "\\" + LogFileName);
                        if (fileInfo.Length > 10240L * 1024)    //больше 10 мб
                        {
                            append = false;
                        }
                    }
                    file = new StreamWriter(LogFolder + "\\" + LogFileName, append);   
                }
                //log in file
                file.WriteLine(message);
                file.Flush();

            }
            catch { }
        }
        public void Info(string message)
        {
            if (LogLevel < 5) return;
            lock (Locker)
            {
                WriteLine("[I][" + getFormattedTime() + "] " + message);
            }
        }
        public void Debug(string message)
        {
            if (LogLevel < 4) return;
            lock (Locker)
            {
                WriteLine("[D][" + getFormattedTime() + "] " + message);
            }
        }
        public void Message(string message)
        {
            if (LogLevel < 3) return;
            lock (Locker)
            {
                WriteLine("[M][" + getFormattedTime() + "] " + message);
            }
        }
        public void Warning(string message)
        {
            if (LogLevel < 2) return;
            lock (Locker)
            {
                WriteLine("[W][" + getFormattedTime() + "] " + message);
            }
        }
        public void Error(string message)
        {
            if (LogLevel < 1) return;
            lock (Locker)
            {
                WriteLine("[E][" + getFormattedTime() + "] " + message);
            }
        }
    }
}
