/*
 * Wraps a find handle that the runtime releases through NativeMethods.FindClose; zero and minus
 * one count as invalid.
 */
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;

namespace melravo
{
	public sealed class SafeFindHandle : Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid
	{
		internal SafeFindHandle() : base(true)
		{
		}
		
		protected override bool ReleaseHandle ()
		{
			return melravo.IO.NativeMethods.FindClose(this.handle);
		}		
	}
}
