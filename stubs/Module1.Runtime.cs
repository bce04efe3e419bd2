// Stand-in for the MSVC C++ runtime members of Module1 that its C++/CLI module start-up and exit
// code calls. Nothing in this port starts that code; it only has to compile. The native members
// are imports, like their neighbours in Module1.cs.
using System;
using System.Runtime.InteropServices;
using System.Security;

internal enum __scrt_native_startup_state
{
	__scrt_native_startup_not_initialized
}

internal partial class Module1
{
	/// <summary>
	/// The reason of the last native DLL main call.
	/// </summary>
	internal static uint __scrt_native_dllmain_reason;

	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	/// <summary>
	/// The default app domain was initialized.
	/// </summary>
	internal static bool initializedPerProcess;

	/// <summary>
	/// The native start-up ran through this module.
	/// </summary>
	internal static bool initializedNative;

	/// <summary>
	/// The native C runtime was initialized, so _cexit runs at exit.
	/// </summary>
	internal static bool initializedNativeRuntime;

	/// <summary>
	/// The module's init flag.
	/// </summary>
	internal static bool initFlag;

	/// <summary>
	/// Count of the app domains that initialized this module.
	/// </summary>
	internal static int initializedDomainCount;

	/// <summary>
	/// The per-process exit list: begin and end (both encoded with EncodePointer) and its capacity
	/// in entries.
	/// </summary>
	internal unsafe static delegate*<void>* __onexitbegin_m;
	internal unsafe static delegate*<void>* __onexitend_m;
	internal static uint __exit_list_size;

	[DllImport("GarnoRaEngine", CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int BitmapCreate(TVLBitmap* p0, int p1, int p2, int p3, int p4, int p5);

	[DllImport("GarnoRaEngine", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DisplayValueConstruct(TFBXDisplayDescription* p0, uint p1, std.DisplayAllocA* p2, std.ValueConstructTag p3);

	[DllImport("GarnoRaEngine", CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringTidy(std.CharString* p0, [MarshalAs(UnmanagedType.U1)] bool p1, uint p2);

	[DllImport("GarnoRaEngine", CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringResizeFill(std.CharString* p0, uint p1, sbyte p2);

	/// <summary>
	/// Raises the HRESULT as an ATL exception.
	/// </summary>
	[DllImport("GarnoRaEngine", CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AtlThrow(int hr);

	[DllImport("msvcrt", CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ehvec_dtor(void* ptr, uint size, uint count, delegate*<void*, void> destructor);

	[DllImport("msvcrt", CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ehvec_ctor(void* ptr, uint size, uint count, delegate*<void*, void> constructor, delegate*<void*, void> destructor);

	/// <summary>
	/// Adds func to the per-process exit list; 0 when added, -1 otherwise.
	/// </summary>
	internal unsafe static int _atexit_m(delegate*<void> func)
	{
		fixed (uint* size = &__exit_list_size)
		fixed (delegate*<void>** end = &__onexitend_m)
		fixed (delegate*<void>** begin = &__onexitbegin_m)
		{
			return _atexit_helper(func, size, end, begin);
		}
	}

	/// <summary>
	/// Exit handlers of the module's static native objects, which this port does not have.
	/// </summary>
	internal static void ExitHandlerA()
	{
	}

	internal static void ExitHandlerB()
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDefaultDomain()
	{
		return AppDomain.CurrentDomain.IsDefaultAppDomain();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasNative()
	{
		return __scrt_is_safe_for_managed_code();
	}

	/// <summary>
	/// Initializes the default app domain: the per-process exit list.
	/// </summary>
	internal static void InitializePerProcess()
	{
		_initatexit_m();
		initializedPerProcess = true;
	}

	internal unsafe static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
	}

	internal unsafe static void _exit_callback()
	{
		RunExitList(ref __onexitbegin_m, ref __onexitend_m);
	}

	/// <summary>
	/// Runs when the last app domain unloads.
	/// </summary>
	internal static void UninitializeDefaultDomain()
	{
		_exit_callback();
		LockTerminate();
	}

	/// <summary>
	/// Initializes this app domain: the default-domain part once, the app-domain exit list and the
	/// unload events.
	/// </summary>
	internal unsafe static void InitializeAppDomain(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		if (IsDefaultDomain())
		{
			InitializeDefaultAppDomain(languageSupport);
		}
		_initatexit_app_domain();
		RegisterUnloadEvents(languageSupport);
		initialized = 1;
	}

	/// <summary>
	/// Stores the lock object behind a new GCHandle.
	/// </summary>
	internal unsafe static void StoreLockObject(object value)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	/// <summary>
	/// The lock object, or null when there is none.
	/// </summary>
	internal unsafe static object GetLockObject()
	{
		if (lockHandle == null)
		{
			return null;
		}
		return GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
	}

	/// <summary>
	/// Frees the lock object's handle.
	/// </summary>
	internal unsafe static void FreeLockObject()
	{
		if (lockHandle != null)
		{
			GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
			lockHandle = null;
		}
	}

	/// <summary>
	/// Calls the 4-byte entries of an exit list from the last to the first, then frees the list.
	/// </summary>
	private unsafe static void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end)
	{
		if (begin == null)
		{
			return;
		}
		byte* first = (byte*)DecodePointer(begin);
		for (byte* entry = (byte*)DecodePointer(end) - 4; entry >= first; entry -= 4)
		{
			(*(delegate*<void>*)entry)();
		}
		Marshal.FreeHGlobal(new IntPtr(first));
		begin = null;
		end = null;
	}
}
