using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native H.264 encoder description.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
public struct TH264EncoderInfo
{
}
