/*
 * Binds native functions from the Windows system libraries, the C runtime, COM and a native
 * recorder engine, and supplies managed versions of small native helpers that work on native
 * structures through fixed byte offsets. The helpers cover GDI bitmaps, small-buffer strings,
 * three-pointer vectors and an allocator. That allocator 32-byte aligns blocks of 4096 bytes or
 * more and stores the raw pointer just below the returned address, and the matching deallocation
 * checks that value before releasing it. Static callbacks turn the engine's user-data pointer back
 * into the managed recorder and copy native details into managed objects. Module startup and
 * shutdown share fixed-address statics: a GCHandle slot holding the current load-failure message,
 * a reference-counted lock that must exist before exit-callback lists are set up or grown, and a
 * domain count that lets only the last unloading domain tear down the default domain.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// One of four values of type CrtImplementationDetails.Progress; FixedAddressValueType keeps
	/// each of these statics at one address for its whole lifetime, so native code can hold a
	/// pointer to it. ResetInitProgress1 returns this one to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress initProgress1;

	/// <summary>
	/// DomainUnload swaps this to 1 with Interlocked.Exchange and goes on only if the old value was
	/// 0, so the unload work for a domain runs once until ResetUninitialized clears it again.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// Returned to 0 by ResetInitProgress2.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress initProgress2;

	/// <summary>
	/// While this is 0, DomainUnload does nothing at all; ResetInitialized puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	/// <summary>
	/// Returned to 0 by ResetInitProgress3.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress initProgress3;

	/// <summary>
	/// Cleared to false by ResetDefaultDomainFlag.
	/// </summary>
	[FixedAddressValueType]
	internal static bool defaultDomainFlag;

	/// <summary>
	/// Returned to 0 by ResetInitProgress4.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress initProgress4;

	/// <summary>
	/// Encoded pointer to the next free slot of the per-domain exit list. It starts equal to the
	/// begin pointer, which is how an empty list looks, and is only usable after DecodePointer.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock object, or null when no lock is stored; GetLockHandle turns
	/// a non-null value back into a GCHandle, and SetLockObject drops it to null before storing a
	/// new object.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Reference count for the lock. LockAddRef sets it to 0 when it has to create a new lock
	/// object and then adds one; LockRelease subtracts one and frees the lock object when it
	/// reaches 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockCount;

	/// <summary>
	/// Capacity of the per-domain exit list counted in 4-byte entries; _initatexit_app_domain sets
	/// it to 32 to match its 128-byte block, and _atexit_helper compares it with the used entry
	/// count to decide when to grow.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Encoded start of the per-domain exit list block allocated with Marshal.AllocHGlobal by
	/// _initatexit_app_domain.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Undoes EncodePointer. Exit-list pointers are stored only in encoded form, so _atexit_helper
	/// decodes both ends before doing any arithmetic and encodes them again after changing them.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DllImport("KERNEL32.dll", CharSet = CharSet.None, EntryPoint = "DecodePointer", ExactSpelling = false)]
	public extern unsafe static void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Exit-list begin and end pointers stored by this file are either results of this call or
	/// copies of such a result, as in _initatexit_m where end is set equal to the encoded begin.
	/// </summary>
	[DllImport("KERNEL32.dll", CharSet = CharSet.None, EntryPoint = "EncodePointer", ExactSpelling = false)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static extern unsafe void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Timing source from kernel32; SetLastError makes the runtime save the thread's last error
	/// after the call so it can be read later without being overwritten.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetTickCount();

	/// <summary>
	/// Writes the current counter value into the _LARGE_INTEGER the caller passes and returns
	/// nonzero on success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryPerformanceCounter(_LARGE_INTEGER* p0);

	/// <summary>
	/// Declared without a DllImport attribute, so the target is native code inside this module
	/// rather than a named library.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* p0, uint p1);

	/// <summary>
	/// EntryPoint binds this two-argument overload to the C runtime free. The deleting destructors
	/// below release their objects through it, each passing a fixed byte count as the second
	/// argument.
	/// </summary>
	[DllImport("msvcrt", EntryPoint = "free")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void delete(void* p0, uint p1);

	/// <summary>
	/// Gives counts per second for the counter read by QueryPerformanceCounter; a counter
	/// difference divided by this value is a time in seconds.
	/// </summary>
	[DllImport("kernel32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int QueryPerformanceFrequency(_LARGE_INTEGER* p0);

	/// <summary>
	/// p3 points to UTF-16 text and p4 is its length in characters, so the text need not be
	/// zero-terminated; p1 and p2 give the start position in logical units.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int TextOutW(HDC__* p0, int p1, int p2, char* p3, int p4);

	/// <summary>
	/// Takes the fourteen arguments of the Win32 call in order, ending with a UTF-16 face name; the
	/// font it returns has to be freed with DeleteObject once it is no longer selected.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HFONT__* CreateFontW(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, char* p13);

	/// <summary>
	/// Applies a tagXFORM to the DC; GDI accepts a world transform only after SetGraphicsMode has
	/// put the DC into advanced mode.
	/// </summary>
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int SetWorldTransform(HDC__* p0, tagXFORM* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetMapMode(HDC__* p0, int p1);

	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetGraphicsMode(HDC__* p0, int p1);

	/// <summary>
	/// DeallocateChecked and Allocate call this when a size, alignment, header or null check fails.
	/// </summary>
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Single-argument release with no DllImport; DeallocateChecked ends with it, passing either
	/// the pointer it was given or the raw block it recovered from the header.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Returns the number of whole items of p1 bytes written from p0, which can fall below p2 on
	/// error.
	/// </summary>
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

	/// <summary>
	/// Stores the opened stream through p0 and returns 0 on success; p1 is the UTF-16 path and p2
	/// the UTF-16 mode string.
	/// </summary>
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int _wfopen_s(_iobuf** p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int fclose(_iobuf* p0);

	/// <summary>
	/// Narrow-character form of _wfopen_s; path and mode are sbyte strings and the stream comes
	/// back through p0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);

	/// <summary>
	/// p2 picks the origin as in the C library, and p1 is a 32-bit signed offset from it.
	/// </summary>
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fseek(_iobuf* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

	/// <summary>
	/// Counterpart of NewArray; CharBufferDestroy releases the block that CharBufferCreate obtained
	/// from NewArray through this call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* NewArray(uint p0);

	/// <summary>
	/// BitmapRelease and AtlSimpleArrayRemoveAll release their heap pointers through this.
	/// </summary>
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void free(void* p0);

	/// <summary>
	/// Writes the pixel pointer through p3. The resulting bitmap has to be freed with DeleteObject
	/// after it has been deselected from any DC.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern HBITMAP__* CreateDIBSection(HDC__* p0, tagBITMAPINFO* p1, uint p2, void** p3, void* p4, uint p5);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* malloc(uint p0);

	/// <summary>
	/// GDI refuses to delete an object still selected into a DC, which is why BitmapRelease selects
	/// the old object back before calling this.
	/// </summary>
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteObject(void* p0);

	/// <summary>
	/// p8 is the raster-operation code, passed straight through from BitmapBlt's dwRop.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

	/// <summary>
	/// Returns the object that was selected before; a TVLBitmap keeps that value at offset 8 so it
	/// can be put back later.
	/// </summary>
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* SelectObject(HDC__* p0, void* p1);

	/// <summary>
	/// Fills up to p1 bytes at p2 with the description of object p0 and returns the count written;
	/// GetObject forwards to it unchanged.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern int GetObjectW(void* p0, int p1, void* p2);

	[DllImport("user32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HBITMAP__* LoadBitmapA(HINSTANCE__* p0, sbyte* p1);

	/// <summary>
	/// BitmapDestroy calls this on the DC at offset 0 of a TVLBitmap, after BitmapRelease has run.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern int DeleteDC(HDC__* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern HDC__* CreateCompatibleDC(HDC__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("gdi32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern HDC__* CreateDCW(char* p0, char* p1, char* p2, _devicemodeW* p3);

	/// <summary>
	/// ThisCall passes p0 as the this pointer of the native object, so it has to point to a live
	/// TMP4Info.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern double Mp4InfoGetDouble1(TMP4Info* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ushort Mp4InfoGetUShort1(TMP4Info* p0);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern ushort Mp4InfoGetUShort2(TMP4Info* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double Mp4InfoGetDouble2(TMP4Info* p0);

	/// <summary>
	/// Cdecl rather than ThisCall, so the TMP4Info here is an ordinary second argument; the native
	/// one-byte bool result is read through UnmanagedType.U1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool Mp4InfoLoad(char* p0, TMP4Info* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void Mp4InfoDestroy(TMP4Info* p0);

	/// <summary>
	/// Takes the address of caller-supplied TMP4Info memory as the this pointer and returns a
	/// pointer of the same type.
	/// </summary>
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern TMP4Info* Mp4InfoCreate(TMP4Info* p0);

	/// <summary>
	/// The tagMONITORINFO has to carry its size field before the call, as the Win32 function
	/// requires.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("user32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern int GetMonitorInfoW(HMONITOR__* p0, tagMONITORINFO* p1);

	/// <summary>
	/// p1 selects what is returned when the window lies on no monitor.
	/// </summary>
	[DllImport("user32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern HMONITOR__* MonitorFromWindow(HWND__* p0, uint p1);

	[DllImport("user32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetWindowRect(HWND__* p0, tagRECT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("user32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* GetForegroundWindow();

	/// <summary>
	/// Returns an HRESULT and writes the interface pointer through p4; a negative result means the
	/// pointer was not set.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("ole32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	[DllImport("ddraw", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int DirectDrawCreate(_GUID* p0, IDirectDraw** p1, IUnknown* p2);

	/// <summary>
	/// p1 is the destination capacity in bytes, counting the terminator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("ole32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern void* CoTaskMemAlloc(uint p0);

	/// <summary>
	/// UnmanagedType.U1 reads only the low byte of the native return as the bool.
	/// </summary>
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool NativeQuery1();

	/// <summary>
	/// The recorder functions use ThisCall with p0 as the native recorder's this pointer, so p0 has
	/// to point to a live TBBGamesRecorder.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern bool RecorderQuery1(TBBGamesRecorder* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool RecorderQuery2(TBBGamesRecorder* p0, uint p1);

	/// <summary>
	/// The display helpers later in this file step through TFBXDisplayDescription arrays in 88-byte
	/// entries; p1 is a count passed by address.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool GetDisplays(TFBXDisplayDescription* p0, uint* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint NativeHelper1(char* p0, uint p1);

	/// <summary>
	/// Every bool parameter of the recorder setters goes to native code as one byte through
	/// UnmanagedType.U1.
	/// </summary>
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetFlag01(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool RecorderQuery3(TBBGamesRecorder* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderCall01(TBBGamesRecorder* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderCall02(TBBGamesRecorder* p0);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int NativeHelper2(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void NativeHelper3(int p0, char* p1, int p2);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderCall03(TBBGamesRecorder* p0);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetWindow(TBBGamesRecorder* p0, HWND__* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetText01(TBBGamesRecorder* p0, char* p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetTexts(TBBGamesRecorder* p0, char* p1, char* p2, char* p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetFlag02(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetMicrophoneBehaviour(TBBGamesRecorder* p0, TMicrophoneBehaviour p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetFlag03(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetFlags01(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetFlag04(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetText02(TBBGamesRecorder* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetRect01(TBBGamesRecorder* p0, int p1, int p2, int p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetFullscreenCapturerType(TBBGamesRecorder* p0, TFBXFullscreenCapturerType p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetGlobalCaptureMode(TBBGamesRecorder* p0, TGlobalCaptureModes p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetFlag05(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetValue01(TBBGamesRecorder* p0, uint p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetFloat01(TBBGamesRecorder* p0, float p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetFloat02(TBBGamesRecorder* p0, float p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetFlag06(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetFlag07(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetStreamerProtocol(TBBGamesRecorder* p0, TBBStreamerProtocol p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetRtmpBitrateMode(TBBGamesRecorder* p0, TRTMPBitrateMode p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetValue02(TBBGamesRecorder* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetValue64(TBBGamesRecorder* p0, ulong p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetValue03(TBBGamesRecorder* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetValue04(TBBGamesRecorder* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetFlag08(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetRect02(TBBGamesRecorder* p0, int p1, int p2, int p3, int p4);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetFlag09(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetFrameRateType(TBBGamesRecorder* p0, TFrameRateTypes p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetSize01(TBBGamesRecorder* p0, int p1, int p2, uint p3);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetValue05(TBBGamesRecorder* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetFlag10(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// RECTF is passed by value between the int and the double arguments, so its managed layout has
	/// to match the native one field for field.
	/// </summary>
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetOptions01(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1, char* p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5, RECTF p6, double p7, [MarshalAs(UnmanagedType.U1)] bool p8, [MarshalAs(UnmanagedType.U1)] bool p9);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetFlag11(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetInt01(TBBGamesRecorder* p0, int p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetInt02(TBBGamesRecorder* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetValue06(TBBGamesRecorder* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetOptions02(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4, int p5, int p6, [MarshalAs(UnmanagedType.U1)] bool p7, [MarshalAs(UnmanagedType.U1)] bool p8, [MarshalAs(UnmanagedType.U1)] bool p9);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetRecordCursorMode(TBBGamesRecorder* p0, TRecordCursorModes p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetInt03(TBBGamesRecorder* p0, int p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetInt04(TBBGamesRecorder* p0, int p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetText03(TBBGamesRecorder* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetText04(TBBGamesRecorder* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetIndexedTexts(TBBGamesRecorder* p0, int p1, char* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetInt05(TBBGamesRecorder* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetFlag12(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetText05(TBBGamesRecorder* p0, char* p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetInt06(TBBGamesRecorder* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetValue07(TBBGamesRecorder* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetValue08(TBBGamesRecorder* p0, uint p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetSize02(TBBGamesRecorder* p0, int p1, int p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetNoiseReduction(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1, float p2, TNoiseReductionModel p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetOptions03(TBBGamesRecorder* p0, [MarshalAs(UnmanagedType.U1)] bool p1, char* p2, [MarshalAs(UnmanagedType.U1)] bool p3, char* p4, [MarshalAs(UnmanagedType.U1)] bool p5);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RecorderSetIndexedText01(TBBGamesRecorder* p0, int p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderSetIndexedText02(TBBGamesRecorder* p0, int p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderCall04(TBBGamesRecorder* p0);

	/// <summary>
	/// Runs the native destructor only; RecorderDeletingDestructor adds the release of the memory.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RecorderDestroy(TBBGamesRecorder* p0);

	/// <summary>
	/// Hands the engine the five callbacks (state, file recorded, clips progress, statistics,
	/// capture-parameter update, in that order) and the user data it passes back to each.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void RecorderSetCallbacks(TBBGamesRecorder* p0, void* p1, void* p2, void* p3, void* p4, void* p5, void* p6);

	/// <summary>
	/// Takes the address of memory for the recorder as the this pointer and returns a pointer of
	/// the same type; RecorderDeletingDestructor later destroys it and can release that memory.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern TBBGamesRecorder* RecorderCreate(TBBGamesRecorder* p0);

	/// <summary>
	/// Copies correctly even when source and destination overlap; CopyChars and the byte-range
	/// helpers below use it for their copies.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void StdThrowA(sbyte* p0);

	/// <summary>
	/// Allocate calls this when the requested byte count would overflow 32 bits or the padded size
	/// wraps.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ThrowBadAlloc();

	/// <summary>
	/// Bound to the C runtime malloc through EntryPoint; Allocate treats a null return as failure.
	/// </summary>
	[DllImport("msvcrt", EntryPoint = "malloc")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Called with p5 of 0 it returns the byte count needed without writing anything, which allows
	/// sizing a buffer before the real conversion.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// Returns 0 on failure, after which CriticalSectionInit reads GetLastError to build its
	/// result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern int InitCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CAtlComModule* AtlComModuleCreate(ATL.CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AtlComModuleDestroy(ATL.CAtlComModule* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void AtlComModuleTerm(ATL.CAtlComModule* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool CanUseAMDVCEEnc();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool CanUsex264vfwEnc();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool CanUseLibAvEnc();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool CanUseIntelH264HWEnc(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetNvEncAdapter(int p0, TNvEncAdapterDescr* p1);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool VideoEncoderInfoQuery(TFBv6VideoEncoderInfo* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int VideoEncoderInfoByIndex(TFBv6VideoEncoderInfo* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool NativeQuery6(char* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int H264EncoderInfoByIndex(TH264EncoderInfo* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("user32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int UnregisterClassW(char* p0, HINSTANCE__* p1);

	/// <summary>
	/// Returns an HRESULT; a negative value is a failure, which VariantAssign and
	/// VariantCopyOrThrow turn into an AtlThrow.
	/// </summary>
	[DllImport("oleaut32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	/// <summary>
	/// Copies p1 bytes and adds a terminator; BstrCopy pairs it with SysStringByteLen so the copy
	/// has exactly the source's byte length.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("oleaut32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("oleaut32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringByteLen(char* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("kernel32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// CriticalSectionInit reads it straight after InitCriticalSectionEx fails, before another call
	/// can replace the value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	/// <summary>
	/// With p2 of 0 the argument array p3 may be null, which RaiseExceptionNoArgs and
	/// AtlSimpleArrayAt rely on.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RaiseException(uint p0, uint p1, uint p2, uint* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void PreviewSetRemoveBackground(TMFCameraD3D9Preview* p0, TRemoveBackgroundColorType p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PreviewSetByte(TMFCameraD3D9Preview* p0, byte p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PreviewSetFloat1(TMFCameraD3D9Preview* p0, float p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PreviewSetFloat2(TMFCameraD3D9Preview* p0, float p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PreviewSetImage(TMFCameraD3D9Preview* p0, TMFCameraD3D9PreviewImage* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern TMFCameraD3D9PreviewChromaKeyingParams* ChromaKeyingParamsCreate(TMFCameraD3D9PreviewChromaKeyingParams* p0);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TMFCameraD3D9PreviewImage* PreviewImageCreate(TMFCameraD3D9PreviewImage* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TMFCameraD3D9Preview* PreviewCreate(TMFCameraD3D9Preview* p0);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void PreviewDestroy(TMFCameraD3D9Preview* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CameraIsCaptureActive(TMFCamera* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CameraCall(TMFCamera* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern TMFCameraFormat* CameraGetFormat(TMFCamera* p0, TMFCameraFormat* p1, char* p2, int p3);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void CameraSetParameters(TMFCamera* p0, char* p1, TMFCameraParameters p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TMFCameraParameters* CameraGetParameters(TMFCamera* p0, TMFCameraParameters* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern int CameraGetFormats(TMFCamera* p0, char* p1, TMFCameraFormat* p2, int p3);

	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CameraGetDescriptions(TMFCamera* p0, TMFCameraDescr* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int CameraGetCount(TMFCamera* p0);

	/// <summary>
	/// Runs the native destructor without releasing memory; CameraDeletingDestructor,
	/// CameraPtrDestroy and CameraDelete add the release afterwards.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void CameraDestroy(TMFCamera* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool CameraSystemUsable();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern TMFCamera* CameraCreate(TMFCamera* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern TFPSCalculator* FpsCalculatorCreate(TFPSCalculator* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("GarnoRaEngine", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void FpsCalculatorDestroy(TFPSCalculator* p0);

	/// <summary>
	/// p1 counts wide characters including the terminator; CopyName256 passes 256.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int wcscpy_s(char* p0, uint p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __ExceptionPtrDestroy(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StdThrowB(sbyte* p0);

	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Runs the C runtime's exit processing without ending the process; ExitCallback calls it only
	/// while initializedNativeRuntime is set.
	/// </summary>
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("kernel32", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void terminate();

	[DllImport("msvcrt", ExactSpelling = false, CharSet = CharSet.None, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Reads the single byte at offset 428 of the native calculator and treats any nonzero value as
	/// true, the same rule a native one-byte bool follows.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FpsCalculatorFlag(TFPSCalculator* c)
	{
		return *(byte*)((IntPtr)c + 428) > 0;
	}

	/// <summary>
	/// Does nothing; CameraFormatDeletingDestructor still calls it before releasing memory, keeping
	/// the destroy-then-free order used by the other deleting destructors.
	/// </summary>
	internal unsafe static void CameraFormatDestroy(TMFCameraFormat* c)
	{
	}

	/// <summary>
	/// Ranks a format by the 32-bit field at offset 564: values up to 100 give their negation and
	/// anything larger gives 100, so smaller field values produce higher ranks.
	/// </summary>
	internal unsafe static int CameraFormatRank(TMFCameraFormat* c)
	{
		// Reading the field as unsigned makes a negative stored value look larger than 100, so it
		// lands in the first branch and ranks as 100.
		uint num = (uint)(*(int*)((IntPtr)c + 564));
		int result;
		// Worked values: a stored 30 gives -30, 0 gives 0, 100 gives -100, and 150 gives 100;
		// every value above 100 ties at 100.
		if (num > 100U)
		{
			result = 100;
		}
		else
		{
			result = -(int)num;
		}
		return result;
	}

	/// <summary>
	/// Field-by-field equality of two TMFCameraFormat records: seven ints at offsets 0 to 24, a
	/// GUID at 28, fourteen ints from 556 to 608, then GUIDs at 612 and 1140. Bytes outside these
	/// ranges, such as 44 to 555 and 628 to 1139, do not affect the result. Each test is symmetric,
	/// so swapping the arguments gives the same answer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CameraFormatEquals(TMFCameraFormat* c, TMFCameraFormat* lhs)
	{
		bool result;
		// The first mismatch decides the result as false, and fields after it are not read.
		if (*(int*)lhs != *(int*)c)
		{
			result = false;
		}
		else if (*(int*)((IntPtr)lhs + 4) != *(int*)((IntPtr)c + 4))
		{
			result = false;
		}
		else if (*(int*)((IntPtr)lhs + 8) != *(int*)((IntPtr)c + 8))
		{
			result = false;
		}
		else if (*(int*)((IntPtr)lhs + 12) != *(int*)((IntPtr)c + 12))
		{
			result = false;
		}
		else if (*(int*)((IntPtr)lhs + 16) != *(int*)((IntPtr)c + 16))
		{
			result = false;
		}
		else if (*(int*)((IntPtr)lhs + 20) != *(int*)((IntPtr)c + 20))
		{
			result = false;
		}
		else if (*(int*)((IntPtr)lhs + 24) != *(int*)((IntPtr)c + 24))
		{
			result = false;
		}
		else
		{
			int num;
			// IsEqualGUID gives 1 for equal GUIDs; num copies that and b flips it, so b ends up 1
			// exactly when the GUIDs at offset 28 differ.
			if (IsEqualGUID((_GUID*)((IntPtr)lhs + 28), (_GUID*)((IntPtr)c + 28)) == 0)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			byte b;
			if ((byte)num != 0)
			{
				b = 0;
			}
			else
			{
				b = 1;
			}
			// With the first GUID matching, the chain goes on to the fourteen ints at 556, 560 and
			// so on up to 608, in steps of 4.
			if (b != 0)
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 556) != *(int*)((IntPtr)c + 556))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 560) != *(int*)((IntPtr)c + 560))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 564) != *(int*)((IntPtr)c + 564))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 568) != *(int*)((IntPtr)c + 568))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 572) != *(int*)((IntPtr)c + 572))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 576) != *(int*)((IntPtr)c + 576))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 580) != *(int*)((IntPtr)c + 580))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 584) != *(int*)((IntPtr)c + 584))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 588) != *(int*)((IntPtr)c + 588))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 592) != *(int*)((IntPtr)c + 592))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 596) != *(int*)((IntPtr)c + 596))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 600) != *(int*)((IntPtr)c + 600))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 604) != *(int*)((IntPtr)c + 604))
			{
				result = false;
			}
			else if (*(int*)((IntPtr)lhs + 608) != *(int*)((IntPtr)c + 608))
			{
				result = false;
			}
			else
			{
				int num2;
				// Second GUID, at offset 612, tested with the same two flips as the first.
				if (IsEqualGUID((_GUID*)((IntPtr)lhs + 612), (_GUID*)((IntPtr)c + 612)) == 0)
				{
					num2 = 0;
				}
				else
				{
					num2 = 1;
				}
				byte b2;
				if ((byte)num2 != 0)
				{
					b2 = 0;
				}
				else
				{
					b2 = 1;
				}
				if (b2 != 0)
				{
					result = false;
				}
				else
				{
					int num3;
					// Third and last GUID, at offset 1140; only when it also matches does the
					// method return true.
					if (IsEqualGUID((_GUID*)((IntPtr)lhs + 1140), (_GUID*)((IntPtr)c + 1140)) == 0)
					{
						num3 = 0;
					}
					else
					{
						num3 = 1;
					}
					byte b3;
					if ((byte)num3 != 0)
					{
						b3 = 0;
					}
					else
					{
						b3 = 1;
					}
					if (b3 == 0)
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Negation of IsEqualGUID: num holds 1 for equal bytes and b flips it, so the result is true
	/// exactly when at least one of the 16 bytes differs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GuidNotEqual(_GUID* guidOne, _GUID* guidOther)
	{
		int num;
		if (IsEqualGUID(guidOne, guidOther) == 0)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		byte b;
		if ((byte)num != 0)
		{
			b = 0;
		}
		else
		{
			b = 1;
		}
		return b > 0;
	}

	/// <summary>
	/// True when all 16 bytes match; IsEqualGUID's 0 or 1 passes through num unchanged and becomes
	/// the bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GuidEqual(_GUID* guidOne, _GUID* guidOther)
	{
		int num;
		if (IsEqualGUID(guidOne, guidOther) == 0)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return (byte)num > 0;
	}

	/// <summary>
	/// Byte-wise comparison of two 16-byte GUIDs that returns 1 when every byte matches and 0
	/// otherwise. It walks rguid2 with ptr and reaches the matching byte of rguid1 through the
	/// fixed distance offset, stopping at the first pair of bytes that differ.
	/// </summary>
	internal unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		// num counts the bytes still to compare; reaching 1 with every earlier byte equal means
		// the last loaded byte also matched.
		uint num = 16U;
		byte* ptr = (byte*)rguid2;
		long offset = (byte*)rguid1 - (byte*)rguid2;
		byte b = *(byte*)rguid1;
		byte b2 = *ptr;
		int result = 0;
		// A first byte of rguid1 below that of rguid2 fails at once; inside the loop a greater
		// byte is caught at the top and a smaller one straight after each load, so any difference
		// ends with 0.
		if (b >= b2)
		{
			for (;;)
			{
				if (b > b2)
				{
					break;
				}
				// Traced: for two equal GUIDs the loop loads bytes 1 to 15, then finds num equal
				// to 1 and returns 1; a difference at byte 5 breaks out when that byte is
				// compared, leaving 0.
				if (num == 1U)
				{
					result = 1;
					break;
				}
				num -= 1U;
				ptr += 1;
				b = *(ptr + offset);
				b2 = *ptr;
				if (b < b2)
				{
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Tears down a TVLBitmap in two steps: BitmapRelease puts back the old object and frees the
	/// bitmap and info block, then the DC at offset 0 is deleted. The DC slot is not cleared, so
	/// the structure must not be used as a live bitmap afterwards.
	/// </summary>
	internal unsafe static void BitmapDestroy(TVLBitmap* c)
	{
		BitmapRelease(c);
		// A zero DC slot means no DC is held, so DeleteDC is skipped.
		uint num = (uint)(*(int*)c);
		if (num != 0U)
		{
			DeleteDC((HDC__*)num);
		}
	}

	/// <summary>
	/// Sets up a 1 by 1, 32-bit bitmap through BitmapCreate.
	/// </summary>
	internal unsafe static void BitmapInit(TVLBitmap* c)
	{
		BitmapCreate(c, 1, 1, 32, 0, 0);
	}

	/// <summary>
	/// TVLBitmap layout used by these helpers: DC at offset 0, bitmap handle at 4, the object the
	/// bitmap displaced at 8, an info block at 12, a value cleared with it at 16, and the pixel
	/// pointer at 20. Release zeroes the slots it frees, so a second call only repeats the
	/// reselect.
	/// </summary>
	internal unsafe static void BitmapRelease(TVLBitmap* c)
	{
		uint num = (uint)(*(int*)c);
		if (num != 0U)
		{
			// Putting the displaced object back detaches the bitmap from the DC; GDI will not
			// delete a bitmap that is still selected.
			uint num2 = (uint)(*(int*)((IntPtr)c + 8));
			if (num2 != 0U)
			{
				SelectObject((HDC__*)num, (void*)num2);
			}
		}
		// Zeroing the slot after DeleteObject keeps a later call from deleting the same handle
		// again.
		uint num3 = (uint)(*(int*)((IntPtr)c + 4));
		if (num3 != 0U)
		{
			DeleteObject((void*)num3);
			*(int*)((IntPtr)c + 4) = 0;
		}
		// The value at offset 16 is zeroed together with the info pointer at 12, keeping the two
		// in step.
		uint num4 = (uint)(*(int*)((IntPtr)c + 12));
		if (num4 != 0U)
		{
			free((void*)num4);
			*(int*)((IntPtr)c + 12) = 0;
			*(int*)((IntPtr)c + 16) = 0;
		}
	}

	/// <summary>
	/// Returns the bitmap slot at offset 4, which reads 0 after BitmapRelease or BitmapDetach.
	/// </summary>
	internal unsafe static HBITMAP__* BitmapGetHandle(TVLBitmap* c)
	{
		return *(HBITMAP__**)((IntPtr)c + 4);
	}

	internal unsafe static HDC__* BitmapGetDC(TVLBitmap* c)
	{
		return *(HDC__**)c;
	}

	/// <summary>
	/// Copies a width by height block from bmpfrom's DC at (srcx, srcy) to this bitmap's DC at (x,
	/// y) with raster operation dwRop, and returns BitBlt's result, nonzero on success. Both
	/// bitmaps need a DC with their bitmap selected for pixels to move.
	/// </summary>
	internal unsafe static int BitmapBlt(TVLBitmap* c, int x, int y, int width, int height, TVLBitmap* bmpfrom, int srcx, int srcy, uint dwRop)
	{
		return BitBlt(*(HDC__**)c, x, y, width, height, *(HDC__**)bmpfrom, srcx, srcy, dwRop);
	}

	/// <summary>
	/// Returns the pixel pointer kept at offset 20.
	/// </summary>
	internal unsafe static void* BitmapGetBits(TVLBitmap* c)
	{
		return *(void**)((IntPtr)c + 20);
	}

	/// <summary>
	/// Returns the info block pointer kept at offset 12, the same block BitmapRelease frees.
	/// </summary>
	internal unsafe static tagBITMAPINFO* BitmapGetInfo(TVLBitmap* c)
	{
		return *(tagBITMAPINFO**)((IntPtr)c + 12);
	}

	/// <summary>
	/// Puts back the object stored at offset 8, which detaches the bitmap from the DC; BitmapSelect
	/// does the opposite.
	/// </summary>
	internal unsafe static void BitmapSelectOld(TVLBitmap* c)
	{
		SelectObject(*(HDC__**)c, *(void**)((IntPtr)c + 8));
	}

	/// <summary>
	/// Selects the bitmap at offset 4 into the DC; the object SelectObject reports as displaced is
	/// discarded, not written to offset 8.
	/// </summary>
	internal unsafe static void BitmapSelect(TVLBitmap* c)
	{
		SelectObject(*(HDC__**)c, *(void**)((IntPtr)c + 4));
	}

	/// <summary>
	/// Hands the bitmap to the caller: it is deselected, returned, and its slot zeroed, so
	/// BitmapRelease and BitmapDestroy no longer delete it. The caller then owns the handle and
	/// frees it with DeleteObject.
	/// </summary>
	internal unsafe static HBITMAP__* BitmapDetach(TVLBitmap* c)
	{
		SelectObject(*(HDC__**)c, *(void**)((IntPtr)c + 8));
		HBITMAP__* result = *(HBITMAP__**)((IntPtr)c + 4);
		*(int*)((IntPtr)c + 4) = 0;
		return result;
	}

	/// <summary>
	/// Wide string layout used here: a 16-byte area at offset 0 holding either up to seven
	/// characters plus a terminator or a heap pointer, the length at 16 and the capacity at 20.
	/// This returns the length in characters.
	/// </summary>
	internal unsafe static uint WStringSize(std.WString* c)
	{
		return (uint)(*(int*)((IntPtr)c + 16));
	}

	internal unsafe static uint* WStringSizePtr(std.WStringPairB* c)
	{
		return (uint*)((IntPtr)c + 16);
	}

	/// <summary>
	/// The value part starts at offset 0 of the pair, so the cast keeps the address unchanged.
	/// </summary>
	internal unsafe static std.WStringVal* AsStringValA(std.WStringPairA* c)
	{
		return (std.WStringVal*)c;
	}

	internal unsafe static std.WStringVal* AsStringValB(std.WStringPairB* c)
	{
		return (std.WStringVal*)c;
	}

	/// <summary>
	/// Does nothing, as do the following destroy helpers for the wide string parts; memory is
	/// released only by the deallocation helpers that call DeallocateChecked.
	/// </summary>
	internal unsafe static void StringBufferDestroy(std.WStringVal._Bxty* c)
	{
	}

	internal unsafe static void StringValDestroy(std.WStringVal* c)
	{
	}

	internal unsafe static void StringPairDestroyA(std.WStringPairA* c)
	{
	}

	internal unsafe static void StringPairDestroyB(std.WStringPairB* c)
	{
	}

	internal unsafe static void WCharAllocDestroyA(std.WCharAllocA* c, char** _Ptr)
	{
	}

	internal unsafe static void WCharAllocDestroyB(std.WCharAllocA* _Al, char** _Ptr)
	{
	}

	internal unsafe static void WCharAllocDestroyC(std.WCharAllocB* c, char** _Ptr)
	{
	}

	internal unsafe static char** ForwardWCharPtr(char** _Val)
	{
		return _Val;
	}

	internal unsafe static std.WStringVal._Bxty* AsStringBuffer(std.WStringPairB* c)
	{
		return (std.WStringVal._Bxty*)c;
	}

	/// <summary>
	/// Releases a block obtained from Allocate for _Count elements of _Sz bytes. Blocks of 4096
	/// bytes or more came from the aligned path, so the raw malloc pointer is read from the 4 bytes
	/// just below _Ptr and checked before it is released; smaller blocks are released exactly as
	/// given.
	/// </summary>
	internal unsafe static void DeallocateChecked(void* _Ptr, uint _Count, uint _Sz)
	{
		// _Count times _Sz must fit in 32 bits; for _Sz of 88 the largest accepted count is
		// 48806446.
		if (_Count > uint.MaxValue / _Sz)
		{
			_invalid_parameter_noinfo_noreturn();
		}
		// The same 4096-byte threshold as Allocate, so the count passed here has to be the count
		// used when allocating or the header test can be applied to the wrong kind of block.
		if (4096U <= _Count * _Sz)
		{
			// The aligned path returns 32-byte aligned addresses, so any of the low five bits
			// being set means the pointer did not come from it.
			if (((int)_Ptr & 31) != 0)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// Traced: a raw block at 0x1004 gives _Ptr 0x1020 with 0x1004 stored at 0x101C. The
			// raw value is below _Ptr and the gap is 0x1C, which is 28, so the checks pass and
			// 0x1004 is what gets released.
			uint num = (uint)(*(int*)((IntPtr)_Ptr - 4));
			if (num >= (uint)((UIntPtr)_Ptr))
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// The gap is at least 4 because the stored raw pointer sits below _Ptr, and at most 35
			// because Allocate added only 35 bytes of slack.
			uint num2 = (uint)((int)_Ptr - (int)num);
			if (4U > num2)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			if (num2 > 35U)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// From here on _Ptr is the raw malloc block, not the aligned address the caller held.
			_Ptr = (void*)num;
		}
		delete(_Ptr);
	}

	/// <summary>
	/// Wide characters are 2 bytes, so a buffer of 2048 characters reaches 4096 bytes and goes
	/// through the header check.
	/// </summary>
	internal unsafe static void WCharDeallocateA(std.WCharAllocA* c, char* _Ptr, uint _Count)
	{
		DeallocateChecked(_Ptr, _Count, 2U);
	}

	internal unsafe static void WCharDeallocateB(std.WCharAllocB* c, char* _Ptr, uint _Count)
	{
		DeallocateChecked(_Ptr, _Count, 2U);
	}

	/// <summary>
	/// The allocator part sits at offset 0 of the pair, so the cast keeps the address.
	/// </summary>
	internal unsafe static std.WCharAllocB* AsWCharAllocA(std.WStringPairA* c)
	{
		return (std.WCharAllocB*)c;
	}

	internal unsafe static std.WCharAllocB* AsWCharAllocB(std.WStringPairB* c)
	{
		return (std.WCharAllocB*)c;
	}

	/// <summary>
	/// Capacity slot at offset 20; 8 or more means the characters are on the heap, as WStringEos
	/// tests.
	/// </summary>
	internal unsafe static uint* WStringCapacityPtr(std.WStringPairB* c)
	{
		return (uint*)((IntPtr)c + 20);
	}

	internal unsafe static std.WStringVal* AsStringValC(std.WStringPairA* c)
	{
		return (std.WStringVal*)c;
	}

	internal unsafe static std.WStringVal* AsStringValD(std.WStringPairB* c)
	{
		return (std.WStringVal*)c;
	}

	/// <summary>
	/// Copies one 16-bit character as a short.
	/// </summary>
	internal unsafe static void AssignWChar(char* _Left, char* _Right)
	{
		*(short*)_Left = *(short*)_Right;
	}

	internal unsafe static char* ForwardWChar(char* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Sets the length and writes a zero character right after it. A capacity of 8 or more means
	/// the text is on the heap behind the pointer at offset 0; below 8 it sits inline in the first
	/// 16 bytes. _Newsize must not exceed the capacity, since the terminator is written without a
	/// check.
	/// </summary>
	internal unsafe static void WStringEos(std.WString* c, uint _Newsize)
	{
		*(int*)((IntPtr)c + 16) = (int)_Newsize;
		char* ptr;
		// Example: capacity 7 and _Newsize 3 select the inline area and the zero goes to byte 6;
		// capacity 20 and _Newsize 12 write it at byte 24 of the heap buffer.
		if (8U <= (uint)(*(int*)((IntPtr)c + 20)))
		{
			ptr = *(char**)c;
		}
		else
		{
			ptr = (char*)c;
		}
		*(short*)((IntPtr)ptr + (int)(_Newsize * 2U)) = 0;
	}

	/// <summary>
	/// Math.Abs throws OverflowException for int.MinValue, which has no positive int counterpart.
	/// </summary>
	internal static int abs(int _X)
	{
		int result = Math.Abs(_X);
		return result;
	}

	/// <summary>
	/// Forwards to GetObjectW and returns its byte count unchanged.
	/// </summary>
	internal unsafe static int GetObject(void* h, int c, void* pv)
	{
		return GetObjectW(h, c, pv);
	}

	/// <summary>
	/// Native state callback: userData is turned back into the managed recorder, the details block
	/// is copied into a new managed object, and both codes are cast to the managed enums before
	/// StateCallback runs. The block holds the process id at 0, then four UTF-16 strings 2048 bytes
	/// apart at 4, 2052, 4100 and 6148, then width and height at 8196 and 8200.
	/// </summary>
	internal unsafe static void _StateCallback(BBState state, BBError error, BBStateDetails* stateDetails, void* userData)
	{
		// The cast throws InvalidCastException if userData resolves to an object of another type.
		GarnoRa.BBGamesRecorder bbgamesRecorder = (GarnoRa.BBGamesRecorder)GarnoRa.BBCoreUtils.PointerToObject(userData);
		GarnoRa.BBGamesRecorderStateDetails bbgamesRecorderStateDetails = new GarnoRa.BBGamesRecorderStateDetails();
		bbgamesRecorderStateDetails.GamePID = (uint)(*(int*)stateDetails);
		// new string(char*) reads up to the first zero character, so each field has to be
		// zero-terminated within its 1024-character slot; the text is copied, so the native block
		// can change after the callback returns.
		bbgamesRecorderStateDetails.Encoder = new string((char*)((IntPtr)stateDetails + 6148));
		bbgamesRecorderStateDetails.GameExeName = new string((char*)((IntPtr)stateDetails + 2052));
		bbgamesRecorderStateDetails.GameName = new string((char*)((IntPtr)stateDetails + 4));
		bbgamesRecorderStateDetails.GraphicsEngine = new string((char*)((IntPtr)stateDetails + 4100));
		bbgamesRecorderStateDetails.Width = *(int*)((IntPtr)stateDetails + 8196);
		bbgamesRecorderStateDetails.Height = *(int*)((IntPtr)stateDetails + 8200);
		// The enum casts keep the numeric values, so the managed and native numbering of state and
		// error has to match.
		bbgamesRecorder.StateCallback((GarnoRa.BBGamesRecorderState)state, (GarnoRa.BBGamesRecorderError)error, bbgamesRecorderStateDetails);
	}

	/// <summary>
	/// Forwards the native file-recorded call with one change of order: statId comes before
	/// duration in the managed call. The path strings and the marker timestamp array with its count
	/// stay native pointers; nothing is copied here.
	/// </summary>
	internal unsafe static void _FileRecordedCallback(char* filePath, char* gameName, char* source_path, int duration, _GUID statId, uint* pMP4MarkersTimestamps, uint dwMP4MarkersTimestamps, [MarshalAs(UnmanagedType.U1)] bool timelimitReached, void* userData)
	{
		GarnoRa.BBGamesRecorder bbgamesRecorder = (GarnoRa.BBGamesRecorder)GarnoRa.BBCoreUtils.PointerToObject(userData);
		bbgamesRecorder.FileRecordedCallback(filePath, gameName, source_path, statId, duration, pMP4MarkersTimestamps, dwMP4MarkersTimestamps, timelimitReached);
	}

	/// <summary>
	/// Hands current and total unchanged to the managed recorder's progress handler.
	/// </summary>
	internal unsafe static void _ClipsProgressCallback(ulong current, ulong total, void* userData)
	{
		GarnoRa.BBGamesRecorder bbgamesRecorder = (GarnoRa.BBGamesRecorder)GarnoRa.BBCoreUtils.PointerToObject(userData);
		bbgamesRecorder.ClipsProgressCallback(current, total);
	}

	/// <summary>
	/// Passes the native stat text pointer as is; no managed string is made here.
	/// </summary>
	internal unsafe static void _StatCallback(char* stat, void* userData)
	{
		GarnoRa.BBGamesRecorder bbgamesRecorder = (GarnoRa.BBGamesRecorder)GarnoRa.BBCoreUtils.PointerToObject(userData);
		bbgamesRecorder.StatCallback(stat);
	}

	/// <summary>
	/// The pointer the managed recorder builds from pcJSONIn goes straight back to native code
	/// without being copied.
	/// </summary>
	internal unsafe static sbyte* _UpdateCaptureParametersCallback(sbyte* pcJSONIn, void* userData)
	{
		GarnoRa.BBGamesRecorder bbgamesRecorder = (GarnoRa.BBGamesRecorder)GarnoRa.BBCoreUtils.PointerToObject(userData);
		return bbgamesRecorder.UpdateCaptureParametersCallback(pcJSONIn);
	}

	/// <summary>
	/// Destroys the native recorder and, when bit 0 of flags is set, also releases its memory
	/// through the two-argument delete with a size of 5264. Flags 1 destroys and frees; flags 0
	/// only destroys. c is returned either way.
	/// </summary>
	internal unsafe static void* RecorderDeletingDestructor(TBBGamesRecorder* c, uint flags)
	{
		RecorderDestroy(c);
		if ((flags & 1U) != 0U)
		{
			delete(c, 5264U);
		}
		return c;
	}

	/// <summary>
	/// Returns the first-element pointer, which is null for an empty vector after
	/// DisplayVectorTidy.
	/// </summary>
	internal unsafe static TFBXDisplayDescription* DisplayVectorData(std.DisplayVector* c)
	{
		return *(TFBXDisplayDescription**)c;
	}

	/// <summary>
	/// Element _Pos is at the first pointer plus _Pos times 88 bytes, so _Pos 2 is 176 bytes in.
	/// _Pos is not compared with the size here, so callers keep it in range.
	/// </summary>
	internal unsafe static TFBXDisplayDescription* DisplayVectorAt(std.DisplayVector* c, uint _Pos)
	{
		return (TFBXDisplayDescription*)((IntPtr)(*(TFBXDisplayDescription**)c) + (int)(_Pos * 88U));
	}

	internal unsafe static void DisplayVectorDestroy(std.DisplayVector* c)
	{
		DisplayVectorTidy(c);
	}

	/// <summary>
	/// Hands the buffer to the caller and zeroes the slot, so a later CharBufferDestroy passes null
	/// to DeleteArray instead of the block just released.
	/// </summary>
	internal unsafe static sbyte* CharBufferRelease(msclr.interop.details.char_buffer* c)
	{
		sbyte* result = *(sbyte**)c;
		*(int*)c = 0;
		return result;
	}

	internal unsafe static sbyte* CharBufferGet(msclr.interop.details.char_buffer* c)
	{
		return *(sbyte**)c;
	}

	internal unsafe static void CharBufferDestroy(msclr.interop.details.char_buffer* c)
	{
		DeleteArray(*(void**)c);
	}

	/// <summary>
	/// Stores a NewArray block of size bytes in the first slot; it is released with DeleteArray
	/// through CharBufferDestroy, not with free.
	/// </summary>
	internal unsafe static msclr.interop.details.char_buffer* CharBufferCreate(msclr.interop.details.char_buffer* _This, uint size)
	{
		*(void**)_This = NewArray(size);
		return _This;
	}

	/// <summary>
	/// Narrow string layout: a 16-byte inline area or heap pointer at 0, length at 16, capacity at
	/// 20; inline storage holds up to 15 characters plus the terminator.
	/// </summary>
	internal unsafe static uint StringSize(std.CharString* c)
	{
		return (uint)(*(int*)((IntPtr)c + 16));
	}

	/// <summary>
	/// Vector layout used by the display, byte and camera helpers: first element pointer at 0, one
	/// past the last element at 4, end of the allocated block at 8.
	/// </summary>
	internal unsafe static TFBXDisplayDescription** DisplayVectorLastPtr(std.DisplayVectorPairA* c)
	{
		return (TFBXDisplayDescription**)((IntPtr)c + 4);
	}

	internal unsafe static TFBXDisplayDescription** DisplayVectorFirstPtr(std.DisplayVectorPairA* c)
	{
		return (TFBXDisplayDescription**)c;
	}

	internal unsafe static std.DisplayAllocA* AsDisplayAllocA(std.DisplayVectorPairA* c)
	{
		return (std.DisplayAllocA*)c;
	}

	/// <summary>
	/// Zeroing all three pointers gives an empty vector with no block, which DisplayVectorTidy
	/// recognizes by a zero first pointer.
	/// </summary>
	internal unsafe static std.DisplayVectorPairA* DisplayVectorValInit(std.DisplayVectorPairA* c)
	{
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Frees the block and resets the vector to empty. The count passed on is the capacity, (end
	/// minus first) / 88, matching the size the block was allocated with. Example: a 6-entry
	/// capacity spans 528 bytes, under 4096, so DeallocateChecked skips the header check.
	/// </summary>
	internal unsafe static void DisplayVectorTidy(std.DisplayVector* c)
	{
		uint num = (uint)(*(int*)c);
		if (num != 0U)
		{
			DeallocateChecked((void*)num, (uint)((*(int*)((IntPtr)c + 8) - (int)num) / 88), 88U);
			*(int*)c = 0;
			*(int*)((IntPtr)c + 4) = 0;
			*(int*)((IntPtr)c + 8) = 0;
		}
	}

	internal unsafe static std.DisplayAllocA* AsDisplayAllocB(std.DisplayVectorPairB* c)
	{
		return (std.DisplayAllocA*)c;
	}

	/// <summary>
	/// Needs the same count used when allocating, because the 4096-byte threshold decides whether a
	/// header below the block is expected.
	/// </summary>
	internal unsafe static void DisplayDeallocateA(std.DisplayAllocA* c, TFBXDisplayDescription* _Ptr, uint _Count)
	{
		DeallocateChecked(_Ptr, _Count, 88U);
	}

	/// <summary>
	/// Asks for aligned allocation: 46 entries are 4048 bytes and come back plain, while 47 entries
	/// are 4136 bytes and take the 32-byte aligned path.
	/// </summary>
	internal unsafe static TFBXDisplayDescription* DisplayAllocateA(std.DisplayAllocA* c, uint _Count)
	{
		return (TFBXDisplayDescription*)Allocate(_Count, 88U, true);
	}

	internal unsafe static TFBXDisplayDescription** DisplayVectorEndPtr(std.DisplayVectorPairA* c)
	{
		return (TFBXDisplayDescription**)((IntPtr)c + 8);
	}

	internal unsafe static std.DisplayVectorVal* AsDisplayVectorValA(std.DisplayVectorPairA* c)
	{
		return (std.DisplayVectorVal*)c;
	}

	internal unsafe static void DisplayVectorValDestroy(std.DisplayVectorPairA* c)
	{
	}

	internal unsafe static void DisplayVectorDestroyRange(std.DisplayVector* c, TFBXDisplayDescription* _First, TFBXDisplayDescription* _Last)
	{
	}

	/// <summary>
	/// 48806446 is uint.MaxValue divided by 88 and rounded down, the largest count of 88-byte
	/// entries whose total still fits in 32 bits.
	/// </summary>
	internal unsafe static uint DisplayVectorMaxSize(std.DisplayVector* c)
	{
		return 48806446U;
	}

	internal unsafe static std.DisplayVectorVal* AsDisplayVectorValB(std.DisplayVectorPairB* c)
	{
		return (std.DisplayVectorVal*)c;
	}

	/// <summary>
	/// Same bound as DisplayVectorMaxSize; the parameter p1 is not read.
	/// </summary>
	internal unsafe static uint DisplayAllocMaxSizeA(std.DisplayAllocA* c, std._Nil p1)
	{
		return 48806446U;
	}

	internal unsafe static std.DisplayAllocA* AsDisplayAllocC(std.DisplayVectorPairA* c)
	{
		return (std.DisplayAllocA*)c;
	}

	internal unsafe static TFBXDisplayDescription* DisplayAllocateB(std.DisplayAllocB* c, uint _Count)
	{
		return (TFBXDisplayDescription*)Allocate(_Count, 88U, true);
	}

	internal unsafe static void DisplayDeallocateB(std.DisplayAllocB* c, TFBXDisplayDescription* _Ptr, uint _Count)
	{
		DeallocateChecked(_Ptr, _Count, 88U);
	}

	internal unsafe static std.DisplayAllocA* AsDisplayAllocD(std.DisplayVectorPairB* c)
	{
		return (std.DisplayAllocA*)c;
	}

	internal unsafe static uint DisplayAllocMaxSizeB(std.DisplayAllocB* _Al)
	{
		return 48806446U;
	}

	internal unsafe static uint DisplayAllocMaxSizeC(std.DisplayAllocB* c)
	{
		return 48806446U;
	}

	internal unsafe static TFBXDisplayDescription* ForwardDisplay(TFBXDisplayDescription* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The tag holds no data and only selects the DisplayValueConstruct overload.
	/// </summary>
	internal unsafe static void DisplayDefaultConstruct(TFBXDisplayDescription* _First, uint _Count, std.DisplayAllocA* _Al)
	{
		std.ValueConstructTag tag = default(std.ValueConstructTag);
		DisplayValueConstruct(_First, _Count, _Al, tag);
	}

	/// <summary>
	/// The tag parameter is not read; the three vector pointers are zeroed to give an empty vector.
	/// </summary>
	internal unsafe static std.DisplayVectorPairB* DisplayPairInit(std.DisplayVectorPairB* c, std._Zero_then_variadic_args_t p1)
	{
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Leaves the entries in the range untouched; their memory goes back as one block through
	/// DisplayVectorTidy.
	/// </summary>
	internal unsafe static void DisplayDestroyRangeA(TFBXDisplayDescription* _First, TFBXDisplayDescription* _Last, std.DisplayAllocA* _Al)
	{
	}

	internal unsafe static std.DisplayVectorVal* DisplayVectorValInitB(std.DisplayVectorVal* c)
	{
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return c;
	}

	internal unsafe static std.DisplayAllocA* ForwardDisplayAllocA(std.DisplayAllocA* _Left)
	{
		return _Left;
	}

	internal unsafe static std.DisplayAllocB* ForwardDisplayAllocB(std.DisplayAllocB* _Left)
	{
		return _Left;
	}

	internal unsafe static void DisplayDestroyRangeB(TFBXDisplayDescription* _First, TFBXDisplayDescription* _Last, std.DisplayAllocA* _Al, std.TrivialTag tag)
	{
	}

	internal unsafe static void ContainerBaseDestroy(std._Container_base0* c)
	{
	}

	internal unsafe static uint* StringSizePtrA(std.CharStringPairB* c)
	{
		return (uint*)((IntPtr)c + 16);
	}

	/// <summary>
	/// Assignment leaves c as it was and does not read other.
	/// </summary>
	[SpecialName]
	internal unsafe static std.WCharAllocA* WCharAllocAssign(std.WCharAllocA* c, std.WCharAllocA* other)
	{
		return c;
	}

	[SpecialName]
	internal unsafe static std.CharAllocA* ByteAllocAssignA(std.CharAllocA* c, std.CharAllocA* other)
	{
		return c;
	}

	internal unsafe static std.CharAllocB* ByteAllocAssignB(std.CharAllocB* c, std.CharAllocB* _Right)
	{
		return c;
	}

	internal unsafe static std.CharAllocB* ForwardByteAllocA(std.CharAllocB* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.CharAllocB* ForwardByteAllocB(std.CharAllocB* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies _Count bytes from _First2 to _First1, overlap allowed, and returns the destination. A
	/// zero count returns _First1 without calling memmove.
	/// </summary>
	internal unsafe static sbyte* CopyChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		sbyte* result;
		if (_Count == 0U)
		{
			result = _First1;
		}
		else
		{
			result = (sbyte*)memmove(_First1, _First2, _Count);
		}
		return result;
	}

	/// <summary>
	/// Moves the contents of _Right into c. A capacity below 16 means the text is inline, so the
	/// length plus terminator is copied byte for byte; a 5-character string copies 6 bytes.
	/// Otherwise the heap pointer itself moves and _Right's pointer slot is zeroed so it no longer
	/// refers to the block.
	/// </summary>
	internal unsafe static void StringTakeContents(std.CharString* c, std.CharString* _Right)
	{
		if ((uint)(*(int*)((IntPtr)_Right + 20)) < 16U)
		{
			uint num = (uint)(*(int*)((IntPtr)_Right + 16) + 1);
			if (num != 0U)
			{
				memmove(c, _Right, num);
			}
		}
		else
		{
			if (c != null)
			{
				*(int*)c = *(int*)_Right;
			}
			*(int*)_Right = 0;
		}
		*(int*)((IntPtr)c + 16) = *(int*)((IntPtr)_Right + 16);
		*(int*)((IntPtr)c + 20) = *(int*)((IntPtr)_Right + 20);
		// Runs after c has taken the length and capacity, so c's values are already settled when
		// _Right is tidied.
		StringTidy(_Right, false, 0U);
	}

	internal unsafe static std.CharString* ForwardString(std.CharString* _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint ByteAllocMaxSizeA(std.CharAllocA* c)
	{
		return uint.MaxValue;
	}

	internal unsafe static uint ByteAllocMaxSizeB(std.CharAllocA* _Al)
	{
		return uint.MaxValue;
	}

	internal unsafe static uint ByteAllocMaxSizeC(std.CharAllocB* c, std._Nil p1)
	{
		return uint.MaxValue;
	}

	internal unsafe static std.CharAllocB* AsByteAllocA(std.CharStringPairA* c)
	{
		return (std.CharAllocB*)c;
	}

	internal unsafe static std.CharAllocB* AsByteAllocB(std.CharStringPairB* c)
	{
		return (std.CharAllocB*)c;
	}

	/// <summary>
	/// 4294967294 is uint.MaxValue minus one.
	/// </summary>
	internal unsafe static uint StringMaxSize(std.CharString* c)
	{
		return 4294967294U;
	}

	/// <summary>
	/// Returns memory for _Count elements of _Sz bytes, or null for a zero count. With
	/// _Try_aligned_allocation and a total of 4096 bytes or more, it over-allocates by 35 bytes,
	/// rounds the start up to a 32-byte boundary and stores the raw malloc pointer in the 4 bytes
	/// just below. Smaller requests return malloc's pointer directly.
	/// </summary>
	internal unsafe static void* Allocate(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
	{
		void* result;
		if (_Count == 0U)
		{
			result = null;
		}
		else
		{
			// Overflow test done by division instead of multiplying: for _Sz of 2, any _Count
			// above 2147483647 is refused.
			if (uint.MaxValue / _Sz < _Count)
			{
				ThrowBadAlloc();
			}
			uint num = _Count * _Sz;
			void* ptr;
			if (_Try_aligned_allocation && 4096U <= num)
			{
				// The 35 extra bytes cover up to 31 bytes of rounding plus the 4-byte slot for the
				// raw pointer; num2 not above num would mean the addition wrapped.
				uint num2 = num + 35U;
				if (num2 <= num)
				{
					ThrowBadAlloc();
				}
				uint num3 = (uint)@new(num2);
				if (num3 == 0U)
				{
					_invalid_parameter_noinfo_noreturn();
				}
				// Traced: a raw block at 0x2008 plus 35 is 0x202B, masked down to 0x2020, and
				// 0x2008 is written at 0x201C for DeallocateChecked to find.
				ptr = (void*)(num3 + 35U & 4294967264U);
				*(int*)((IntPtr)ptr - 4) = (int)num3;
			}
			else
			{
				// Requests below 4096 bytes get a plain block with nothing stored below it,
				// matching DeallocateChecked's threshold.
				ptr = @new(num);
				if (ptr == null)
				{
					_invalid_parameter_noinfo_noreturn();
				}
			}
			result = ptr;
		}
		return result;
	}

	internal unsafe static sbyte* ByteAllocateA(std.CharAllocA* c, uint _Count)
	{
		return (sbyte*)Allocate(_Count, 1U, true);
	}

	internal unsafe static sbyte* ByteAllocateB(std.CharAllocB* c, uint _Count)
	{
		return (sbyte*)Allocate(_Count, 1U, true);
	}

	/// <summary>
	/// Placement form: ignores _Size and returns _Where, so the object is built in memory the
	/// caller already holds.
	/// </summary>
	internal unsafe static void* @new(uint _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Writes the pointer value found at _Val into the slot _Ptr; a null slot is skipped without
	/// error.
	/// </summary>
	internal unsafe static void ConstructCharPtrA(std.CharAllocA* c, sbyte** _Ptr, sbyte** _Val)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Val;
		}
	}

	internal unsafe static void ConstructCharPtrB(std.CharAllocA* _Al, sbyte** _Ptr, sbyte** _Val)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Val;
		}
	}

	internal unsafe static sbyte** ForwardCharPtrPtrA(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructCharPtrC(std.CharAllocB* c, sbyte** _Ptr, sbyte** _Val)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Val;
		}
	}

	internal unsafe static uint* StringSizePtrB(std.CharStringPairB* c)
	{
		return (uint*)((IntPtr)c + 16);
	}

	internal unsafe static void StringResize(std.CharString* c, uint _Newsize)
	{
		StringResizeFill(c, _Newsize, (sbyte)0);
	}

	internal unsafe static std.CharAllocA* ByteAllocInitA(std.CharAllocA* c)
	{
		return c;
	}

	internal unsafe static std.CharAllocB* ByteAllocInitB(std.CharAllocB* c)
	{
		return c;
	}

	internal unsafe static std.CharStringVal._Bxty* StringBufferInit(std.CharStringVal._Bxty* c)
	{
		return c;
	}

	internal unsafe static void StringBufferDestroyB(std.CharStringVal._Bxty* c)
	{
	}

	internal unsafe static void StringValDestroyB(std.CharStringVal* c)
	{
	}

	internal unsafe static void StringPairDestroyC(std.CharStringPairA* c)
	{
	}

	internal unsafe static void StringPairDestroyD(std.CharStringPairB* c)
	{
	}

	internal unsafe static void CharAllocDestroyA(std.CharAllocA* c, sbyte** _Ptr)
	{
	}

	internal unsafe static void CharAllocDestroyB(std.CharAllocA* _Al, sbyte** _Ptr)
	{
	}

	internal unsafe static void CharAllocDestroyC(std.CharAllocB* c, sbyte** _Ptr)
	{
	}

	internal unsafe static sbyte** ForwardCharPtrPtrB(sbyte** _Val)
	{
		return _Val;
	}

	internal unsafe static std.CharStringVal._Bxty* AsCharStringBuffer(std.CharStringPairB* c)
	{
		return (std.CharStringVal._Bxty*)c;
	}

	/// <summary>
	/// One-byte elements, so the header check starts at 4096 characters.
	/// </summary>
	internal unsafe static void ByteDeallocateA(std.CharAllocA* c, sbyte* _Ptr, uint _Count)
	{
		DeallocateChecked(_Ptr, _Count, 1U);
	}

	internal unsafe static void ByteDeallocateB(std.CharAllocB* c, sbyte* _Ptr, uint _Count)
	{
		DeallocateChecked(_Ptr, _Count, 1U);
	}

	internal unsafe static std.CharAllocB* AsByteAllocC(std.CharStringPairA* c)
	{
		return (std.CharAllocB*)c;
	}

	internal unsafe static std.CharAllocB* AsByteAllocD(std.CharStringPairB* c)
	{
		return (std.CharAllocB*)c;
	}

	/// <summary>
	/// Capacity slot at offset 20; 16 or more means the text is on the heap, as StringTakeContents
	/// tests.
	/// </summary>
	internal unsafe static uint* StringCapacityPtr(std.CharStringPairB* c)
	{
		return (uint*)((IntPtr)c + 20);
	}

	internal unsafe static std.CharStringVal* AsStringValE(std.CharStringPairA* c)
	{
		return (std.CharStringVal*)c;
	}

	internal unsafe static std.CharStringVal* AsStringValF(std.CharStringPairB* c)
	{
		return (std.CharStringVal*)c;
	}

	internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal unsafe static sbyte* ForwardChar(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.CharStringVal* AsStringValG(std.CharStringPairA* c)
	{
		return (std.CharStringVal*)c;
	}

	internal unsafe static std.CharStringVal* AsStringValH(std.CharStringPairB* c)
	{
		return (std.CharStringVal*)c;
	}

	/// <summary>
	/// Raises a structured exception that carries no arguments, so the argument array may be null.
	/// </summary>
	internal unsafe static void RaiseExceptionNoArgs(uint dwExceptionCode, uint dwExceptionFlags)
	{
		RaiseException(dwExceptionCode, dwExceptionFlags, 0U, null);
	}

	/// <summary>
	/// The exception object is just the HRESULT, stored at offset 0.
	/// </summary>
	internal unsafe static ATL.CAtlException* AtlExceptionInit(ATL.CAtlException* _This, int hr)
	{
		*(int*)_This = hr;
		return _This;
	}

	/// <summary>
	/// Leaves the section as is; CriticalSectionTerm is the one that calls DeleteCriticalSection.
	/// </summary>
	internal unsafe static void CriticalSectionDestroy(ATL.CComCriticalSection* c)
	{
	}

	/// <summary>
	/// Returns 0 on success, or on failure an HRESULT built from GetLastError with the same rule as
	/// HRESULT_FROM_WIN32.
	/// </summary>
	internal unsafe static int CriticalSectionInit(ATL.CComCriticalSection* c)
	{
		int result = 0;
		if (InitCriticalSectionEx((_RTL_CRITICAL_SECTION*)c, 0U, 0U) == 0)
		{
			uint num = GetLastError();
			uint num2;
			// Error values that are 0 or already have the top bit set pass through; others keep
			// their low 16 bits combined with 0x80070000, so error 8 gives 0x80070008.
			if ((int)num <= 0)
			{
				num2 = num;
			}
			else
			{
				num2 = ((num & 65535U) | 2147942400U);
			}
			result = (int)num2;
		}
		return result;
	}

	internal unsafe static int CriticalSectionTerm(ATL.CComCriticalSection* c)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)c);
		return 0;
	}

	/// <summary>
	/// Returns the instance handle stored at offset 4 of the base module.
	/// </summary>
	internal unsafe static HINSTANCE__* AtlBaseModuleGetInstance(ATL.CAtlBaseModule* c)
	{
		return *(HINSTANCE__**)((IntPtr)c + 4);
	}

	/// <summary>
	/// Replaces c's string pointer with a fresh copy of src. A null copy from a non-null source
	/// means the allocation failed, so AtlThrow is raised with a fixed code; a null source gives a
	/// null copy without throwing.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CComBSTR* BstrAssign(ATL.CComBSTR* c, ATL.CComBSTR* src)
	{
		char* ptr = BstrCopy(src);
		*(char**)c = ptr;
		if (*(int*)src != 0 && ptr == null)
		{
			AtlThrow(-2147024882);
		}
		return c;
	}

	/// <summary>
	/// Copies by byte length from SysStringByteLen, so an odd byte count and embedded zero
	/// characters carry over; a null source returns null without allocating.
	/// </summary>
	internal unsafe static char* BstrCopy(ATL.CComBSTR* c)
	{
		uint num = (uint)(*(int*)c);
		char* result;
		if (num == 0U)
		{
			result = null;
		}
		else
		{
			result = SysAllocStringByteLen(*(sbyte**)c, SysStringByteLen((char*)num));
		}
		return result;
	}

	/// <summary>
	/// Only a null pointer counts as empty; a non-null string of length 0 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BstrIsEmpty(ATL.CComBSTR* c)
	{
		return *(int*)c == 0;
	}

	/// <summary>
	/// The type field is set to 0 before copying so that VariantCopy treats the target as empty. On
	/// failure the target is left holding the failure code with type 10, then AtlThrow is called with
	/// that code.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CComVariant* VariantAssign(ATL.CComVariant* c, ATL.CComVariant* varSrc)
	{
		*(short*)c = 0;
		int num = VariantCopy((tagVARIANT*)c, (tagVARIANT*)varSrc);
		if (num < 0)
		{
			*(short*)c = 10;
			*(int*)((IntPtr)c + 8) = num;
			AtlThrow(num);
		}
		return c;
	}

	/// <summary>
	/// Returns VariantCopy's HRESULT without throwing, leaving the check to the caller.
	/// </summary>
	internal unsafe static int VariantCopyFrom(ATL.CComVariant* c, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)c, pSrc);
	}

	/// <summary>
	/// Unlike VariantAssign it does not reset the type to 0 before copying, so VariantCopy first
	/// clears whatever c held. On failure c is left as type 10 with the code at offset 8, then
	/// AtlThrow runs.
	/// </summary>
	internal unsafe static void VariantCopyOrThrow(ATL.CComVariant* c, tagVARIANT* pSrc)
	{
		int num = VariantCopy((tagVARIANT*)c, pSrc);
		if (num < 0)
		{
			*(short*)c = 10;
			*(int*)((IntPtr)c + 8) = num;
			AtlThrow(num);
		}
	}

	/// <summary>
	/// Moves the handle: h's slot is zeroed and c takes the value, so only one holder refers to it
	/// afterwards.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CHandle* HandleAssign(ATL.CHandle* c, ATL.CHandle* h)
	{
		void* result = *(void**)h;
		*(int*)h = 0;
		*(void**)c = result;
		return c;
	}

	internal unsafe static void HandleAttach(ATL.CHandle* c, void* h)
	{
		*(void**)c = h;
	}

	/// <summary>
	/// Returns the handle and zeroes the slot; the caller then owns it.
	/// </summary>
	internal unsafe static void* HandleDetach(ATL.CHandle* c)
	{
		void* result = *(void**)c;
		*(int*)c = 0;
		return result;
	}

	internal unsafe static ATL.CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesInit(ATL.CAtlReleaseManagedClassFactories* c)
	{
		return c;
	}

	/// <summary>
	/// Registers ExitHandlerA for module exit. Registration fails silently if the exit list cannot
	/// grow.
	/// </summary>
	internal unsafe static void RegisterExitHandlerA()
	{
		_atexit_m((delegate*<void>)(&ExitHandlerA));
	}

	/// <summary>
	/// Moves all three fields, the key handle at 0, the value at 4 and the transaction manager at
	/// 8, from key into c and zeroes them in key, so key no longer refers to the registry key.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CRegKey* RegKeyAssign(ATL.CRegKey* c, ATL.CRegKey* key)
	{
		uint ptr = (uint)(*(int*)((IntPtr)key + 4));
		ATL.CAtlTransactionManager* ptr2 = *(ATL.CAtlTransactionManager**)((IntPtr)key + 8);
		HKEY__* ptr3 = *(HKEY__**)key;
		*(int*)key = 0;
		*(int*)((IntPtr)key + 4) = 0;
		*(int*)((IntPtr)key + 8) = 0;
		*(HKEY__**)c = ptr3;
		*(int*)((IntPtr)c + 4) = (int)ptr;
		*(ATL.CAtlTransactionManager**)((IntPtr)c + 8) = ptr2;
		return c;
	}

	/// <summary>
	/// Returns the key handle and zeroes all three fields; the caller takes over closing the key.
	/// </summary>
	internal unsafe static HKEY__* RegKeyDetach(ATL.CRegKey* c)
	{
		HKEY__* result = *(HKEY__**)c;
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return result;
	}

	/// <summary>
	/// Adopts hKey and clears the fields at 4 and 8, so no transaction manager is attached.
	/// </summary>
	internal unsafe static void RegKeyAttach(ATL.CRegKey* c, HKEY__* hKey)
	{
		*(HKEY__**)c = hKey;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
	}

	/// <summary>
	/// Rejects a null pointer or a first field other than 44 with one fixed error code. Otherwise
	/// it zeroes the field at offset 28 and returns CriticalSectionInit's result for the section at
	/// offset 4.
	/// </summary>
	internal unsafe static int AtlWinModuleInit(ATL._ATL_WIN_MODULE70* pWinModule)
	{
		int result;
		if (pWinModule == null)
		{
			result = -2147024809;
		}
		else if (*(int*)pWinModule != 44)
		{
			result = -2147024809;
		}
		else
		{
			*(int*)((IntPtr)pWinModule + 28) = 0;
			result = CriticalSectionInit((ATL.CComCriticalSection*)((IntPtr)pWinModule + 4));
		}
		return result;
	}

	/// <summary>
	/// Only the first 4 bytes are zeroed; the rest of the structure is left as found.
	/// </summary>
	internal unsafe static TFBv6VideoEncoderInfo* VideoEncoderInfoInit(TFBv6VideoEncoderInfo* c)
	{
		*(int*)c = 0;
		return c;
	}

	/// <summary>
	/// Clears the three bytes at 2064, 2065 and 2066 and leaves the rest of the descriptor as
	/// found.
	/// </summary>
	internal unsafe static TNvEncAdapterDescr* NvEncAdapterDescrInit(TNvEncAdapterDescr* c)
	{
		*(sbyte*)((IntPtr)c + 2064) = 0;
		*(sbyte*)((IntPtr)c + 2065) = 0;
		*(sbyte*)((IntPtr)c + 2066) = 0;
		return c;
	}

	/// <summary>
	/// Array layout: element pointer at 0, size at 4, allocated size at 8. An index below 0 or at
	/// or above the size raises a structured exception with a fixed code; elements are 2 bytes, so
	/// index 3 lies 6 bytes in.
	/// </summary>
	internal unsafe static ushort* AtlSimpleArrayAt(ATL.CSimpleArray* c, int nIndex)
	{
		if (nIndex < 0 || nIndex >= *(int*)((IntPtr)c + 4))
		{
			RaiseException(3221225612U, 1U, 0U, null);
			// Null is returned only if RaiseException comes back.
			return null;
		}
		return *(ushort**)c + nIndex;
	}

	/// <summary>
	/// Frees the element block if there is one and resets size and allocated size to 0, the same
	/// empty state AtlSimpleArrayInit produces.
	/// </summary>
	internal unsafe static void AtlSimpleArrayRemoveAll(ATL.CSimpleArray* c)
	{
		uint num = (uint)(*(int*)c);
		if (num != 0U)
		{
			free((void*)num);
			*(int*)c = 0;
		}
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
	}

	internal unsafe static int AtlSimpleArrayGetSize(ATL.CSimpleArray* c)
	{
		return *(int*)((IntPtr)c + 4);
	}

	internal unsafe static ATL.CSimpleArray* AtlSimpleArrayInit(ATL.CSimpleArray* c)
	{
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// This overload and the ones after it differ only in the pointer type; the name argument is
	/// not read and c comes back unchanged.
	/// </summary>
	internal unsafe static ATL.gg* PerfCategoryInit(ATL.gg* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.gi* PerfCategoryInit(ATL.gi* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.gk* PerfCategoryInit(ATL.gk* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.gm* PerfCategoryInit(ATL.gm* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.go* PerfCategoryInit(ATL.go* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.gq* PerfCategoryInit(ATL.gq* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.gs* PerfCategoryInit(ATL.gs* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.gu* PerfCategoryInit(ATL.gu* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.gw* PerfCategoryInit(ATL.gw* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.gy* PerfCategoryInit(ATL.gy* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.ha* PerfCategoryInit(ATL.ha* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.hc* PerfCategoryInit(ATL.hc* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.he* PerfCategoryInit(ATL.he* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.hg* PerfCategoryInit(ATL.hg* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.hi* PerfCategoryInit(ATL.hi* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.hk* PerfCategoryInit(ATL.hk* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.hm* PerfCategoryInit(ATL.hm* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.ho* PerfCategoryInit(ATL.ho* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.hq* PerfCategoryInit(ATL.hq* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.ht* PerfCategoryInit(ATL.ht* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.hv* PerfCategoryInit(ATL.hv* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.hy* PerfCategoryInit(ATL.hy* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static ATL.ia* PerfCategoryInit(ATL.ia* c, char* pszCategoryName)
	{
		return c;
	}

	internal unsafe static void AtlSimpleArrayDestroy(ATL.CSimpleArray* c)
	{
		AtlSimpleArrayRemoveAll(c);
	}

	/// <summary>
	/// Turns a Win32 error code into an HRESULT: error 5 becomes 0x80070005, while 0 and any value
	/// with the top bit set pass through unchanged.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint result;
		if ((int)x <= 0)
		{
			result = x;
		}
		else
		{
			result = ((x & 65535U) | 2147942400U);
		}
		return (int)result;
	}

	/// <summary>
	/// Writes only when the value changes and then sets the byte at offset 24 to 1. Setting 7 twice
	/// writes and marks once, and the second call does nothing; this method does not reset that
	/// byte.
	/// </summary>
	internal unsafe static void CameraParameterSetValue(TMFCameraParameter* c, int new_value)
	{
		if (new_value != *(int*)c)
		{
			*(int*)c = new_value;
			*(sbyte*)((IntPtr)c + 24) = 1;
		}
	}

	/// <summary>
	/// Registers ExitHandlerB for module exit in the same way.
	/// </summary>
	internal unsafe static void RegisterExitHandlerB()
	{
		_atexit_m((delegate*<void>)(&ExitHandlerB));
	}

	/// <summary>
	/// Same destroy-then-free pattern as RecorderDeletingDestructor with a size of 60; bit 0 of
	/// flags decides whether the memory is released.
	/// </summary>
	internal unsafe static void* CameraDeletingDestructor(TMFCamera* c, uint flags)
	{
		CameraDestroy(c);
		if ((flags & 1U) != 0U)
		{
			delete(c, 60U);
		}
		return c;
	}

	/// <summary>
	/// Destroys the format and, when bit 0 of flags is set, releases it with a size of 1668.
	/// </summary>
	internal unsafe static void* CameraFormatDeletingDestructor(TMFCameraFormat* c, uint flags)
	{
		CameraFormatDestroy(c);
		if ((flags & 1U) != 0U)
		{
			delete(c, 1668U);
		}
		return c;
	}

	/// <summary>
	/// Destroys the preview and, when bit 0 of flags is set, releases it with a size of 1816.
	/// </summary>
	internal unsafe static void* PreviewDeletingDestructor(TMFCameraD3D9Preview* c, uint flags)
	{
		PreviewDestroy(c);
		if ((flags & 1U) != 0U)
		{
			delete(c, 1816U);
		}
		return c;
	}

	internal unsafe static TMFCamera* CameraPtrGetA(std.CameraPtr* c)
	{
		return *(TMFCamera**)c;
	}

	/// <summary>
	/// Owning pointer: a non-zero slot is destroyed and then freed, a zero slot is left alone. The
	/// slot is not cleared afterwards, so one holder must not be destroyed twice.
	/// </summary>
	internal unsafe static void CameraPtrDestroy(std.CameraPtr* c)
	{
		int num = *(int*)c;
		if (num != 0)
		{
			TMFCamera* ptr = (TMFCamera*)num;
			CameraDestroy(ptr);
			delete(ptr, 60U);
		}
	}

	internal unsafe static std.CameraPtr* CameraPtrInit(std.CameraPtr* c, TMFCamera* _Ptr)
	{
		*(TMFCamera**)c = _Ptr;
		return c;
	}

	internal unsafe static byte* ByteVectorData(std.ByteVector* c)
	{
		return *(byte**)c;
	}

	internal unsafe static void ByteVectorDestroy(std.ByteVector* c)
	{
		ByteVectorTidy(c);
	}

	/// <summary>
	/// Zeroes first, last and end, giving an empty vector with no block.
	/// </summary>
	internal unsafe static std.ByteVector* ByteVectorInit(std.ByteVector* c)
	{
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return c;
	}

	internal unsafe static TMFCamera* ForwardCameraA(TMFCamera* _Val)
	{
		return _Val;
	}

	internal unsafe static std.CameraDeleter* AsCameraDeleterA(std.CameraPtrPairA* c)
	{
		return (std.CameraDeleter*)c;
	}

	internal unsafe static TMFCamera* CameraPtrGetB(std.CameraPtr* c)
	{
		return *(TMFCamera**)c;
	}

	internal unsafe static TMFCamera* CameraPtrGetC(std.CameraPtr* c)
	{
		return *(TMFCamera**)c;
	}

	/// <summary>
	/// A null pointer is ignored; otherwise the camera is destroyed and then its memory released.
	/// </summary>
	internal unsafe static void CameraDelete(std.CameraDeleter* c, TMFCamera* _Ptr)
	{
		if (_Ptr != null)
		{
			CameraDestroy(_Ptr);
			delete(_Ptr, 60U);
		}
	}

	internal unsafe static byte** ByteVectorLastPtrA(std.ByteVectorPairA* c)
	{
		return (byte**)((IntPtr)c + 4);
	}

	internal unsafe static byte** ByteVectorFirstPtrA(std.ByteVectorPairA* c)
	{
		return (byte**)c;
	}

	internal unsafe static std.ByteAllocA* AsByteAllocE(std.ByteVectorPairA* c)
	{
		return (std.ByteAllocA*)c;
	}

	internal unsafe static std.ByteVectorPairA* ByteVectorValInitA(std.ByteVectorPairA* c)
	{
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Works like DisplayVectorTidy with one-byte elements: the count is end minus first, the full
	/// capacity, so a 5000-byte capacity goes through DeallocateChecked's header check.
	/// </summary>
	internal unsafe static void ByteVectorTidy(std.ByteVector* c)
	{
		uint num = (uint)(*(int*)c);
		if (num != 0U)
		{
			DeallocateChecked((void*)num, (uint)(*(int*)((IntPtr)c + 8)) - num, 1U);
			*(int*)c = 0;
			*(int*)((IntPtr)c + 4) = 0;
			*(int*)((IntPtr)c + 8) = 0;
		}
	}

	/// <summary>
	/// Moves the last pointer back by _Count bytes without releasing memory; _Count must not exceed
	/// the current size.
	/// </summary>
	internal unsafe static void ByteVectorShrink(std.ByteVector* c, uint _Count)
	{
		*(int*)((IntPtr)c + 4) = *(int*)((IntPtr)c + 4) - (int)_Count;
	}

	/// <summary>
	/// Size in bytes, last minus first.
	/// </summary>
	internal unsafe static uint ByteVectorSize(std.ByteVector* c)
	{
		return (uint)(*(int*)((IntPtr)c + 4) - *(int*)c);
	}

	internal unsafe static std.CameraDeleter* AsCameraDeleterB(std.CameraPtrPairB* c)
	{
		return (std.CameraDeleter*)c;
	}

	internal unsafe static TMFCamera** CameraPtrPtrA(std.CameraPtrPairA* c)
	{
		return (TMFCamera**)c;
	}

	internal unsafe static std.ByteAllocA* AsByteAllocF(std.ByteVectorPairB* c)
	{
		return (std.ByteAllocA*)c;
	}

	internal unsafe static void ByteDeallocateC(std.ByteAllocA* c, byte* _Ptr, uint _Count)
	{
		DeallocateChecked(_Ptr, _Count, 1U);
	}

	internal unsafe static byte** ByteVectorEndPtrA(std.ByteVectorPairA* c)
	{
		return (byte**)((IntPtr)c + 8);
	}

	internal unsafe static byte** ByteVectorLastPtrB(std.ByteVectorPairA* c)
	{
		return (byte**)((IntPtr)c + 4);
	}

	internal unsafe static byte** ByteVectorFirstPtrB(std.ByteVectorPairA* c)
	{
		return (byte**)c;
	}

	internal unsafe static std.ByteVectorVal* AsByteVectorValA(std.ByteVectorPairA* c)
	{
		return (std.ByteVectorVal*)c;
	}

	internal unsafe static void ByteVectorValDestroy(std.ByteVectorPairA* c)
	{
	}

	/// <summary>
	/// New capacity is the current one plus half of it, or _Count if that is larger. Example:
	/// capacity 10 grows to 15, but a request for 20 gives 20.
	/// </summary>
	internal unsafe static uint ByteVectorCalculateGrowth(std.ByteVector* c, uint _Count)
	{
		uint num = (uint)(*(int*)((IntPtr)c + 8) - *(int*)c);
		uint num2 = num >> 1;
		uint num3;
		// If adding half would overflow, the grown value counts as 0 and _Count wins: for capacity
		// 0xC0000000 the half is 0x60000000 and uint.MaxValue minus that is 0x9FFFFFFF, below the
		// capacity.
		if (uint.MaxValue - num2 < num)
		{
			num3 = 0U;
		}
		else
		{
			num3 = num2 + num;
		}
		uint num4 = num3;
		uint result;
		if (num4 >= _Count)
		{
			result = num4;
		}
		else
		{
			result = _Count;
		}
		return result;
	}

	internal unsafe static void ByteVectorDestroyRange(std.ByteVector* c, byte* _First, byte* _Last)
	{
	}

	internal unsafe static uint ByteVectorMaxSize(std.ByteVector* c)
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// Bytes between last and end; 0 means the block is full.
	/// </summary>
	internal unsafe static uint ByteVectorUnusedCapacity(std.ByteVector* c)
	{
		return (uint)(*(int*)((IntPtr)c + 8) - *(int*)((IntPtr)c + 4));
	}

	internal unsafe static TMFCamera** CameraPtrPtrB(std.CameraPtrPairB* c)
	{
		return (TMFCamera**)c;
	}

	internal unsafe static std.ByteVectorVal* AsByteVectorValB(std.ByteVectorPairB* c)
	{
		return (std.ByteVectorVal*)c;
	}

	internal unsafe static uint ByteAllocMaxSizeD(std.ByteAllocA* c, std._Nil p1)
	{
		return uint.MaxValue;
	}

	internal unsafe static byte* ByteAllocateC(std.ByteAllocA* c, uint _Count)
	{
		return (byte*)Allocate(_Count, 1U, true);
	}

	internal unsafe static byte** ByteVectorEndPtrB(std.ByteVectorPairA* c)
	{
		return (byte**)((IntPtr)c + 8);
	}

	internal unsafe static std.ByteVectorVal* AsByteVectorValC(std.ByteVectorPairA* c)
	{
		return (std.ByteVectorVal*)c;
	}

	internal unsafe static std.ByteAllocA* AsByteAllocG(std.ByteVectorPairA* c)
	{
		return (std.ByteAllocA*)c;
	}

	/// <summary>
	/// Capacity in bytes, end minus first, which is the count ByteVectorTidy releases.
	/// </summary>
	internal unsafe static uint ByteVectorCapacity(std.ByteVector* c)
	{
		return (uint)(*(int*)((IntPtr)c + 8) - *(int*)c);
	}

	internal unsafe static void ByteDeallocateD(std.ByteAllocB* c, byte* _Ptr, uint _Count)
	{
		DeallocateChecked(_Ptr, _Count, 1U);
	}

	internal unsafe static std.ByteVectorVal* AsByteVectorValD(std.ByteVectorPairB* c)
	{
		return (std.ByteVectorVal*)c;
	}

	internal unsafe static std.ByteAllocA* AsByteAllocH(std.ByteVectorPairB* c)
	{
		return (std.ByteAllocA*)c;
	}

	internal unsafe static uint ByteAllocMaxSizeE(std.ByteAllocB* _Al)
	{
		return uint.MaxValue;
	}

	internal unsafe static byte* ByteAllocateD(std.ByteAllocB* c, uint _Count)
	{
		return (byte*)Allocate(_Count, 1U, true);
	}

	internal unsafe static uint ByteAllocMaxSizeF(std.ByteAllocB* c)
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// The destination holds 256 wide characters including the terminator; wcscpy_s's result, 0 on
	/// success, is returned.
	/// </summary>
	internal unsafe static int CopyName256(NameBuffer256* _Destination, char* _Source)
	{
		return wcscpy_s((char*)_Destination, 256U, _Source);
	}

	/// <summary>
	/// Returns the pointer to the smaller value and _Left on a tie. Example: values 4 and 9 give
	/// _Left, 9 and 4 give _Right, 5 and 5 give _Left.
	/// </summary>
	internal unsafe static uint* MinOf(uint* _Left, uint* _Right)
	{
		uint* result;
		if ((uint)(*(int*)_Right) >= (uint)(*(int*)_Left))
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal unsafe static std.CameraPtrPairA* CameraPtrCompressedInitA(std.CameraPtrPairA* c, TMFCamera* _Ptr)
	{
		*(TMFCamera**)c = _Ptr;
		return c;
	}

	internal unsafe static byte* ForwardBytePtr(byte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TMFCamera* ForwardCameraB(TMFCamera* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ByteVectorPairB* ByteVectorPairInit(std.ByteVectorPairB* c, std._Zero_then_variadic_args_t p1)
	{
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Copies the bytes from _First up to _Last to _Ptr with one memmove and returns _Ptr plus the
	/// count, the position after the last copied byte.
	/// </summary>
	internal unsafe static byte* ByteVectorMoveRange(std.ByteVector* c, byte* _First, byte* _Last, byte* _Ptr)
	{
		uint num = (uint)(_Last - _First);
		memmove(_Ptr, _First, num);
		return _Ptr + num;
	}

	internal unsafe static void ByteDestroyRangeA(byte* _First, byte* _Last, std.ByteAllocA* _Al)
	{
	}

	internal unsafe static std.ByteVectorVal* ByteVectorValInitB(std.ByteVectorVal* c)
	{
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return c;
	}

	internal unsafe static std.ByteAllocA* ForwardByteAllocC(std.ByteAllocA* _Left)
	{
		return _Left;
	}

	internal unsafe static std.ByteAllocB* ForwardByteAllocD(std.ByteAllocB* _Right)
	{
		return _Right;
	}

	internal unsafe static std.CameraPtrPairB* CameraPtrCompressedInitB(std.CameraPtrPairB* c, std._Zero_then_variadic_args_t p1, TMFCamera** _Val)
	{
		*(int*)c = *(int*)_Val;
		return c;
	}

	/// <summary>
	/// One-byte elements are moved with a single memmove; the allocator argument is not used.
	/// </summary>
	internal unsafe static byte* UninitializedMove(byte* _First, byte* _Last, byte* _Dest, std.ByteAllocA* _Al)
	{
		uint num = (uint)(_Last - _First);
		memmove(_Dest, _First, num);
		return _Dest + num;
	}

	internal unsafe static void ByteDestroyRangeB(byte* _First, byte* _Last, std.ByteAllocA* _Al, std.TrivialTag tag)
	{
	}

	internal unsafe static TMFCamera** ForwardCameraPtr(TMFCamera** _Arg)
	{
		return _Arg;
	}

	internal unsafe static byte* ForwardByteSrc(byte* _Src)
	{
		return _Src;
	}

	internal unsafe static byte* UninitializedCopy(byte* _First, byte* _Last, byte* _Dest, std.ByteAllocA* _Al)
	{
		uint num = (uint)(_Last - _First);
		memmove(_Dest, _First, num);
		return _Dest + num;
	}

	internal unsafe static byte** AssignBytePtr(byte** _Dest, byte* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* TrivialTagInit(std._Really_trivial_ptr_iterator_tag* c, byte** first, byte** last)
	{
		return c;
	}

	/// <summary>
	/// The two tag arguments are not read; the copy is one memmove and the end of the destination
	/// range is returned.
	/// </summary>
	internal unsafe static byte* UninitializedCopyTagged(byte* _First, byte* _Last, byte* _Dest, std.ByteAllocA* _Al, std._Really_trivial_ptr_iterator_tag iteratorTag, std.TrivialTag tag)
	{
		uint num = (uint)(_Last - _First);
		memmove(_Dest, _First, num);
		return _Dest + num;
	}

	internal unsafe static byte* CopyMemmove(byte* _First, byte* _Last, byte* _Dest)
	{
		uint num = (uint)(_Last - _First);
		memmove(_Dest, _First, num);
		return _Dest + num;
	}

	/// <summary>
	/// Hands the exception_ptr to the C runtime to release.
	/// </summary>
	internal unsafe static void ExceptionPtrDestroy(std.exception_ptr* c)
	{
		__ExceptionPtrDestroy(c);
	}

	/// <summary>
	/// Copies through the C runtime, which takes care of the shared exception's lifetime, and
	/// returns _This.
	/// </summary>
	[SpecialName]
	internal unsafe static std.exception_ptr* ExceptionPtrAssign(std.exception_ptr* _This, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(_This, _Rhs);
		return _This;
	}

	/// <summary>
	/// Clears c's first field instead of copying anything from other.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Container_base12* ContainerBaseAssign(std._Container_base12* c, std._Container_base12* other)
	{
		*(int*)c = 0;
		return c;
	}

	/// <summary>
	/// Copies the first field of _Parent into the iterator; a null parent leaves the iterator
	/// unchanged.
	/// </summary>
	internal unsafe static void IteratorAdopt(std._Iterator_base12* c, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)c = *(int*)_Parent;
		}
	}

	[SpecialName]
	internal unsafe static std.nk* AssignObjectA(std.nk* c, std.nk* other)
	{
		return c;
	}

	[SpecialName]
	internal unsafe static std.nt* AssignObjectB(std.nt* c, std.nt* other)
	{
		return c;
	}

	/// <summary>
	/// Returns _Val; c and the tag are not read.
	/// </summary>
	internal unsafe static std.CharAllocB* SelectAllocator(std.CharAllocB* c, std.CharAllocB* _Val, std._Nil p2)
	{
		return _Val;
	}

	internal unsafe static std.CharAllocA* ByteAllocFromA(std.CharAllocA* c, std.CharAllocA* _Al)
	{
		return c;
	}

	/// <summary>
	/// Returns the smaller of _Size and the characters left after _Off. Example: length 10, _Off 4
	/// and _Size 100 give 6. _Off must not exceed the length, or the subtraction wraps to a large
	/// value.
	/// </summary>
	internal unsafe static uint StringClampSize(std.CharString* c, uint _Off, uint _Size)
	{
		uint num = (uint)(*(int*)((IntPtr)c + 16)) - _Off;
		uint result;
		if (_Size > num)
		{
			result = num;
		}
		else
		{
			result = _Size;
		}
		return result;
	}

	internal unsafe static std.CharAllocB* ByteAllocFromB(std.CharAllocB* c, std.CharAllocA* _Right)
	{
		return c;
	}

	internal unsafe static std.CharAllocA* ForwardByteAllocE(std.CharAllocA* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Used when cleanup after a load failure fails too; both exceptions travel in the one thrown
	/// object.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds handler to the list that ModuleUninitializer runs; RegisterUnloadEvents passes
	/// DomainUnload here.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Rebuilds the GUID from its native layout: a 4-byte value, two 2-byte values, then 8 single
	/// bytes, read in machine byte order.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid ToManagedGuid(_GUID* guid)
	{
		Guid result = new Guid((uint)(*(int*)guid), *(ushort*)((IntPtr)guid + 4), *(ushort*)((IntPtr)guid + 6), *(byte*)((IntPtr)guid + 8), *(byte*)((IntPtr)guid + 9), *(byte*)((IntPtr)guid + 10), *(byte*)((IntPtr)guid + 11), *(byte*)((IntPtr)guid + 12), *(byte*)((IntPtr)guid + 13), *(byte*)((IntPtr)guid + 14), *(byte*)((IntPtr)guid + 15));
		return result;
	}

	/// <summary>
	/// True only when __scrt_native_dllmain_reason is above 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		int result;
		if (__scrt_native_dllmain_reason > 1U)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Returns 0 in every case; the cookie is not read.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when a startup step is still pending: the default domain without per-process setup, or
	/// a module with native code whose native startup has not run and is still in the
	/// not-initialized state.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CheckStartupState()
	{
		int result;
		if ((IsDefaultDomain() && !initializedPerProcess) || (HasNative() && !initializedNative && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_not_initialized))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetInitFlag()
	{
		return initFlag;
	}

	/// <summary>
	/// This and the following reset methods each return one static to 0 or false, without taking
	/// the lock.
	/// </summary>
	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetDefaultDomainFlag()
	{
		defaultDomainFlag = false;
	}

	internal static void ResetInitProgress4()
	{
		initProgress4 = (CrtImplementationDetails.Progress)0;
	}

	internal static void ResetInitProgress3()
	{
		initProgress3 = (CrtImplementationDetails.Progress)0;
	}

	internal static void ResetInitProgress1()
	{
		initProgress1 = (CrtImplementationDetails.Progress)0;
	}

	internal static void ResetInitProgress2()
	{
		initProgress2 = (CrtImplementationDetails.Progress)0;
	}

	/// <summary>
	/// The handle string is set before InitializePerProcess runs, so a failure there reports the
	/// default-appdomain stage.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		SetHandleString((StringHandle*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializePerProcess();
	}

	/// <summary>
	/// Sets the failure message before registering, so an exception while adding DomainUnload is
	/// reported under the unload-registration stage.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		SetHandleString((StringHandle*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	[SecurityCritical]
	internal static void AppDomainExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the per-process exit callbacks and clears initializedPerProcess and initializedNative.
	/// Native teardown through _cexit happens only if initializedNativeRuntime was set, and the
	/// startup state is then reset so a later start begins again.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int ExitCallback(void* cookie)
	{
		_exit_callback();
		initializedPerProcess = false;
		if (initializedNativeRuntime)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_not_initialized;
			initializedNativeRuntime = false;
		}
		initializedNative = false;
		return 0;
	}

	/// <summary>
	/// Runs the unload work for a domain at most once: initialized has to be set and this call has
	/// to be the one that flips uninitialized from 0 to 1. The domain's exit callbacks run before
	/// UninitializeDefaultDomain, which only the last domain calls.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static void DomainUnload(object sender, EventArgs e)
	{
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			// initializedDomainCount counts initialized domains. Only the caller that brings it to 0
			// runs UninitializeDefaultDomain.
			bool lastDomain = Interlocked.Decrement(ref initializedDomainCount) == 0;
			AppDomainExitCallback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the count taken in LanguageSupportInitialize and runs the same exit steps as
	/// DomainUnload. An exception during this cleanup is thrown as a nested module-load exception
	/// carrying both the original and the new exception, so neither is lost.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void CleanupAfterFailure(CrtImplementationDetails.LanguageSupport* languageSupport, Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref initializedDomainCount) == 0;
			AppDomainExitCallback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			// Throws that are not Exception objects land here and are reported with null as the
			// nested exception.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Allocates the GCHandle slot holding the current failure message; it has to run before
	/// SetHandleString or GetHandleString touch the slot.
	/// </summary>
	[SecurityCritical]
	internal unsafe static CrtImplementationDetails.LanguageSupport* LanguageSupportInit(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		AllocHandle((StringHandle*)languageSupport);
		return languageSupport;
	}

	/// <summary>
	/// Frees that handle and zeroes the slot; the message is unavailable afterwards.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		FreeHandle((StringHandle*)languageSupport);
	}

	/// <summary>
	/// Takes a domain count, then runs InitializeAppDomain. Any failure, managed or not, is
	/// rethrown as a module-load exception whose message is whatever the handle holds at that
	/// moment.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LanguageSupportInitialize(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleString((StringHandle*)languageSupport, "The C++ module failed to load.\n");
			// The increment and the flag sit in a finally block of an empty try, so a thread abort
			// cannot land between them and leave the count taken but unrecorded.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref initializedDomainCount);
				flag = true;
			}
			InitializeAppDomain(languageSupport);
		}
		catch (Exception innerException)
		{
			// Cleanup runs only if the count was taken. Otherwise initializedDomainCount would drop
			// below its real value.
			if (flag)
			{
				CleanupAfterFailure(languageSupport, innerException);
			}
			ThrowModuleLoadException(GetHandleString((StringHandle*)languageSupport), innerException);
		}
		catch
		{
			if (flag)
			{
				CleanupAfterFailure(languageSupport, null);
			}
			ThrowModuleLoadException(GetHandleString((StringHandle*)languageSupport), (Exception)null);
		}
	}

	/// <summary>
	/// The StringHandle slot holds a GCHandle stored as a 32-bit int. The handle must already exist
	/// through AllocHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleString(StringHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)value;
		return (string)gcHandle.Target;
	}

	/// <summary>
	/// Changes the target of the existing handle; the handle value in the slot stays the same and
	/// the same pointer is returned.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static StringHandle* SetHandleString(StringHandle* handle, string t)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)value;
		gcHandle.Target = t;
		return handle;
	}

	/// <summary>
	/// Zeroing the slot after Free keeps the stale handle value from being turned into a GCHandle
	/// again.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(StringHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)value;
		gcHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores its value as a 32-bit int in the
	/// slot; SetHandleString later fills in the text.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static StringHandle* AllocHandle(StringHandle* handle)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)handle = (int)intPtr;
		return handle;
	}

	/// <summary>
	/// Converts the count to uint and calls the uint overload of the same name.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (uint)count, destructor);
	}

	/// <summary>
	/// Returns the GCHandle rebuilt from lockHandle, boxed as a ValueType, or null when no lock has
	/// been stored.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			IntPtr value = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	/// <summary>
	/// The old handle pointer is dropped before StoreLockObject stores the new object. It is not
	/// freed here.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetLockObject(object value)
	{
		lockHandle = null;
		StoreLockObject(value);
	}

	/// <summary>
	/// True exactly when GetLockObject returns a non-null object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LockExists()
	{
		bool result;
		if (GetLockObject() == null)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// The first reference creates the lock object and restarts the count from 0; later calls only
	/// add one. Example: two calls leave lockCount at 2 with a single lock object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void LockAddRef()
	{
		if (!LockExists())
		{
			SetLockObject(new object());
			lockCount = 0;
		}
		lockCount = lockCount + 1;
	}

	/// <summary>
	/// When the count reaches 0, FreeLockObject is called. The count is not guarded by the lock
	/// itself.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void LockRelease()
	{
		lockCount = lockCount - 1;
		if (lockCount == 0)
		{
			FreeLockObject();
		}
	}

	/// <summary>
	/// Expects a lock to exist: GetLockObject's result goes straight to Monitor.Enter, which throws
	/// ArgumentNullException for null.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void LockEnter()
	{
		Monitor.Enter(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void LockExit()
	{
		Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Returns true only after entering the lock; with no lock it returns false at once without
	/// blocking.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryLockEnter()
	{
		bool result = false;
		if (LockExists())
		{
			LockEnter();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Exits only when a lock exists and reports whether it did.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryLockExit()
	{
		bool result = false;
		if (LockExists())
		{
			LockExit();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference and reports whether a lock now exists; the exit-list setup methods use that
	/// answer to decide whether to build their list.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool LockInitialize()
	{
		LockAddRef();
		return LockExists();
	}

	/// <summary>
	/// Drops the reference taken by LockInitialize.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void LockTerminate()
	{
		LockRelease();
	}

	/// <summary>
	/// Appends func to an exit list kept as encoded begin and end pointers plus a capacity in
	/// 4-byte entries, all passed by address so the routine serves more than one list. Returns 0
	/// when func was stored, and -1 when func is null, no lock exists, or memory ran out. The list
	/// is read and updated under the module lock.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		bool lhs = true;
		delegate*<void> registered = null;
		if (func == null)
		{
			return -1;
		}
		if (TryLockEnter() == lhs)
		{
			try
			{
				try
				{
					// Both ends are decoded before any arithmetic; the stored values are not
					// usable addresses.
					delegate*<void>* ptr = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					delegate*<void>* ptr2 = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					// num is the used space in bytes, so num shifted right by 2 is the number of
					// entries.
					int num = (int)((byte*)ptr2 - (byte*)ptr);
					// The list is full when the entry count reaches the capacity: with capacity 32
					// and 32 entries, 31 is below 32 and the block grows.
					if (*__pexit_list_size - 1U < (uint)num >> 2)
					{
						try
						{
							// Growth adds the smaller of the current byte size and 2048 bytes: 32
							// entries of 128 bytes become 64 entries of 256 bytes, and from 512
							// entries on each step adds 512 entries.
							uint num2 = *__pexit_list_size * 4U;
							uint num3;
							if (num2 < 2048U)
							{
								num3 = num2;
							}
							else
							{
								num3 = 2048U;
							}
							IntPtr intPtr = new IntPtr((int)(num2 + num3));
							IntPtr intPtr2 = new IntPtr((void*)ptr);
							IntPtr intPtr3 = Marshal.ReAllocHGlobal(intPtr2, intPtr);
							// ReAllocHGlobal may move the block, so the end pointer is rebuilt
							// from the byte offset num rather than kept.
							ptr2 = (delegate*<void>*)((byte*)intPtr3.ToPointer() + num);
							ptr = (delegate*<void>*)intPtr3.ToPointer();
							// The stored capacity grows by the same number of entries the block
							// grew by, min(size, 512), keeping count and block size in step.
							uint num4 = *__pexit_list_size;
							uint num5;
							if (512U < num4)
							{
								num5 = 512U;
							}
							else
							{
								num5 = num4;
							}
							*__pexit_list_size = num4 + num5;
						}
						catch (OutOfMemoryException)
						{
							// If the large step fails, a second attempt grows by only four
							// entries, 16 bytes; if that fails as well, the outer catch leaves the
							// list unchanged and the result is -1.
							IntPtr intPtr5 = new IntPtr((int)(*__pexit_list_size * 4U + 16U));
							IntPtr intPtr6 = new IntPtr((void*)ptr);
							IntPtr intPtr7 = Marshal.ReAllocHGlobal(intPtr6, intPtr5);
							ptr2 = (delegate*<void>*)((byte*)intPtr7.ToPointer() + ((byte*)ptr2 - (byte*)ptr));
							ptr = (delegate*<void>*)intPtr7.ToPointer();
							*__pexit_list_size = *__pexit_list_size + 4U;
						}
					}
					*ptr2 = func;
					// func goes into the first free slot, then end moves forward by one 4-byte
					// entry before both ends are encoded and stored back.
					ptr2 = (delegate*<void>*)((byte*)ptr2 + 4);
					registered = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(ptr);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(ptr2);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				// The lock is released whether or not storing succeeded.
				TryLockExit();
			}
			// registered stays null when an OutOfMemoryException was swallowed, so the method
			// falls through to -1.
			if (registered != null)
			{
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Sets up the module exit list with 32 empty entries and returns 1 when a lock exists after
	/// LockInitialize; otherwise it returns 0 and leaves the list pointers untouched.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool lhs = true;
		int result = 0;
		if (LockInitialize() == lhs)
		{
			// This size must match the 32 stored in __exit_list_size. _atexit_helper uses that count
			// to decide when to grow.
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			// Begin and end start equal, the encoded form of an empty list.
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32U;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the per-domain list in the fields declared above, but it returns 1 even when
	/// no lock could be initialized.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool lhs = true;
		if (LockInitialize() == lhs)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32U;
		}
		return 1;
	}

	/// <summary>
	/// Converts the count to uint and calls the uint overload of the same name.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void __ehvec_ctor(void* ptr, uint size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
	{
		__ehvec_ctor(ptr, size, (uint)count, constructor, destructor);
	}

	/// <summary>
	/// The module that contains CrtImplementationDetails.ThisModule is this module, so its handle
	/// resolves this module's tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the value as a metadata method token of this module, cut to int, and resolves it
	/// through the module handle to a callable function pointer; resolution throws if the token
	/// does not name a method in this module.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
