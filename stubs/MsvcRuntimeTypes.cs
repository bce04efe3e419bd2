// Stand-in for the MSVC C++ runtime, STL, ATL and C++/CLI start-up types that Module1 names: opaque
// native layouts, with a Size where the code shows one, and the small managed classes of the start-up
// code (which nothing in this port starts). The STL template instances are named by what they hold,
// as their helpers in Module1 are (WString, DisplayVector, CameraPtr, ByteAllocA, ...).

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct WString
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct WStringPairB
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct WStringPairA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CharString
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CharStringPairB
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CharStringPairA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct WStringVal
	{
		[StructLayout(LayoutKind.Sequential, Size = 16)]
		[UnsafeValueType]
		[NativeCppClass]
		internal struct _Bxty
		{
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CharStringVal
	{
		[StructLayout(LayoutKind.Sequential, Size = 16)]
		[UnsafeValueType]
		[NativeCppClass]
		internal struct _Bxty
		{
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct DisplayVector
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct DisplayVectorPairA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct DisplayVectorPairB
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct DisplayVectorVal
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ByteVector
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ByteVectorPairA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ByteVectorPairB
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ByteVectorVal
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CameraPtr
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CameraPtrPairA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CameraPtrPairB
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct WCharAllocA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct WCharAllocB
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct TrivialTag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct DisplayAllocA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct DisplayAllocB
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CharAllocA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CharAllocB
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ValueConstructTag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CameraDeleter
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ByteAllocA
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ByteAllocB
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct nk
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct nt
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct _Nil
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct _Zero_then_variadic_args_t
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct _Container_base0
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct _Really_trivial_ptr_iterator_tag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct _Container_base12
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct _Iterator_base12
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct exception_ptr
	{
	}
}

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CRegKey
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CHandle
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CComBSTR
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CComVariant
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CAtlException
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CComCriticalSection
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 44)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct _ATL_WIN_MODULE70
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CSimpleArray
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CAtlBaseModule
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CAtlComModule
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CAtlTransactionManager
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct CAtlReleaseManagedClassFactories
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct gg
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct gi
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct gk
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct gm
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct go
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct gq
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct gs
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct gu
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct gw
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct gy
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ha
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct hc
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct he
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct hg
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct hi
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct hk
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct hm
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ho
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct hq
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ht
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct hv
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct hy
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct ia
	{
	}
}

namespace CrtImplementationDetails
{
	internal enum Progress
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct LanguageSupport
	{
	}

	/// <summary>
	/// Names this module, so that its handle can be found.
	/// </summary>
	internal class ThisModule
	{
	}

	internal class ModuleLoadException : Exception
	{
		internal ModuleLoadException(string message) : base(message)
		{
		}

		internal ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			Data["NestedException"] = nestedException;
		}
	}

	/// <summary>
	/// Calls each added handler when the app domain unloads or the process exits.
	/// </summary>
	internal class ModuleUninitializer
	{
		internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		/// <summary>
		/// Each handler is added straight to both events, so the handlers run in the order they
		/// were added. The CRT's own class pushes them on a stack and runs them last added first.
		/// </summary>
		internal void AddHandler(EventHandler handler)
		{
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}
	}
}

namespace msclr.interop.details
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct char_buffer
	{
	}
}

[StructLayout(LayoutKind.Sequential, Size = 512)]
[UnsafeValueType]
[NativeCppClass]
internal struct NameBuffer256
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[UnsafeValueType]
[NativeCppClass]
internal struct StringHandle
{
}
