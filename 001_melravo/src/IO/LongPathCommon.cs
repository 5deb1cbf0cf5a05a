using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using melravo.Win32Exceptions;

namespace melravo.IO
{
    /// <summary>
    /// Path and error helpers shared by the long-path file calls.
    /// </summary>
    internal static class LongPathCommon
    {
        internal const string LongPathPrefix = @"\\?\";

        internal static string NormalizeLongPath(string path)
        {
            return NormalizeLongPath(path, "path");
        }

        /// <summary>
        /// Gives the full rooted path; on Windows with the long-path prefix, which lifts the
        /// 260-character limit of the file calls.
        /// </summary>
        internal static string NormalizeLongPath(string path, string parameterName)
        {
            if (String.IsNullOrEmpty(path))
                throw new ArgumentNullException(parameterName);

            string fullPath = Path.GetFullPath(path);
            if (Path.DirectorySeparatorChar != '\\' || fullPath.StartsWith(LongPathPrefix))
                return fullPath;
            if (fullPath.StartsWith(@"\\"))
                return LongPathPrefix + @"UNC\" + fullPath.Substring(2);
            return LongPathPrefix + fullPath;
        }

        internal static bool Exists(string path, out bool isDirectory)
        {
            WinAPI.WIN32_FILE_ATTRIBUTE_DATA data = new WinAPI.WIN32_FILE_ATTRIBUTE_DATA();
            bool exists = WinAPI.FillAttributeInfo(NormalizeLongPath(path), ref data) == 0;
            isDirectory = exists && (data.fileAttributes & WinAPI.FileAttr.Directory) == WinAPI.FileAttr.Directory;
            return exists;
        }

        internal static Exception GetExceptionFromLastWin32Error(string path)
        {
            return IOExceptionBase.GetExceptionFromWin32ErrorInternal(Marshal.GetLastWin32Error(), path);
        }

        internal static string GetMessageFromErrorCode(int errorCode)
        {
            return new Win32Exception(errorCode).Message;
        }
    }
}
