/*
 * Reports the running Windows version and tests whether a given OperatingSystem is at or above one
 * of four basic version levels. MakeOSVersion builds a fixed table of OperatingSystem values that
 * supply the thresholds. IsOSAtLeast compares only the Version parts, ignoring the platform ID.
 * The current system is captured once, when the class is first used.
 */
using System;
using System.Windows.Forms;

namespace melravo
{
    public enum BasicOSVersion
    {
        Legacy,
        WindowsXP,
        WindowsVista,
        Windows7,
    }

    public static class WinVer
    {
        /// <summary>
        /// Read once during static initialisation, so every later call sees this same value.
        /// </summary>
        private static OperatingSystem current_os = Environment.OSVersion;

        private static OperatingSystem Win1_0 = MakeOSVersion(PlatformID.Win32Windows, 1, 04, -1);
        private static OperatingSystem Win2_0 = MakeOSVersion(PlatformID.Win32Windows, 2, 11, -1);
        private static OperatingSystem Win3_0 = MakeOSVersion(PlatformID.Win32Windows, 3, 00, -1);
        private static OperatingSystem Win3_1 = MakeOSVersion(PlatformID.Win32NT, 3, 10, 528);
        private static OperatingSystem Win3_11 = MakeOSVersion(PlatformID.Win32Windows, 3, 11, -1);
        private static OperatingSystem Win3_5 = MakeOSVersion(PlatformID.Win32NT, 3, 5, 807);
        private static OperatingSystem Win3_51 = MakeOSVersion(PlatformID.Win32NT, 3, 51, 1057);
        private static OperatingSystem Win95 = MakeOSVersion(PlatformID.Win32Windows, 4, 00, 950);
        private static OperatingSystem WinNT4 = MakeOSVersion(PlatformID.Win32NT, 4, 00, 1381);
        private static OperatingSystem Win98 = MakeOSVersion(PlatformID.Win32Windows, 4, 1, 1998);
        private static OperatingSystem Win98SE = MakeOSVersion(PlatformID.Win32Windows, 4, 1, 2222);
        private static OperatingSystem WinME = MakeOSVersion(PlatformID.Win32Windows, 4, 90, 3000);
        private static OperatingSystem Win2K = MakeOSVersion(PlatformID.Win32NT, 5, 0, 2195);
        private static OperatingSystem WindowsXP = MakeOSVersion(PlatformID.Win32NT, 5, 1, -1);
        private static OperatingSystem WinXP_SP3 = MakeOSVersion(PlatformID.Win32NT, 5, 1, 2600);
        private static OperatingSystem WinXP_Pro_x64 = MakeOSVersion(PlatformID.Win32NT, 5, 2, 3790);
        private static OperatingSystem WindowsVista = MakeOSVersion(PlatformID.Win32NT, 6, 0, -1);
        private static OperatingSystem WinVista = MakeOSVersion(PlatformID.Win32NT, 6, 0, 6000);
        private static OperatingSystem WinVista_SP2 = MakeOSVersion(PlatformID.Win32NT, 6, 0, 6002);
        private static OperatingSystem Windows7 = MakeOSVersion(PlatformID.Win32NT, 6, 1, -1);
        private static OperatingSystem Win7 = MakeOSVersion(PlatformID.Win32NT, 6, 1, 7600);

        public static string CurrentOSName { get { return current_os.VersionString; } }

        public static int MajorVersion { get { return current_os.Version.Major; } }

        public static int MinorVersion { get { return current_os.Version.Minor; } }


        /// <summary>
        /// A negative build gives a two-part Version whose Build is undefined, and that sorts below
        /// any build of the same major and minor. For example, 6.1 is less than 6.1.0 and also less
        /// than 6.1.7601.
        /// </summary>
        internal static OperatingSystem MakeOSVersion(PlatformID id, int Major, int Minor, int build)
        {
            if (build < 0) return new OperatingSystem(id, new Version(Major, Minor));
            return new OperatingSystem(id, new Version(Major, Minor, build));
        }

        public static bool IsOSAtLeast(OperatingSystem sys, BasicOSVersion ver)
        {
            // A null system raises NullReferenceException here, before any of its properties are
            // read.
            if(sys == null)
                throw new NullReferenceException("sys is null");

            // Each level compares against a two-part threshold, so any build counts. 6.1.7601
            // passes Windows7 because its major and minor equal 6.1 and its build is defined.
            // 6.0.6002 fails because minor 0 is below 1. Legacy passes for 1.4 and above, and an
            // enum value without a case returns false.
            switch(ver)
            {
                case BasicOSVersion.Legacy:
                    return (sys.Version >= Win1_0.Version);

                case BasicOSVersion.WindowsXP:
                    return (sys.Version >= WindowsXP.Version);

                case BasicOSVersion.WindowsVista:
                    return (sys.Version >= WindowsVista.Version);

                case BasicOSVersion.Windows7:
                    return (sys.Version >= Windows7.Version);

                default:
                    return false;
            }
        }

        public static bool IsOSAtLeast(BasicOSVersion ver) { return IsOSAtLeast(current_os, ver); }
    }
}
