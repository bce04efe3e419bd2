using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native NvEnc adapter description; flag bytes sit at 2064 to 2066.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2068)]
[UnsafeValueType]
[NativeCppClass]
public struct TNvEncAdapterDescr
{
}
