using System.Runtime.InteropServices;

namespace GarnoRa
{
    /// <summary>
    /// Turns managed objects into pointers that native code hands back, and back again.
    /// </summary>
    internal static class BBCoreUtils
    {
        /// <summary>
        /// A pointer that stands for obj until its GCHandle is freed.
        /// </summary>
        internal static unsafe void* ObjectToPointer(object obj)
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(obj)).ToPointer();
        }

        internal static unsafe object PointerToObject(void* pointer)
        {
            return GCHandle.FromIntPtr(new System.IntPtr(pointer)).Target;
        }
    }
}
