using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native state details of 8204 bytes: the game PID at 0, UTF-16 strings at 4, 2052, 4100 and
/// 6148, width and height at 8196 and 8200.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8204)]
[UnsafeValueType]
[NativeCppClass]
public struct BBStateDetails
{
}
