using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native set of the 17 webcam parameters, 28 bytes each, in the order of TMFCameraParamsCore.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 476)]
[UnsafeValueType]
[NativeCppClass]
public struct TMFCameraParameters
{
}
