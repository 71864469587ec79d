/*
 * A process-wide dictionary from nint keys to StackFrame values, pre-sized for 2048 entries.
 */
using System.Collections.Generic;
using System.Diagnostics;

internal class StackStorage
{
	public static Dictionary<nint, StackFrame> MethodBodyToStackFrame = new Dictionary<nint, StackFrame>(2048);
}
