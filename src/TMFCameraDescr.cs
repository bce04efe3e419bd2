using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native webcam description of 2048 bytes: the friendly name at 0 and the symbolic link at
/// 1024, each a null-terminated UTF-16 string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2048)]
[UnsafeValueType]
[NativeCppClass]
public struct TMFCameraDescr
{
}
