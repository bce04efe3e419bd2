using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native video encoder description.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
public struct TFBv6VideoEncoderInfo
{
}
