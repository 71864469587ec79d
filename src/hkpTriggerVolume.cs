/*
 * Reserves 104 bytes for the outer value; EventInfo is a nested 24-byte type, not a field, so it
 * adds nothing to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass]
internal struct hkpTriggerVolume
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass, CLSCompliant(false)]
  public struct EventInfo
  {
    private long alignmentMember;
  }
}
