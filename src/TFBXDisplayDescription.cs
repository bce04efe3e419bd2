using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native display description of 88 bytes: the UTF-16 name at 4, X, Y, width and height at
/// 68 to 80, and the primary flag at 84.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 88)]
[UnsafeValueType]
[NativeCppClass]
public struct TFBXDisplayDescription
{
	/// <summary>
	/// The native delete; the size must match the allocation.
	/// </summary>
	internal unsafe static void m_delete(void* p, uint size)
	{
		Module1.delete(p, size);
	}
}
