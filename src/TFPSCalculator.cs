using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native FPS calculator of 440 bytes; a byte flag sits at 428.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 440)]
[UnsafeValueType]
[NativeCppClass]
public struct TFPSCalculator
{
}
