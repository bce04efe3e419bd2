using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native MP4 file information.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
public struct TMP4Info
{
}
