/*
 * Wraps a native camera object and a native FPS calculator, both built in raw memory by the
 * constructor through Module1, and exposes them as source, format, parameter and capture-state
 * queries. When camera creation fails or the camera system is not usable, wc stays null, and the
 * methods that check it return empty arrays or false. SelectSource stores a current source name,
 * and each overload without a source argument forwards it to the overload that takes one.
 * CurrentFormat is a single index shared by all sources. Disposal hands teardown to ReleaseNative.
 */
using BBLogLibraryCore;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Collections.Generic;

namespace GarnoRa
{
    /// <summary>
    /// Holds one TMFCameraParamCore per camera property; every field starts null and is filled or
    /// read through GetParameters and SetParameters.
    /// </summary>
    public class TMFCameraParamsCore
    {
        public TMFCameraParamCore Brightness;
        public TMFCameraParamCore Contrast;
        public TMFCameraParamCore Hue;
        public TMFCameraParamCore Saturation;
        public TMFCameraParamCore Sharpness;
        public TMFCameraParamCore Gamma;
        public TMFCameraParamCore ColorEnable;
        public TMFCameraParamCore WhiteBalance;
        public TMFCameraParamCore BacklightCompensation;
        public TMFCameraParamCore Gain;
        public TMFCameraParamCore Pan;
        public TMFCameraParamCore Tilt;
        public TMFCameraParamCore Roll;
        public TMFCameraParamCore Zoom;
        public TMFCameraParamCore Exposure;
        public TMFCameraParamCore Iris;
        public TMFCameraParamCore Focus;
    }

    public partial class TMFCameraCore : IDisposable
    {
        private Boolean bRotate180;
        /// <summary>
        /// The constructor never assigns this field, so Opacity reads 0.0 until SetOpacity is
        /// called.
        /// </summary>
        private Double dOpacity;

        /// <summary>
        /// Null when allocation or construction failed, or when CameraSystemUsable returned false;
        /// the native calls in EnumerateSources, FormatExists, SetFormat(String,
        /// TMFCameraFormatCore) and IsCaptureActive are guarded by a null check on it.
        /// </summary>
        private unsafe TMFCamera* wc;
        /// <summary>
        /// A plain index into a format list, not tied to any one source: GetFormat(source) applies
        /// it to whichever source it is given.
        /// </summary>
        private Int32 CurrentFormat;
        private Int32 FormatWidth;
        private Int32 FormatHeight;
        private String CurrentSource;

        // FPS
        private unsafe TFPSCalculator* pFPSCalculator;
        private UInt32 dwStartFPSCalculator;

        private WriteableBitmap previewBmp;
        private unsafe Byte* previewData;
        private GCHandle thisAsHandle;
        private GCHandle callbackAsHandle;

        private List<TMFCameraFormatCore> formatsCache = null;
        private String formatsCacheSource = null;

        /// <summary>
        /// Static entry point for the native image-ready callback: user_data must be the IntPtr
        /// form of a GCHandle whose Target is a TMFCameraCore, because the cast would throw
        /// otherwise. The call is then forwarded to that instance's MFCameraImageReady.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private static unsafe Boolean MFCameraImageReadyStatic(UInt32 width, UInt32 height, [MarshalAs(UnmanagedType.U1)] Boolean btop_down, Byte* buffer, void* user_data)
        {
            IntPtr ptr = new IntPtr(user_data);
            GCHandle gch = GCHandle.FromIntPtr(ptr);
            return ((TMFCameraCore)gch.Target).MFCameraImageReady(width, height, btop_down, buffer);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected Boolean GetRotate180()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return this.bRotate180;
        }

        protected void SetRotate180([MarshalAs(UnmanagedType.U1)] Boolean val)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            this.bRotate180 = val;

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        protected Double GetOpacity()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return this.dOpacity;
        }

        protected void SetOpacity(Double val)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            // Out-of-range values reset to fully opaque rather than clamping to the nearer end, so
            // 1.5 stores 1.0 and -0.2 also stores 1.0.
            if (val < 0.0 || val > 1.0)
                val = 1.0;

            this.dOpacity = val;

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        public unsafe TMFCameraCore()
        {
            this.bRotate180 = false;

            this.wc = null;
            this.CurrentFormat = 0;

            // FPS
            this.pFPSCalculator = null;
            this.dwStartFPSCalculator = 0;

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            this.previewData = null;
            this.formatsCache = null;
            this.formatsCacheSource = null;

            // Camera
            TMFCamera* pCameraMemory = (TMFCamera*)Module1.@new(60u);
            TMFCamera* pCamera;
            Boolean bCameraConstructed = false;
            try
            {
                pCamera = (pCameraMemory != null) ? Module1.CameraCreate(pCameraMemory) : null;
                // The flag is set only after CameraCreate returns, so if CameraCreate throws, the
                // finally block frees the raw block, which was never constructed.
                bCameraConstructed = true;
            }
            finally
            {
                if (!bCameraConstructed)
                    Module1.delete(pCameraMemory, 60u);
            }
            this.wc = pCamera;

            // An unusable camera system means the constructed camera is destroyed before its
            // memory is freed, then wc is cleared so later calls see no camera.
            if (!Module1.CameraSystemUsable())
            {
                if (this.wc != null)
                {
                    Module1.CameraDestroy(this.wc);
                    Module1.delete(this.wc, 60u);
                }
                this.wc = null;
            }

            // FPS
            TFPSCalculator* pCalculatorMemory = (TFPSCalculator*)Module1.@new(440u);
            TFPSCalculator* pCalculator;
            Boolean bCalculatorConstructed = false;
            try
            {
                pCalculator = (pCalculatorMemory != null) ? Module1.FpsCalculatorCreate(pCalculatorMemory) : null;
                bCalculatorConstructed = true;
            }
            finally
            {
                if (!bCalculatorConstructed)
                    Module1.delete(pCalculatorMemory, 440u);
            }
            this.pFPSCalculator = pCalculator;

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        private void Destroy()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");
            this.ReleaseNative();
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        /// <summary>
        /// Each native description record is 2048 bytes, with the friendly name at offset 0 and the
        /// symbolic link at offset 1024, both read as null-terminated UTF-16. For a count of 3 the
        /// buffer is 6144 bytes, and record 2 has its name at byte 4096 and its link at 5120.
        /// </summary>
        public unsafe TMFCameraSourceCore[] EnumerateSources()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            List<TMFCameraSourceCore> sources = new List<TMFCameraSourceCore>();
            if (this.wc != null)
            {
                Int32 count = Module1.CameraGetCount(this.wc);
                TMFCameraDescr* descriptions = (TMFCameraDescr*)Module1.malloc((UInt32)(count * 2048));
                Module1.CameraGetDescriptions(this.wc, descriptions, count);

                for (Int32 i = 0; i < count; ++i)
                {
                    Byte* description = (Byte*)descriptions + i * 2048;
                    TMFCameraSourceCore source = new TMFCameraSourceCore();
                    source.FriendlyName = new String((Char*)description);
                    source.SymbolicLink = new String((Char*)(description + 1024));
                    sources.Add(source);
                }

                // Safe to free here because new String copied every name into managed memory.
                Module1.free(descriptions);
            }

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return sources.ToArray();
        }

        /// <summary>
        /// Not validated and CurrentFormat is not reset, so an index chosen for the previous source
        /// is kept.
        /// </summary>
        public void SelectSource(String source)
        {
            this.CurrentSource = source;
        }

        public TMFCameraFormatCore[] EnumerateFormats()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            TMFCameraFormatCore[] formats = this.EnumerateFormats(this.CurrentSource);

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return formats;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean FormatExists(Int32 format)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            Boolean ret = this.FormatExists(this.CurrentSource, format);

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return ret;
        }

        /// <summary>
        /// A format is an index, so it exists when it falls in [0, count) for that source's list;
        /// the result is false whenever wc is null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean FormatExists(String source, Int32 format)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            Boolean ret = false;
            if (this.wc != null)
            {
                TMFCameraFormatCore[] formats = this.EnumerateFormats(source);
                ret = ((format >= 0) && (format < formats.Length));
            }

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return ret;
        }

        public TMFCameraParamsCore GetParameters()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            TMFCameraParamsCore parameters = this.GetParameters(this.CurrentSource);

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return parameters;
        }

        public void SetParameters(TMFCameraParamsCore parameters)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            this.SetParameters(this.CurrentSource, parameters);

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        /// <summary>
        /// Only logs; no drawing happens here.
        /// </summary>
        public void RedrawPreview()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean SetFormat(Int32 format)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            Boolean bSuccess = this.SetFormat(this.CurrentSource, format);

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return bSuccess;
        }

        /// <summary>
        /// For a source with 4 formats, indexes 0 to 3 are stored and return true, while 4 or -1
        /// return false and leave CurrentFormat unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean SetFormat(String source, Int32 format)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            Boolean bSuccess = false;

            TMFCameraFormatCore[] formats = this.EnumerateFormats(source);
            if (format >= 0 && format < formats.Length)
            {
                this.CurrentFormat = format;
                bSuccess = true;
            }

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return bSuccess;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean SetFormat(TMFCameraFormatCore format)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            Boolean bFound = this.SetFormat(this.CurrentSource, format);

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return bFound;
        }

        /// <summary>
        /// Searches the source's list with CameraFormatEquals and stores the index of the first
        /// match; with no match, or a null wc, it returns false and the old index stays.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean SetFormat(String source, TMFCameraFormatCore format)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            Boolean bFound = false;

            if (this.wc != null)
            {
                TMFCameraFormatCore[] formats = this.EnumerateFormats(source);
                for (Int32 i = 0; i < formats.Length; ++i)
                {
                    if (Module1.CameraFormatEquals(formats[i].GetMFCameraFormat(), format.GetMFCameraFormat()))
                    {
                        this.CurrentFormat = i;
                        bFound = true;
                        break;
                    }
                }
            }

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return bFound;
        }

        public TMFCameraFormatCore GetFormat()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            TMFCameraFormatCore currentFormat = this.GetFormat(this.CurrentSource);

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return currentFormat;
        }

        /// <summary>
        /// Returns null when CurrentFormat is out of range for this source, for example index 4
        /// kept from a source with 5 formats and applied to one with 3.
        /// </summary>
        public TMFCameraFormatCore GetFormat(String source)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            TMFCameraFormatCore currentFormat = null;

            TMFCameraFormatCore[] formats = this.EnumerateFormats(source);
            Int32 index = this.CurrentFormat;
            if (index >= 0 && index < formats.Length)
                currentFormat = formats[index];

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return currentFormat;
        }

        /// <summary>
        /// Reports false without a native call when wc is null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean IsCaptureActive()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            Boolean ret = false;
            if (this.wc != null)
            {
                ret = Module1.CameraIsCaptureActive(this.wc);
            }

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return ret;
        }

        public Boolean Rotate180 { [return: MarshalAs(UnmanagedType.U1)] get => this.GetRotate180(); [param: MarshalAs(UnmanagedType.U1)] set => this.SetRotate180(value); }

        /// <summary>
        /// Writes go through SetOpacity, so out-of-range values become 1.0.
        /// </summary>
        public Double Opacity { get => this.GetOpacity(); set => this.SetOpacity(value); }

        /// <summary>
        /// Both branches run the same teardown through ReleaseNative, since Destroy only adds logging
        /// around it.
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
                this.ReleaseNative();
            }
        }

        /// <summary>
        /// Passes true, so this path runs Destroy, which logs around ReleaseNative;
        /// SuppressFinalize then stops the finalizer from running for this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

}
