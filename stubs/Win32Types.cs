// Stand-in for the Win32 types that Module1 names: opaque native layouts, with a Size where the code
// shows one. _GUID has its real fields, since it is passed by value to a callback.

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal unsafe struct _GUID
{
	internal uint Data1;
	internal ushort Data2;
	internal ushort Data3;
	internal unsafe fixed byte Data4[8];
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct tagVARIANT
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[UnsafeValueType]
[NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct HDC__
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct HWND__
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct HBITMAP__
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct HINSTANCE__
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct HMONITOR__
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct HKEY__
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct HFONT__
{
}

/// <summary>
/// Empty here as well, while the Win32 LARGE_INTEGER is an 8-byte value.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct _LARGE_INTEGER
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct tagXFORM
{
}

/// <summary>
/// Empty here, so this struct is 1 byte. The Win32 RECT holds four 32-bit edges in 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct tagRECT
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct tagMONITORINFO
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct tagBITMAPINFO
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct _devicemodeW
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct _iobuf
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct _s__ThrowInfo
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct __std_exception_data
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct IUnknown
{
}

[StructLayout(LayoutKind.Sequential)]
[UnsafeValueType]
[NativeCppClass]
internal struct IDirectDraw
{
}
