/*
 * Two plain data shapes: a script as an array of ushort codes plus a parallel list of typed
 * integer fields.
 */
using System;

using static Populous_Scripter.PopCScriptInterop;

namespace Populous_Scripter
{
	internal struct scriptinfo
	{
		public ushort[]  codes;
		public fieldinfo[]	fields;
	};

	internal struct fieldinfo
	{
		public uint type;
		public int value;
	};
}
