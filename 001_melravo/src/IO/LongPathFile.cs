/*
 * Provides file existence checks and delete, move, copy and open operations that first turn each
 * path into a normalized long form with LongPathCommon and then call the native file functions
 * directly. Each native call that reports failure is turned into an exception built from the last
 * Win32 error. Open wraps the native handle in a FileStream, defaulting the buffer size and moving
 * to the end for Append.
 */
namespace melravo.IO
{
    using System;
    using System.IO;
    using System.Security;

    public static class LongPathFile
    {
        public static bool Exists(string path)
        {
            bool isDirectory;
            // A directory at the path counts as no file, so this returns false for it.
            return LongPathCommon.Exists(path, out isDirectory) && !isDirectory;
        }

        public static void Delete(string path)
        {
            string normalizedSourcePath = LongPathCommon.NormalizeLongPath(path);
            if (!NativeMethods.DeleteFile(normalizedSourcePath))
            {
                // The exception is built from the path the caller gave, not the normalized one.
                throw LongPathCommon.GetExceptionFromLastWin32Error(path);
            }
        }

        public static void Move(string sourcePath, string destinationPath)
        {
            // The second argument names the parameter each path came from.
            string normalizedSourcePath = LongPathCommon.NormalizeLongPath(sourcePath, "sourcePath");
            string normalizedDestinationPath =
                LongPathCommon.NormalizeLongPath(destinationPath, "destinationPath");

            if (!NativeMethods.MoveFile(normalizedSourcePath, normalizedDestinationPath))
            {
                throw LongPathCommon.GetExceptionFromLastWin32Error(sourcePath);
            }
        }

        public static void Copy(string sourcePath, string destinationPath, bool overwrite)
        {
            string normalizedSourcePath = LongPathCommon.NormalizeLongPath(sourcePath, "sourcePath");
            string normalizedDestinationPath =
                LongPathCommon.NormalizeLongPath(destinationPath, "destinationPath");

            // The native copy takes a fail-if-exists flag, so overwrite is inverted: with
            // overwrite false the copy fails when the destination already exists.
            if (!NativeMethods.CopyFile(normalizedSourcePath, normalizedDestinationPath, !overwrite))
            {
                throw LongPathCommon.GetExceptionFromLastWin32Error(sourcePath);
            }
        }

        public static FileStream Open(string path, FileMode mode, FileAccess access)
        {
            // This overload opens with FileShare.None, so no other handle may share the file while
            // the stream is open.
            return LongPathFile.Open(path, mode, access, FileShare.None);
        }

        public static FileStream Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return LongPathFile.Open(path, mode, access, share, 0, FileOptions.None);
        }

        public static FileStream Open(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options)
        {
            // Zero means no buffer size was given, as in the shorter overloads, and becomes 1024
            // bytes.
            if (bufferSize == 0)
            {
                bufferSize = 1024;
            }

            string normalizedPath = LongPathCommon.NormalizeLongPath(path);
            var handle = GetFileHandle(normalizedPath, mode, access, share, options);
            // The stream is asynchronous only when FileOptions.Asynchronous was requested, the
            // same flag that was passed on to the native open.
            FileStream stream = new FileStream(handle, access, bufferSize, options.HasFlag(FileOptions.Asynchronous));
            // Append writes after the existing content.
            if (mode == FileMode.Append)
                stream.Seek(0, SeekOrigin.End);
            return stream;
        }

        private static Microsoft.Win32.SafeHandles.SafeFileHandle GetFileHandle(string normalizedPath, FileMode mode, FileAccess access, FileShare share, FileOptions options)
        {
            NativeMethods.EFileAccess underlyingAccess = GetUnderlyingAccess(access);
            // The FileMode, FileShare and FileOptions values are cast straight to the native
            // creation, share and flag arguments; Append, which has no native value, opens or
            // creates the file.
            Microsoft.Win32.SafeHandles.SafeFileHandle safeFileHandle = NativeMethods.CreateFile(normalizedPath, underlyingAccess, (uint)share, IntPtr.Zero, (uint)(mode == FileMode.Append ? FileMode.OpenOrCreate : mode), (uint)options, IntPtr.Zero);
            if (safeFileHandle.IsInvalid)
            {
                // Unlike the other methods, the error here names the normalized path.
                throw LongPathCommon.GetExceptionFromLastWin32Error(normalizedPath);
            }

            return safeFileHandle;
        }

        private static NativeMethods.EFileAccess GetUnderlyingAccess(FileAccess access)
        {
            // ReadWrite combines generic read and write rights; any value other than the three
            // listed throws.
            switch (access)
            {
                case FileAccess.Read:
                    return NativeMethods.EFileAccess.GenericRead;
                case FileAccess.Write:
                    return NativeMethods.EFileAccess.GenericWrite;
                case FileAccess.ReadWrite:
                    return NativeMethods.EFileAccess.GenericRead | NativeMethods.EFileAccess.GenericWrite;
                default:
                    throw new ArgumentOutOfRangeException("access");
            }
        }
    }
}
