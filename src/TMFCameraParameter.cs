using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native webcam parameter of 28 bytes: the int value at 0 and a "changed" byte at 24.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[UnsafeValueType]
[NativeCppClass]
public struct TMFCameraParameter
{
}
