using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;

namespace melravo
{
	public class AssemblyInfo
	{
		Assembly assembly;

		public AssemblyInfo(Type type)
		{
			assembly = Assembly.GetAssembly(type);
		}

		public string Title
		{
			get
			{
				string retStr = string.Empty;
				if (assembly != null)
				{
					object[] att = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
					if (att != null && att.Length > 0)
						retStr = ((AssemblyTitleAttribute)att[0]).Title;
				}

				return retStr;
			}
		}

		public string Description
		{
			get
			{
				string retStr = string.Empty;
				if (assembly != null)
				{
					object[] att = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
					if (att != null && att.Length > 0)
						retStr = ((AssemblyDescriptionAttribute)att[0]).Description;
				}

				return retStr;
			}
		}

		public string Company
		{
			get
			{
				string retStr = string.Empty;
				if (assembly != null)
				{
					object[] att = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
					if (att != null && att.Length > 0)
						retStr = ((AssemblyCompanyAttribute)att[0]).Company;
				}

				return retStr;
			}
		}

		public string Product
		{
			get
			{
				string retStr = string.Empty;
				if (assembly != null)
				{
					object[] att = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
					if (att != null && att.Length > 0)
						retStr = ((AssemblyProductAttribute)att[0]).Product;
				}

				return retStr;
			}
		}

		public string Copyright
		{
			get
			{
				string retStr = string.Empty;
				if (assembly != null)
				{
					object[] att = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
					if (att != null && att.Length > 0)
						retStr = ((AssemblyCopyrightAttribute)att[0]).Copyright;
				}

				return retStr;
			}
		}

		public string Trademark
		{
			get
			{
				string retStr = string.Empty;
				if (assembly != null)
				{
					object[] att = assembly.GetCustomAttributes(typeof(AssemblyTrademarkAttribute), false);
					if (att != null && att.Length > 0)
						retStr = ((AssemblyTrademarkAttribute)att[0]).Trademark;
				}

				return retStr;
			}
		}

		public string AssemblyVersion
		{
			get
			{
				return assembly.GetName().Version.ToString();
			}
		}

		public string FileVersion
		{
			get
			{
				FileVersionInfo version = FileVersionInfo.GetVersionInfo(assembly.Location);
				return version.FileVersion;
			}
		}

		public string Guid
		{
			get
			{
				string retStr = string.Empty;
				if (assembly != null)
				{
					object[] att = assembly.GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), false);
					if (att != null && att.Length > 0)
						retStr = ((System.Runtime.InteropServices.GuidAttribute)att[0]).Value;
				}

				return retStr;
			}
		}

		public string FileName
		{
			get
			{
				FileVersionInfo version = FileVersionInfo.GetVersionInfo(assembly.Location);
				return version.OriginalFilename;
			}
		}

		public string FilePath
		{
			get
			{
				FileVersionInfo version = FileVersionInfo.GetVersionInfo(assembly.Location);
				return version.FileName;
			}
		}
	}
}
