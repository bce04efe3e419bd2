using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native preview image.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
public struct TMFCameraD3D9PreviewImage
{
}
