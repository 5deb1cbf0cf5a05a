using System;
using System.Runtime.InteropServices;

namespace Populous_Scripter
{
	/// <summary>
	/// Summary description for VersionInfo.
	/// </summary>
	public class VersionInfo
	{
		/// <summary>
		/// Dont use - the raw dll version is hard to read; use the formatted string instead.
		/// </summary>
		[DllImport( "Populous C Script.dll", CharSet = CharSet.Ansi )]
		private static extern Int32 GetDllVersion();

		public static string PopCScriptVersion
		{ get { return GetDllVersion_Formatted(); } }
		private static unsafe string GetDllVersion_Formatted()
		{
			Int32 pop_ver = GetDllVersion();
			byte *ver_ptr = (byte*)&pop_ver;
			return string.Format( "{3}.{2}.{1}.{0}", *ver_ptr, *(ver_ptr + 1), *(ver_ptr + 2), *(ver_ptr + 3) );
		}

		public static string PopScripterVersion
		{ get { return new melravo.AssemblyInfo( typeof(frmMdiParent) ).AssemblyVersion; } }
		public static string MelravoDllVersion
		{ get { return new melravo.AssemblyInfo( typeof(melravo.AssemblyInfo) ).AssemblyVersion; } }
	}
}
