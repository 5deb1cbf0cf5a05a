/*
 * Exception types that carry the path involved in a failed operation, plus a mapping from Win32
 * error codes to them. The error text comes from LongPathCommon.
 */
using System;
using System.IO;
using melravo.IO;

namespace melravo.Win32Exceptions
{
	public abstract class IOExceptionBase : Exception
	{
		private string path;

		public IOExceptionBase(string message, string path) : base(message)
		{
			Path = path;
		}

		public string Path
		{
			get { return path; }
			set
			{
				if (path != value)
				{
					path = value;
				}
			}
		}

		/// <summary>
		/// Puts the trimmed message first and the quoted path second. For example, message "Access
		/// is denied. " with path C:\a gives Access is denied. : "C:\a".
		/// </summary>
		public virtual string GetMessage()
		{
			return string.Format("{1} : \"{0}\"", path, Message.Trim());
		}

		/// <summary>
		/// Only the listed codes get a path-bearing type. ERROR_INVALID_NAME becomes an
		/// ArgumentException that takes the path as its parameter name. Any other code becomes an
		/// IOException carrying an HRESULT built from the code, and the path is not kept.
		/// </summary>
		internal static Exception GetExceptionFromWin32ErrorInternal(int errorCode, string path)
		{
			string message = melravo.IO.LongPathCommon.GetMessageFromErrorCode(errorCode);

			switch (errorCode)
			{
				case NativeMethods.ERROR_FILE_NOT_FOUND:
					return new FileNotFound(message, path);
				case NativeMethods.ERROR_PATH_NOT_FOUND:
					return new DirectoryNotFound(message, path);
				case NativeMethods.ERROR_ACCESS_DENIED:
					return new UnauthorisedAccess(message, path);
				case NativeMethods.ERROR_FILENAME_EXCED_RANGE:
					return new PathTooLong(message, path);
				case NativeMethods.ERROR_INVALID_DRIVE:
					return new DriveNotFound(message, path);
				case NativeMethods.ERROR_OPERATION_ABORTED:
					return new OperationCancelled(message, path);
				case NativeMethods.ERROR_INVALID_NAME: // this error doesn't fit any of the standard .net exceptions so
					return new ArgumentException(message, path);    // we'll convert it to this exception
				default: // old fashioned IOException for errors we haven't handled
					return new IOException(message, NativeMethods.MakeHRFromErrorCode(errorCode));
			}
		}
	}

	/// <summary>
	/// This subclass and the ones below add no members; they let callers catch each error case by
	/// type.
	/// </summary>
	public class FileNotFound : IOExceptionBase
	{
		public FileNotFound(string message, string path) : base(message, path)
		{
		}
	}

	public class DirectoryNotFound : IOExceptionBase
	{
		public DirectoryNotFound(string message, string path) : base(message, path)
		{
		}
	}

	public class UnauthorisedAccess : IOExceptionBase
	{
		public UnauthorisedAccess(string message, string path) : base(message, path)
		{
		}
	}

	public class PathTooLong : IOExceptionBase
	{
		public PathTooLong(string message, string path) : base(message, path)
		{
		}
	}

	public class DriveNotFound : IOExceptionBase
	{
		public DriveNotFound(string message, string path) : base(message, path)
		{
		}
	}

	public class OperationCancelled : IOExceptionBase
	{
		public OperationCancelled(string message, string path) : base(message, path)
		{
		}
	}
}
