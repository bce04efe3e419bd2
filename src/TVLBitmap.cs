using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native bitmap of 24 bytes: DC, bitmap, old object, info buffer, a field and the bits.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[UnsafeValueType]
[NativeCppClass]
public struct TVLBitmap
{
}
