namespace melravo
{
    /// <summary>
    /// Class to store & validate relevent application info. e.g. Uninstall information.
    /// </summary>
    public class AppVersionInfo
    {
        // data members
        protected string pszGUID;
        protected string pszAppName;
        protected string pszVersion;
        // interface
        /// <summary>GUID/hash key to used as registry identifier.</summary>
        public virtual string GUID
        {
            get
            {
                return (pszGUID);
            }
            set
            {
                // Assigns only when the value differs; any string, including null or empty, is
                // kept as given.
                if (pszGUID != value)
                {
                    pszGUID = value;
                   }
            }
        }
        /// <summary>Application Name to be stored in registry</summary>
        public virtual string AppName
        {
            get
            {
                return (pszAppName);
            }
            set
            {
                if (pszAppName != value)
                {
                    pszAppName = value;
                }
            }
        }
        /// <summary>Version Number to be stored in registry as decimal</summary>
        public virtual string AppVersion
        {
            get
            {
                return (pszVersion);
            }
            // Kept as text; this class does no parsing or range check on the version.
            set
            {
                if (pszVersion != value)
                {
                    pszVersion = value;
                }
            }
        }
    }
}
