using System;
using System.IO;

namespace melravo
{
    /// <summary>
    /// Simple text-file log that reporsts writes and events to disk.
    /// </summary>
    public sealed class Log
    {
        /// <summary>
        /// Shared instance. It stays null until a caller assigns one.
        /// </summary>
        private static Log pDefaultLog;
        /// <summary>
        /// bAppend becomes the mode passed to the most recent OpenLog.
        /// </summary>
        bool bIsOpen, bAppend = true;
        FileStream stream;
        StreamWriter writer;
        string pszLogFolder, pszFilename;
        AssemblyInfo pAppInfo;

        public static Log DefaultLog
        {
            get { return pDefaultLog; }
            set
            {
                if (value != pDefaultLog)
                    pDefaultLog = value;
            }
        }

        public AssemblyInfo ApplicationInfo
        {
            get { return pAppInfo; }
            set
            {
                if (pAppInfo != value)
                    pAppInfo = value;
            }
        }
        /// <summary>Path to store log file.</summary>
        public string LogFolder { 
            get { return pszLogFolder; } 
            set { if (pszLogFolder != value) pszLogFolder = value;} 
        }
        /// <summary>Name of the file to reference the log by.</summary>
        public string LogFileName
        {
            get { return pszFilename; }
            set { if(pszFilename != value) pszFilename = value; }
        }

        /// <summary>If true, log stream is currently open for writing.</summary>
        public bool LogOpen { get { return bIsOpen; } }

        /// <summary>
        /// Opens the log stream and writes an initial log header.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="append"></param>
        public void OpenLog(string name, bool append = true)
        {
            // A second call while the log is open is ignored, even with a different name or mode.
            if (bIsOpen) return;

            // An empty folder falls back to the directory of the running executable, which is the
            // first command line argument.
            if (String.IsNullOrEmpty(LogFolder))
                LogFolder = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);

            // The file path is built by plain concatenation, so the folder must end in a
            // separator.
            if (!LogFolder.EndsWith(@"\"))
                LogFolder += @"\";

            // Recorded before the stream opens, so the new name is kept even if opening throws.
            LogFileName = name;
            
            if (!Directory.Exists(LogFolder))
                Directory.CreateDirectory(LogFolder);
            // Append keeps the existing content; Create truncates it.
            FileMode type = append ? FileMode.Append : FileMode.Create;
            stream = new FileStream(LogFolder + name, type, FileAccess.Write);
            writer = new StreamWriter(stream);
            if (writer != null)
            {
                // Must be set before the header is written, because WriteLineF throws unless the
                // log is open.
                bIsOpen = true;
                bAppend = append;
                // ApplicationInfo has to be assigned before OpenLog for it to appear in the
                // header.
                if (pAppInfo != null) { WriteLineF("Log Begin {0}, {1}, {2}", pAppInfo.Title, pAppInfo.FileVersion, pAppInfo.Guid); }
                else { WriteLineF("Log Begin."); }
            }
        }
        /// <summary>
        /// Writes an EOF (End of File) to the log file and then closes the stream.
        /// </summary>
        public void CloseLog()
        {
            if (bIsOpen) { 
                // The footer is written while the log still counts as open. A blank line follows
                // it, and everything is flushed before closing.
                WriteLineF("End of Log.");
                Write(writer.NewLine, false);
                writer.Flush();
                writer.Close();
            }
            bIsOpen = false;
        }
        /// <summary>
        /// Writes the text value specified to the file stream. Optionally adds a newline seperator.
        /// </summary>
        /// <param name="text">Value to be written to the log file.</param>
        /// <param name="newLineAfter">If true, adds a newline seperator to the log file.</param>
        public void Write(string text, bool newLineAfter = false)
        {
            // Writing to a closed log throws rather than being silently dropped.
            if (LogOpen)
            {
                writer.Write(text);
                if (newLineAfter) writer.Write(writer.NewLine);
            }
            else throw new NullReferenceException("Log Stream is not open!");
        }
        /// <summary>
        /// Writes the text value specified to the current log file stream.
        /// Allows simple string formatting, as per the convention:
        /// Text_{0}, Variables[string]
        /// Automatically adds the system-time stamp and creates a newline seperator afterwards.
        /// </summary>
        /// <param name="text">Text value to be written to the log file.</param>
        public void WriteLineF(string text, params object[] objects)
        {
            if (LogOpen)
            {
                // HH is a 24-hour clock. The "/" becomes the current culture's date separator.
                writer.Write(System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                writer.Write(" - ");
                // text is used as a format string, so literal braces in it must be doubled.
                writer.WriteLine(text, objects);
            }
            else throw new NullReferenceException("Log Stream is not open!");
        }
    }
}
