/*
 * Wraps the shell's file information for one path: the constructor asks SHGetFileInfo for an icon,
 * the system icon index, the type name and the display name, and the properties read those fields.
 * Type classifies the entry by comparing the type name with fixed English strings. The icon handle
 * is destroyed in the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace melravo
{
	internal class ShellInfo : FS_Entry
	{
		/// <summary>
		/// Holds information about the file
		/// </summary>
		private WinAPI.SHFILEINFO psfi = new WinAPI.SHFILEINFO();



		/// <summary>
		/// Create an object instance with data about the file by loading the file attributes.
		/// </summary>
		public ShellInfo(string path, bool bLargeIcon)
		{
			WinAPI.FileInfoFlags iLarge = WinAPI.FileInfoFlags.SHGFI_ICON;
			// Without the small-icon flag the shell returns the large icon.
			if (!bLargeIcon)
				iLarge |= WinAPI.FileInfoFlags.SHGFI_SMALLICON;

			WinAPI.SHGetFileInfo(path, 0, ref psfi, (uint)Marshal.SizeOf(psfi), (uint)(iLarge | WinAPI.FileInfoFlags.SHGFI_SYSICONINDEX | WinAPI.FileInfoFlags.SHGFI_TYPENAME | WinAPI.FileInfoFlags.SHGFI_DISPLAYNAME));
		}

		/// <summary>
		/// Runs only at garbage collection, so the icon handle stays open until then.
		/// </summary>
		~ShellInfo()
		{
			if (psfi.hIcon != IntPtr.Zero)
				WinAPI.DestroyIcon(psfi.hIcon);
		}


		public WinAPI.SHFILEINFO NativeStruct
		{
			get { return psfi; }
		}

		public Image Icon
		{
			get
			{
				// With no icon handle a blank 32 by 32 bitmap is returned instead of null;
				// otherwise each call builds a new bitmap from the handle.
				if (psfi.hIcon == System.IntPtr.Zero) return new Bitmap(32, 32);
				return System.Drawing.Bitmap.FromHicon(psfi.hIcon);
			}
		}

		public string TypeName
		{
			get { return psfi.szTypeName; }
		}

		public string IconLocation
		{
			get { return psfi.szDisplayName; }
		}

		public static class TypeString
		{
			public static string FileFolder
			{
				get { return "File Folder"; }
			}

			public static string LocalDisk
			{
				get { return "Local Disk"; }
			}
		}

		public override FS_Entry_Type Type()
		{
			// Matching is exact and case-sensitive, so any other nonempty type name, such as a
			// localized one, counts as File.
			if (psfi.szTypeName == ShellInfo.TypeString.FileFolder) return FS_Entry_Type.Folder;
			else if (psfi.szTypeName == ShellInfo.TypeString.LocalDisk) return FS_Entry_Type.Drive;
			else if (string.IsNullOrEmpty(psfi.szTypeName)) return FS_Entry_Type.NullOrEmpty;

			return FS_Entry_Type.File;
		}
	}
}
