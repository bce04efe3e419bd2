/*
 * Carries chroma-keying settings for a D3D9 preview: sensitivity, smoothing, a byte opacity and a
 * packed custom color. Copies are made field by field through the copy constructor, Clone or
 * CreateNew, and disposal does nothing because Destroy and Release are empty.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GarnoRa
{
    public class TMFCameraD3D9PreviewChromaKeyingParamsCore : ICloneable, IDisposable
    {
        /// <summary>
        /// Both constructors assign all four fields, so these initializer values are always
        /// overwritten.
        /// </summary>
        public Single fSensitivity = 0.495122f;
        public Single fSmoothing = 0.529268f;
        public Byte ui8Opacity = 255;
        public UInt32 ui32CustomColor = 0;

        /// <summary>
        /// Copies all four fields; a null argument throws NullReferenceException.
        /// </summary>
        public TMFCameraD3D9PreviewChromaKeyingParamsCore(TMFCameraD3D9PreviewChromaKeyingParamsCore pMFCameraD3D9PreviewChromaKeyingParamsCore)
        {
            this.fSensitivity = pMFCameraD3D9PreviewChromaKeyingParamsCore.fSensitivity;
            this.fSmoothing = pMFCameraD3D9PreviewChromaKeyingParamsCore.fSmoothing;
            this.ui8Opacity = pMFCameraD3D9PreviewChromaKeyingParamsCore.ui8Opacity;
            this.ui32CustomColor = pMFCameraD3D9PreviewChromaKeyingParamsCore.ui32CustomColor;
        }

        public TMFCameraD3D9PreviewChromaKeyingParamsCore(Single fSensitivity, Single fSmoothing, Byte ui8Opacity, UInt32 ui32CustomColor)
        {
            this.fSensitivity = fSensitivity;
            this.fSmoothing = fSmoothing;
            this.ui8Opacity = ui8Opacity;
            this.ui32CustomColor = ui32CustomColor;
        }

        private void Destroy()
        {
        }

        private void Release()
        {
        }

        public virtual object Clone()
        {
            return new TMFCameraD3D9PreviewChromaKeyingParamsCore(this);
        }

        /// <summary>
        /// Same copy as Clone, but typed, so callers need no cast from object.
        /// </summary>
        public TMFCameraD3D9PreviewChromaKeyingParamsCore CreateNew()
        {
            return new TMFCameraD3D9PreviewChromaKeyingParamsCore(this);
        }

        /// <summary>
        /// Both branches call empty methods, so neither path releases anything.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean bFromDestructor)
        {
            if (bFromDestructor)
            {
                this.Destroy();
            }
            else
            {
                this.Release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
