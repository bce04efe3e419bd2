using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native recording engine of 5264 bytes, built in place by RecorderCreate.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 5264)]
[UnsafeValueType]
[NativeCppClass]
public struct TBBGamesRecorder
{
}
