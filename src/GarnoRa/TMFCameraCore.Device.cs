/*
 * Holds the per-source webcam operations of TMFCameraCore, all of which go through the native
 * camera in wc and do nothing useful when wc is null. EnumerateFormats caches one source's formats
 * in formatsCache and formatsCacheSource, and asks the device only when the source changes.
 * GetParameters and SetParameters map the native block of 17 parameters, each 28 bytes, onto
 * TMFCameraParamsCore in one fixed order. ReleaseNative frees the native camera, the FPS
 * calculator and both GCHandles, and clears the cache so the next enumeration queries again.
 * MFCameraImageReady is the frame callback and only records the frame size.
 */
using BBLogLibraryCore;
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections.Generic;

namespace GarnoRa
{
    public partial class TMFCameraCore
    {
        /// <summary>
        /// Asks the device only when the source differs from the cached one; otherwise the cached
        /// formats are returned.
        /// </summary>
        public unsafe TMFCameraFormatCore[] EnumerateFormats(String source)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            // The cache holds a single source. Asking for A, then B, then A queries the device
            // three times.
            if (this.formatsCache == null || this.formatsCacheSource != source)
            {
                List<TMFCameraFormatCore> formats = new List<TMFCameraFormatCore>();
                // When wc is null, an empty list is cached for this source and returned until the
                // source changes or ReleaseNative clears it.
                if (this.wc != null)
                {
                    fixed (Char* pSource = source)
                    {
                        // Each format takes 1668 bytes; the first call only counts them.
                        Int32 count = Module1.CameraGetFormats(this.wc, pSource, null, 0);
                        // Three formats need 3 × 1668 = 5004 bytes.
                        Byte* buffer = (Byte*)Module1.malloc((UInt32)(count * 1668));
                        // The second call may report fewer formats than the first, so the loop
                        // uses the count it returns.
                        count = Module1.CameraGetFormats(this.wc, pSource, (TMFCameraFormat*)buffer, count);
                        for (Int32 i = 0; i < count; ++i)
                        {
                            // The constructor copies the 1668 bytes, so freeing the buffer
                            // afterwards leaves every wrapper valid.
                            formats.Add(new TMFCameraFormatCore((TMFCameraFormat*)(buffer + i * 1668)));
                        }
                        Module1.free(buffer);
                    }
                }
                this.formatsCache = formats;
                this.formatsCacheSource = source;
            }

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            // Each call returns a new array, but it holds the same cached instances.
            return this.formatsCache.ToArray();
        }

        /// <summary>
        /// Null when the camera system cannot be used.
        /// </summary>
        public unsafe TMFCameraParamsCore GetParameters(String source)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            TMFCameraParamsCore parameters = null;
            if (this.wc != null)
            {
                TMFCameraParameters native;
                fixed (Char* pSource = source)
                {
                    Module1.CameraGetParameters(this.wc, &native, pSource);
                }
                // The native block is 476 bytes, which is 17 parameters of 28 bytes each.
                TMFCameraParamCore[] values = new TMFCameraParamCore[17];
                for (Int32 i = 0; i < values.Length; ++i)
                {
                    values[i] = new TMFCameraParamCore();
                    // Each value is the int at offset 0 of parameter i. Focus, at index 16, is
                    // read from byte 448.
                    values[i].Value = *(Int32*)((TMFCameraParameter*)&native + i);
                }
                parameters = new TMFCameraParamsCore
                {
                    Brightness = values[0], Contrast = values[1], Hue = values[2], Saturation = values[3],
                    Sharpness = values[4], Gamma = values[5], ColorEnable = values[6], WhiteBalance = values[7],
                    BacklightCompensation = values[8], Gain = values[9], Pan = values[10], Tilt = values[11],
                    Roll = values[12], Zoom = values[13], Exposure = values[14], Iris = values[15], Focus = values[16]
                };
            }

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");

            return parameters;
        }

        /// <summary>
        /// Starts from the source's current parameters, so only the values that differ are marked
        /// changed; a null entry keeps its current value.
        /// </summary>
        public unsafe void SetParameters(String source, TMFCameraParamsCore parameters)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            if (this.wc != null)
            {
                // This order must match the native layout and the indices used in GetParameters.
                TMFCameraParamCore[] values =
                {
                    parameters.Brightness, parameters.Contrast, parameters.Hue, parameters.Saturation,
                    parameters.Sharpness, parameters.Gamma, parameters.ColorEnable, parameters.WhiteBalance,
                    parameters.BacklightCompensation, parameters.Gain, parameters.Pan, parameters.Tilt,
                    parameters.Roll, parameters.Zoom, parameters.Exposure, parameters.Iris, parameters.Focus
                };
                TMFCameraParameters native;
                fixed (Char* pSource = source)
                {
                    // The current values are read first, so entries left null keep what the device
                    // already has.
                    Module1.CameraGetParameters(this.wc, &native, pSource);
                    for (Int32 i = 0; i < values.Length; ++i)
                    {
                        if (values[i] != null)
                            Module1.CameraParameterSetValue((TMFCameraParameter*)&native + i, values[i].Value);
                    }
                    // The parameter block is passed by value after the changes are applied.
                    Module1.CameraSetParameters(this.wc, pSource, native);
                }
            }

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        /// <summary>
        /// Frees the camera, the FPS calculator and the handles; the pointers are cleared, so a
        /// second call does nothing.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            if (this.wc != null)
            {
                Module1.CameraDeletingDestructor(this.wc, 1u);
                this.wc = null;
            }
            if (this.pFPSCalculator != null)
            {
                Module1.FpsCalculatorDestroy(this.pFPSCalculator);
                // 440 is the size of TFPSCalculator, and the delete size must match the
                // allocation. The calculator is destroyed before its memory is deleted.
                Module1.delete(this.pFPSCalculator, 440u);
                this.pFPSCalculator = null;
            }
            if (this.thisAsHandle.IsAllocated)
                this.thisAsHandle.Free();
            if (this.callbackAsHandle.IsAllocated)
                this.callbackAsHandle.Free();
            // Clearing both fields forces the next EnumerateFormats to query the device.
            this.formatsCache = null;
            this.formatsCacheSource = null;

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        /// <summary>
        /// Keeps the size of the last captured frame.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe Boolean MFCameraImageReady(UInt32 width, UInt32 height, [MarshalAs(UnmanagedType.U1)] Boolean btop_down, Byte* buffer)
        {
            this.FormatWidth = (Int32)width;
            this.FormatHeight = (Int32)height;
            return true;
        }
    }
}
