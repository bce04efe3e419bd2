/*
 * Wraps one native recording engine and turns its callbacks into .NET events. The constructor
 * builds the engine and pins the recorder behind a GCHandle, then passes that handle to the engine
 * as user data. Five static delegates, which point at Module1's entry points, are registered as
 * the callbacks. When the engine calls one of them, the matching internal method converts the
 * native arguments (UTF-16 and UTF-8 strings, the GUID, the marker array) into event args and
 * raises the event. Dispose destroys the engine before it frees the handle. GetDisplays is static
 * and copies the monitor list into objects owned by the caller.
 */
using BBLogLibraryCore;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace GarnoRa
{
    /// <summary>
    /// Owns one native recording engine and raises its callbacks as events. The engine calls back
    /// through Module1's callbacks with a handle to this object, which stays allocated until
    /// Dispose.
    /// </summary>
    public unsafe class BBGamesRecorder : IDisposable
    {
        /// <summary>
        /// These delegate signatures must match what the engine calls, including the order of the
        /// FileRecorded arguments and the one-byte bool.
        /// </summary>
        private delegate void StateCallbackDelegate(BBState state, BBError error, BBStateDetails* stateDetails, void* userData);
        private delegate void FileRecordedCallbackDelegate(Char* filePath, Char* gameName, Char* source_path, Int32 duration, _GUID statId, UInt32* pMP4MarkersTimestamps, UInt32 dwMP4MarkersTimestamps, [MarshalAs(UnmanagedType.U1)] Boolean timelimitReached, void* userData);
        private delegate void ClipsProgressCallbackDelegate(UInt64 current, UInt64 total, void* userData);
        private delegate void StatCallbackDelegate(Char* stat, void* userData);
        private delegate SByte* UpdateCaptureParametersCallbackDelegate(SByte* pcJSONIn, void* userData);

        // Static, so the native entry points stay valid for every recorder.
        private static readonly StateCallbackDelegate stateCallback = Module1._StateCallback;
        private static readonly FileRecordedCallbackDelegate fileRecordedCallback = Module1._FileRecordedCallback;
        private static readonly ClipsProgressCallbackDelegate clipsProgressCallback = Module1._ClipsProgressCallback;
        private static readonly StatCallbackDelegate statCallback = Module1._StatCallback;
        private static readonly UpdateCaptureParametersCallbackDelegate updateCaptureParametersCallback = Module1._UpdateCaptureParametersCallback;

        /// <summary>
        /// This is null after Dispose, and Dispose uses it to tell whether it has already run.
        /// </summary>
        private TBBGamesRecorder* pRecorder;
        /// <summary>
        /// This is the GCHandle pointer the engine passes back as userData, from which Module1
        /// finds this recorder.
        /// </summary>
        private void* pThis;

        public event EventHandler<BBGamesRecorderStateEventArgs> StateChanged;
        public event EventHandler<BBGamesRecorderStatArgs> StatUpdated;
        public event EventHandler<BBGamesRecorderFileRecordedArgs> FileRecorded;
        public event EventHandler<BBGamesRecorderClipsProgressArgs> ClipsProgressChanged;
        /// <summary>
        /// The handler's sJSONOut is the engine's reply; with no handler, or a null sJSONOut, the
        /// engine gets none.
        /// </summary>
        public event EventHandler<BBGamesRecorderUpdateCaptureParametersArgs> UpdateCaptureParameters;

        public BBGamesRecorder()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            // 5264 bytes is the size of TBBGamesRecorder, which RecorderCreate builds in place in
            // this memory.
            TBBGamesRecorder* pRecorderMemory = (TBBGamesRecorder*)Module1.@new(5264u);
            this.pRecorder = Module1.RecorderCreate(pRecorderMemory);
            // The handle has to exist before RecorderSetCallbacks, because it is passed as the
            // callbacks' user data. It also keeps this recorder reachable until Dispose frees it.
            this.pThis = BBCoreUtils.ObjectToPointer(this);
            // The delegates are static readonly and are never collected, so these function
            // pointers stay valid for as long as any engine can call them.
            Module1.RecorderSetCallbacks(this.pRecorder,
                Marshal.GetFunctionPointerForDelegate(stateCallback).ToPointer(),
                Marshal.GetFunctionPointerForDelegate(fileRecordedCallback).ToPointer(),
                Marshal.GetFunctionPointerForDelegate(clipsProgressCallback).ToPointer(),
                Marshal.GetFunctionPointerForDelegate(statCallback).ToPointer(),
                Marshal.GetFunctionPointerForDelegate(updateCaptureParametersCallback).ToPointer(),
                this.pThis);

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        /// <summary>
        /// The monitors as the engine reports them; each one is disposed by its caller.
        /// </summary>
        public static TFBXDisplayDescriptionCore[] GetDisplays()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            List<TFBXDisplayDescriptionCore> displays = new List<TFBXDisplayDescriptionCore>();
            // The first call only counts the displays.
            UInt32 count = 0;
            // A first call with a null buffer only fills count.
            Module1.GetDisplays(null, &count);
            // Each description is 88 bytes, so for two monitors this allocates 176 bytes.
            TFBXDisplayDescription* all = (TFBXDisplayDescription*)Module1.malloc(count * 88u);
            // If the second call fails, the list stays empty, but the buffer is still freed below.
            if (Module1.GetDisplays(all, &count))
            {
                for (UInt32 i = 0; i < count; ++i)
                {
                    // Each display gets its own 88-byte copy, so the wrapper owns memory that
                    // outlives the shared buffer freed after the loop.
                    TFBXDisplayDescription* display = (TFBXDisplayDescription*)Module1.@new(88u);
                    Module1.memmove(display, all + i, 88u);
                    displays.Add(new TFBXDisplayDescriptionCore(display));
                }
            }
            Module1.free(all);

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
            return displays.ToArray();
        }

        internal void StateCallback(BBGamesRecorderState state, BBGamesRecorderError error, BBGamesRecorderStateDetails stateDetails)
        {
            BBGamesRecorderStateEventArgs args = new BBGamesRecorderStateEventArgs();
            args.State = state;
            args.Error = error;
            args.StateDetails = stateDetails;
            // With no subscriber this does nothing, and the engine's report is dropped.
            this.StateChanged?.Invoke(this, args);
        }

        /// <summary>
        /// The marker timestamps are copied, so the native array may go once this returns.
        /// </summary>
        internal void FileRecordedCallback(Char* filePath, Char* gameName, Char* source_path, _GUID statId, Int32 duration, UInt32* pMP4MarkersTimestamps, UInt32 dwMP4MarkersTimestamps, Boolean timelimitReached)
        {
            BBGamesRecorderFileRecordedArgs args = new BBGamesRecorderFileRecordedArgs();
            args.Path = new String(filePath);
            args.GameName = new String(gameName);
            args.SourcePath = new String(source_path);
            args.StatId = Module1.ToManagedGuid(&statId);
            args.Duration = duration;
            // A count of 2 gives a two-element array. A count of 0 gives an empty array, and the
            // pointer is never read.
            UInt32[] markers = new UInt32[dwMP4MarkersTimestamps];
            for (UInt32 i = 0; i < dwMP4MarkersTimestamps; ++i)
            {
                markers[i] = pMP4MarkersTimestamps[i];
            }
            args.MP4MarkersTimestamps = markers;
            args.TimelimitReached = timelimitReached;
            this.FileRecorded?.Invoke(this, args);
        }

        internal void ClipsProgressCallback(UInt64 current, UInt64 total)
        {
            BBGamesRecorderClipsProgressArgs args = new BBGamesRecorderClipsProgressArgs();
            args.Current = current;
            args.Total = total;
            this.ClipsProgressChanged?.Invoke(this, args);
        }

        internal void StatCallback(Char* stat)
        {
            BBGamesRecorderStatArgs args = new BBGamesRecorderStatArgs();
            args.Stat = new String(stat);
            this.StatUpdated?.Invoke(this, args);
        }

        /// <summary>
        /// JSON goes both ways as UTF-8; the reply is allocated with malloc, for the engine to free.
        /// </summary>
        internal SByte* UpdateCaptureParametersCallback(SByte* pcJSONIn)
        {
            // The loop counts bytes up to the NUL, so the input must be NUL-terminated, and the
            // length is in UTF-8 bytes, not characters.
            Int32 length = 0;
            while (pcJSONIn[length] != 0)
                ++length;
            BBGamesRecorderUpdateCaptureParametersArgs args = new BBGamesRecorderUpdateCaptureParametersArgs();
            args.sJSONIn = new String(pcJSONIn, 0, length, Encoding.UTF8);
            this.UpdateCaptureParameters?.Invoke(this, args);
            if (args.sJSONOut == null)
                return null;

            // For {"fps": 60} this gives 11 bytes, so 12 are allocated and the last one is set to
            // 0.
            Byte[] reply = Encoding.UTF8.GetBytes(args.sJSONOut);
            SByte* pcJSONOut = (SByte*)Module1.malloc((UInt32)reply.Length + 1);
            Marshal.Copy(reply, 0, new IntPtr(pcJSONOut), reply.Length);
            pcJSONOut[reply.Length] = 0;
            return pcJSONOut;
        }

        /// <summary>
        /// Frees the engine, then the handle it called back with; a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            // The guard makes a second Dispose a no-op.
            if (this.pRecorder != null)
            {
                // The engine is destroyed before the handle is freed, so any callback that arrives
                // while the engine is torn down still resolves to this object.
                Module1.RecorderDeletingDestructor(this.pRecorder, 1u);
                this.pRecorder = null;
                GCHandle.FromIntPtr(new IntPtr(this.pThis)).Free();
                this.pThis = null;
            }
        }
    }
}
