/*
 * Reads and writes settings under a per-program key in HKEY_LOCAL_MACHINE. The constructor opens
 * initialPath plus the program name for writing, creating the key when it is absent, and keeps it
 * open for the object's lifetime. GetKeyValue and both SetKeyValue overloads act on that key.
 * Write failures are shown in a message box and reported as false instead of being thrown.
 */
using System;
using Microsoft.Win32;

namespace melravo
{
	/// <summary>
	/// Allow common access to my program settings:
	/// 	in the registry:
	/// SOFTWARE \ MELRAVO.example \ "ProgramName" 
	/// </summary>
	public class REGISTRYMANAGER
	{
		public const string initialPath    = @"SOFTWARE\MELRAVO.example\";
		
		public const string KeyName_InstallPath   = "InstallPath";
		public const string KeyName_VersionNumber = "Version";
		public const string KeyName_FirstRunLicense= "FR";
		
		private RegistryKey ProgramKey;
		private string Program;
		
		public REGISTRYMANAGER(string ProgramName)
		{
			Program = ProgramName;
			// Exceptions from opening or creating the key are not caught and propagate out of the
			// constructor.
			ProgramKey = Registry.LocalMachine.OpenSubKey(initialPath + ProgramName,true);
			if (ProgramKey == null)
			{
				ProgramKey = Registry.LocalMachine.CreateSubKey(initialPath + ProgramName);
			}
			
		}
		
		public object GetKeyValue(string ValueName, object defaultValue)
		{
			// Returns defaultValue when the named value does not exist.
			return ProgramKey.GetValue(ValueName, defaultValue);
		}
		public bool SetKeyValue(string ValueName, object Value, RegistryValueKind kind)
		{
			try
			{
				ProgramKey.SetValue(ValueName, Value, kind);
				return true;
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
				return false;
			}
		}
		public bool SetKeyValue(string ValueName, object Value)
		{
			
			try
			{		
				// RegistryValueKind.Unknown lets the registry infer the kind from the .NET type,
				// for example an int stored as a DWORD.
				ProgramKey.SetValue(ValueName, Value, RegistryValueKind.Unknown);
				return true;
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
				return false;
			}
		}
		
	}
}
