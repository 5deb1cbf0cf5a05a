using System;
using System.IO;

namespace melravo.IO
{
    /// <summary>
    /// Base for file system objects: holds a rooted path and a cached copy of its Win32 attribute
    /// data.
    /// </summary>
    public abstract class FSInfo
    {
        protected string pszLongPath;
        protected WinAPI.WIN32_FILE_ATTRIBUTE_DATA data;
        /// <summary>
        /// -1 means the attributes have not been read yet. 0 means the last read succeeded. Any
        /// other value is the error code from that read.
        /// </summary>
        protected int nDataInitialised = -1;

        #region FSInfo encapsulation
        /// <summary>
        /// Setting FullName reads the attributes at once, so construction touches the file system.
        /// A null or empty path throws ArgumentNullException, and an unrooted path throws
        /// IOException.
        /// </summary>
        public FSInfo(string path)
        {
            FullName = LongPathCommon.NormalizeLongPath(path);
        }

        public abstract bool Exists { get; }
        public abstract string Name { get; }
        #endregion

        #region Enumerations
        public enum FSI_Type : int
        {
            Null = 0, Directory = 1, File = 2
        }
        #endregion
        #region File Attributes
        /// <summary>
        /// Get the type of this file system object, whether this is it null, directory or file.
        /// </summary>
        public virtual FSI_Type Type
        {
            get
            {
                this.CheckData();
                WinAPI.FileAttr v = data.fileAttributes;
                // Invalid is compared as a whole value before any bit test, so a failed lookup
                // maps to Null, not Directory.
                if (v == WinAPI.FileAttr.Invalid) return FSI_Type.Null;
                else if ((v & WinAPI.FileAttr.Directory) == WinAPI.FileAttr.Directory) return FSI_Type.Directory;
                else return FSI_Type.File;
            }
        }
        /// <summary>
        /// Get the sum file attributes of this file system object.
        /// </summary>
        public WinAPI.FileAttr Attributes { get { this.CheckData(); return data.fileAttributes; } }
        /// <summary>
        /// Get or set the full name / path of this file system object.
        /// </summary>
        public string FullName
        {
            get { return pszLongPath; }
            protected set
            {
                if (String.IsNullOrEmpty(value)) throw new ArgumentNullException("Name");
                if (Path.IsPathRooted(value))
                {
                    this.pszLongPath = value;
                    // A failed read is stored in nDataInitialised rather than thrown. It surfaces
                    // on the next attribute access.
                    nDataInitialised = GetAttributeData();
                }
                else throw new IOException(String.Format(@"Path invalid. ""{0}""", value));
            }
        }
        /// <summary>
        /// Get whether this file system object is a hidden file or directory.
        /// </summary>
        public bool Hidden
        {
            get
            {
                this.CheckData();
                WinAPI.FileAttr v = data.fileAttributes;
                return ((v & WinAPI.FileAttr.Hidden) == WinAPI.FileAttr.Hidden);
            }
        }
        /// <summary>
        /// Get whether this file system object is a system file or directory.
        /// </summary>
        public bool System
        {
            get
            {
                this.CheckData();
                WinAPI.FileAttr v = data.fileAttributes;
                return ((v & WinAPI.FileAttr.System) == WinAPI.FileAttr.System);
            }
        }
        /// <summary>
        /// Get whether this file system object has its archive attribute set.
        /// </summary>
        public bool Archive
        {
            get
            {
                this.CheckData();
                WinAPI.FileAttr v = data.fileAttributes;
                return ((v & WinAPI.FileAttr.Archive) == WinAPI.FileAttr.Archive);
            }
        }
        /// <summary>
        /// Get whether this file system object is a compress file or directory.
        /// </summary>
        public bool Compressed
        {
            get
            {
                this.CheckData();
                WinAPI.FileAttr v = data.fileAttributes;
                return ((v & WinAPI.FileAttr.Compressed) == WinAPI.FileAttr.Compressed);
            }
        }
        /// <summary>
        /// Forces an update of any collected attribute data.
        /// </summary>
        public void Refresh()
        {
            // Only records the result. Any failure is reported later by CheckData.
            nDataInitialised = GetAttributeData();
        }
        #endregion
        #region Internal Methods
        /// <summary>
        /// Gets the attribute data of the file system object.
        /// </summary>
        /// <returns>Zero if successfull, otherwise an error code.</returns>
        internal int GetAttributeData()
        {
            // A fresh struct is filled on every read, so no values are carried over from an
            // earlier path.
            data = new WinAPI.WIN32_FILE_ATTRIBUTE_DATA();
            return WinAPI.FillAttributeInfo(this.pszLongPath, ref data);
        }
        /// <summary>
        /// Checks for whether existing data is initialised & up-to-date, otherwise throws an exception with the cause.
        /// </summary>
        internal void CheckData()
        {
            // The first access reads the attributes lazily. After that a nonzero code makes every
            // attribute getter throw until Refresh or FullName succeeds.
            if (nDataInitialised == -1) Refresh();
            if (nDataInitialised != 0) throw new IOException(String.Format(@"File attribute data not initialised! ""{0}""", FullName));
        }
        #endregion
        #region Static Methods
        /// <summary>Quick check on whether a particular path represents a directory.</summary>
        public static bool IsDirectory(string path)
        {
            // Unlike the constructor, the path is neither normalised nor checked for being rooted.
            WinAPI.WIN32_FILE_ATTRIBUTE_DATA data = new WinAPI.WIN32_FILE_ATTRIBUTE_DATA();
            WinAPI.FillAttributeInfo(path, ref data);
            return ((data.fileAttributes & WinAPI.FileAttr.Directory) == WinAPI.FileAttr.Directory) && ((data.fileAttributes & WinAPI.FileAttr.Invalid) != WinAPI.FileAttr.Invalid);
        }
        /// <summary>Quick check on whether a particular path represents a file.</summary>
        public static bool IsFile(string path)
        {
            WinAPI.WIN32_FILE_ATTRIBUTE_DATA data = new WinAPI.WIN32_FILE_ATTRIBUTE_DATA();
            WinAPI.FillAttributeInfo(path, ref data);
            // Counts as a file only if the Directory bit is clear and the attributes are not
            // Invalid.
            return ((data.fileAttributes & WinAPI.FileAttr.Directory) != WinAPI.FileAttr.Directory) && ((data.fileAttributes & WinAPI.FileAttr.Invalid) != WinAPI.FileAttr.Invalid);
        }
        #endregion
    }
}
