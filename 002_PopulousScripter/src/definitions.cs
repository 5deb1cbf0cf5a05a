using System;

using static Populous_Scripter.PopCScriptInterop;
using sysbool = System.Boolean;
using sysbyte = System.Byte;
using sysushort = System.UInt16;
using sysuint = System.UInt32;
using sysint = System.Int32;

namespace Populous_Scripter
{
	internal struct scriptinfo
	{
		public sysushort[]  codes;
		public fieldinfo[]	fields;
	};

	internal struct fieldinfo
	{
		public sysuint type;
		public sysint value;
	};
}
