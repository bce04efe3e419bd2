using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native chroma-keying parameters of the preview.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
public struct TMFCameraD3D9PreviewChromaKeyingParams
{
}
