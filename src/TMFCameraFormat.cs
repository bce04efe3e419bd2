/*
 * Reserves an opaque 1668-byte (0x684) value laid out like a native C++ type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x684)]
[UnsafeValueType]
[NativeCppClass]
public struct TMFCameraFormat
{
}
