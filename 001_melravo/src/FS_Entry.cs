/*
 * Abstract base for file-system entries, each of which reports its kind through Type().
 */
using System;

namespace melravo
{
	public enum FS_Entry_Type
	{
		NullOrEmpty,
		File,
		Folder,
		Drive,
	}

	
	public abstract class FS_Entry
	{
		public abstract FS_Entry_Type Type();
	}
}
