using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native webcam preview of 1816 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1816)]
[UnsafeValueType]
[NativeCppClass]
public struct TMFCameraD3D9Preview
{
}
