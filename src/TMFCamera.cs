using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native webcam object of 60 bytes, built in place by CameraCreate.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 60)]
[UnsafeValueType]
[NativeCppClass]
public struct TMFCamera
{
}
