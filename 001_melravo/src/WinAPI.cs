using System;
using System.Runtime.InteropServices;
using melravo.IO;

namespace melravo
{
	/// <summary>
	/// Windows API declarations for the message loop, file attributes and shell file details.
	/// </summary>
	public static class WinAPI
	{
		#region Message loop
		[StructLayout(LayoutKind.Sequential)]
		public struct MSG
		{
			public IntPtr hwnd;
			public uint message;
			public IntPtr wParam;
			public IntPtr lParam;
			public uint time;
			public System.Drawing.Point pt;
		}

		[DllImport("user32.dll")]
		public static extern int GetMessage(out MSG lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax);

		[DllImport("user32.dll")]
		public static extern bool TranslateMessage(ref MSG lpMsg);

		[DllImport("user32.dll")]
		public static extern IntPtr DispatchMessage(ref MSG lpMsg);

		[DllImport("user32.dll")]
		private static extern void PostQuitMessage(int nExitCode);

		public static void PostQuitMessage()
		{
			PostQuitMessage(0);
		}
		#endregion

		#region File attributes
		[Flags]
		public enum FileAttr : uint
		{
			ReadOnly = 0x1,
			Hidden = 0x2,
			System = 0x4,
			Directory = 0x10,
			Archive = 0x20,
			Device = 0x40,
			Normal = 0x80,
			Temporary = 0x100,
			SparseFile = 0x200,
			ReparsePoint = 0x400,
			Compressed = 0x800,
			Offline = 0x1000,
			NotContentIndexed = 0x2000,
			Encrypted = 0x4000,
			Invalid = 0xFFFFFFFF,
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct WIN32_FILE_ATTRIBUTE_DATA
		{
			public FileAttr fileAttributes;
			public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
			public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
			public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
			public uint fileSizeHigh;
			public uint fileSizeLow;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern bool GetFileAttributesEx(string lpFileName, int fInfoLevelId, ref WIN32_FILE_ATTRIBUTE_DATA lpFileInformation);

		/// <summary>
		/// Reads the attributes of a path into data.
		/// </summary>
		/// <returns>Zero, or the Win32 error code with data.fileAttributes left at Invalid.</returns>
		public static int FillAttributeInfo(string path, ref WIN32_FILE_ATTRIBUTE_DATA data)
		{
			if (GetFileAttributesEx(path, 0, ref data))
				return 0;

			int error = Marshal.GetLastWin32Error();
			// A file that is in use may refuse its attributes but still be listed by a search.
			NativeMethods.WIN32_FIND_DATA findData;
			using (SafeFindHandle handle = NativeMethods.FindFirstFile(path, out findData))
			{
				if (handle.IsInvalid)
				{
					data.fileAttributes = FileAttr.Invalid;
					return error;
				}
			}
			data.fileAttributes = findData.dwFileAttributes;
			data.ftCreationTime = findData.ftCreationTime;
			data.ftLastAccessTime = findData.ftLastAccessTime;
			data.ftLastWriteTime = findData.ftLastWriteTime;
			data.fileSizeHigh = findData.nFileSizeHigh;
			data.fileSizeLow = findData.nFileSizeLow;
			return 0;
		}
		#endregion

		#region Shell file details
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		}

		[Flags]
		public enum FileInfoFlags : uint
		{
			SHGFI_SMALLICON = 0x1,
			SHGFI_ICON = 0x100,
			SHGFI_DISPLAYNAME = 0x200,
			SHGFI_TYPENAME = 0x400,
			SHGFI_SYSICONINDEX = 0x4000,
		}

		[DllImport("shell32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool DestroyIcon(IntPtr hIcon);
		#endregion
	}
}
