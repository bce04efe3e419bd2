/*
 * Wraps a native 88-byte display record and reads its name, position, size and primary flag
 * straight from unmanaged memory at fixed offsets. The object owns the pointer: Dispose frees it
 * and clears it, so later Dispose calls do nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GarnoRa
{
    public unsafe class TFBXDisplayDescriptionCore : IDisposable
    {
        TFBXDisplayDescription* pFBXDisplayDescription;

        /// <summary>
        /// Takes ownership of a native description allocated with Module1.@new(88).
        /// </summary>
        internal TFBXDisplayDescriptionCore(TFBXDisplayDescription* pDisplayDescription)
        {
            pFBXDisplayDescription = pDisplayDescription;
        }

        private void FBXDisplayDescription_delete_managed()
        {
            FBXDisplayDescription_delete_unmanaged();
        }
        unsafe private void FBXDisplayDescription_delete_unmanaged()
        {
            if (pFBXDisplayDescription != null)
            {
                TFBXDisplayDescription.m_delete(pFBXDisplayDescription, 88);
                // Clearing the pointer turns a repeated delete into a no-op instead of freeing the
                // block twice.
                pFBXDisplayDescription = null;
            }
        }

        /// <summary>
        /// Reads a null-terminated UTF-16 string starting at byte 4. The name area ends at byte 68,
        /// where X begins.
        /// </summary>
        public string Name { get { return new string((char*)((byte*)pFBXDisplayDescription + 4)); } }
        /// <summary>
        /// Int index 17 is byte 68. Y, Width and Height follow at int indexes 18, 19 and 20, which
        /// are bytes 72, 76 and 80.
        /// </summary>
        public int X { get { return *((int*)(pFBXDisplayDescription) + 17); } }
        public int Y { get { return *((int*)(pFBXDisplayDescription) + 18); } }
        public int Width { get { return *((int*)(pFBXDisplayDescription) + 19); } }
        public int Height { get { return *((int*)(pFBXDisplayDescription) + 20); } }
        /// <summary>
        /// Byte 84 is the last field before the 88-byte end, and any nonzero value there counts as
        /// primary.
        /// </summary>
        public bool Primary { [return: MarshalAs(UnmanagedType.U1)] get { return *((byte*)pFBXDisplayDescription + 84) != 0; } }

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bFromDestructor)
        {
            if (bFromDestructor)
            {
                this.FBXDisplayDescription_delete_managed();
            }
            else
            {
                FBXDisplayDescription_delete_unmanaged();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
