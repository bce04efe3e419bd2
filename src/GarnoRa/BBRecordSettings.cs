using BBLogLibraryCore;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;

namespace GarnoRa
{
    /// <summary>
    /// Contains global data used to capture games and the gui.
    /// This object is serialized to a file on disk on exit.
    /// </summary>
    [Serializable]
    public class BBRecordSettings
    {
        /// <summary>
        /// The app version
        /// </summary>
        public string Version;

        /// <summary>
        /// The software encoder (x264, MSMF, etc) or hardware encoder (nvenc, etc) used to encode frames from the captured game.
        /// </summary>
        public BBVideoEncoder VideoEncoder;

        /// <summary>
        /// Friendly name of a GUID of the MFT video encoder we found through MF API
        /// </summary>
        public string VideoMSMFEncoder;
        /// <summary>
        /// True if asynchronous events of the MF encoder are disabled
        /// </summary>
        public bool bMSMFEncoderDisableAsynchronousEvents;

        /// <summary>
        /// The id (index) of the adapter to be used by NvEnc encoder. -1 for auto select.
        /// </summary>
        public int VideoNvEncAdapterId;

        /// <summary>
        /// True if nvidia adaptive psycho visual quantization is enabled for NvEnc encoder.
        /// </summary>
        public bool VideoNvEncPsychoAQ;

        /// <summary>
        /// True if nvidia future frames look-ahead is enabled for NvEnc encoder.
        /// </summary>
        public bool VideoNvEncLookAhead;
        /// <summary>
        /// True if BB uses shared D3D textures to transfer frames, false if copies data in CPU
        /// </summary>
        public bool bVideoUseSharedSurfaces;

        // FBv6 encoder type
        public int i32FBv6EncoderType;
        // FFMPEG encoder name
        public string sFBv6EncoderName;

        // FFMPEG encoder x264.exe path
        public string sFBv6Encoderx264ExePath;


        /// <summary>
        /// True if the user has enabled the microphone to be included in the recording.
        /// </summary>
        public bool AudioMicEnabled;

        /// <summary>
        /// Microphone endpoint name. Empty string if always use default one.
        /// </summary>
        public string AudioMicEndpoint;

        /// <summary>
        /// True if microphone audio must be filtered for noise.
        /// </summary>
        public bool AudioMicNoiseReduction;

        /// <summary>
        /// Filter threshold, used by "make microphone silent when no sound" filter.
        /// </summary>
        public float AudioMicNoiseReductionRate;

        /// <summary>
        /// selected model for noise reduction
        /// </summary>        
        public TNoiseReductionModelCore AudioMicNoiseReductionModel;
        /// <summary>
        /// True if microphone is ASIO.
        /// </summary>
        public bool AudioMicIsAsio;

        /// <summary>
        /// The left channel of the selected microphone when an ASIO sound interface is being used. 0=first source channel. -1=the sound interference doesn't have input channels.
        /// </summary>
        public int AudioMicAsioL;

        /// <summary>
        /// The right channel of the selected microphone when an ASIO sound interface is being used. 0=first source channel. -1=the sound interference doesn't have input/this is a mono source.
        /// </summary>
        public int AudioMicAsioR;

        /// <summary>
        /// True if the user has enabled audio from the pc to be included in the recording.
        /// </summary>
        public bool AudioPCEnabled;

        /// <summary>
        /// Unused. Reserved.
        /// </summary>
        public string AudioPCEndpoint;

        /// <summary>
        /// True if pc/microphone audio must be mixed with game audio in the recording.
        /// </summary>
        public bool AudioMixSounds;

        /// <summary>
        /// The PC audio volume during the recording, expressed in units of percent.
        /// </summary>
        public uint ui32PCAudioVolumePercents;

        /// <summary>
        /// The game audio volume during the recording, expressed in units of percent
        /// </summary>
        public uint ui32GameAudioVolumePercents;

        /// <summary>
        /// The microphone volume gain during the recording, expressed in units of percent.
        /// </summary>
        public uint ui32MicAudioVolumeGainPercents;

        /// <summary>
        /// The ASIO microphone's volume coefficient, expressed in percents. 0...100.
        /// </summary>
        public uint ui32AsioAudioVolumePercents;

        /// <summary>
        /// Currently unused.
        /// </summary>
        public int FPS;

        /// <summary>
        /// This should be true.
        /// </summary>
        public bool DefaultFPS;

        /// <summary>
        /// This is currently unused.
        /// </summary>
        public int Quality;

        #region path
        /// <summary>
        /// Video save path for recordings.
        /// </summary>
        public string SavePath;

        /// <summary>
        /// Screenshots save path.
        /// </summary>
        public string ScreenshotPath;

        /// <summary>
        /// Paths to export data
        /// </summary>
        public string ExportPath;
        #endregion


        #region hotkeys
        /// <summary>
        /// Legacy value, moved into HotKeys on load.
        /// </summary>
        public string RecordHotKey;

        /// <summary>
        /// Legacy value, moved into HotKeys on load.
        /// </summary>
        public string ScreenshotHotKey;

        /// <summary>
        /// Legacy value, moved into HotKeys on load.
        /// </summary>
        public string SaveNLastSecondsHotKey;

        /// <summary>
        /// Legacy value, moved into HotKeys on load.
        /// </summary>
        public string PauseHotKey;

        /// <summary>
        /// Unused.
        /// </summary>
        public string SwitchLayoutHotKey;
        #endregion

        #region Screenshots

        /// <summary>
        /// Screenshot quality - unused.
        /// </summary>
        public int ScreenshotQuality;
        #endregion

        /// <summary>
        ///  Indicates how verbose the log file should be.
        /// </summary>
        public BBLogLevel LogLevel;

        #region WebCam
        /// <summary>
        /// True if the webcam should be captured
        /// </summary>
        public bool RecordWebcam;

        /// <summary>
        /// The unique id of the selected webcam source
        /// </summary>
        public string WebcamSource;

        /// <summary>
        /// The selected webcam capture format before optimization. -1 for automatic choice.
        /// </summary>
        public int WebcamFormat;

        /// <summary>
        /// True if the capture software should select a high resolution YUV420 format which is anyway scaled down to the webcam rect.
        /// </summary>
        public bool WebcamOptimiseFormat;

        /// <summary>
        /// True if the webcam captured frame should be rotated by 180 degrees to compensate for an inverted source.
        /// </summary>
        public bool WebcamRotate180;
        #endregion

        #region WebCamOverlay webcam layout
        /// <summary>
        /// The webcam overlay layout rectangle encoded as: Left=X axis location. Top=Y axis location. Right=Rect width. Bottom=Rect height.
        /// </summary>
        public Rect WebcamRect;

        /// <summary>
        /// The webcam overlay opacity. 0=transparent, 1=opaque.
        /// </summary>
        public double WebcamOpacity;

        /// <summary>
        /// Whether to hide the webcam overlay when recording is taking place (but not during preview). True, false.
        /// </summary>
        public bool WebcamHideRecording;

        /// <summary>
        /// Whether to show the webcam overlay during preview (will be hidden during recording if WebcamHideRecording is true too). True, false.
        /// </summary>
        public bool WebcamShowOnPreview;

        /// <summary>
        /// Whether the webcam is part of a wide mode.
        /// </summary>
        public bool WebcamWide;
        #endregion

        #region HUD
        /// <summary>
        /// True if the overall framerate should be reported by the graphics element.
        /// </summary>
        public bool HUDShowFPS;

        /// <summary>
        /// True if the graphics element should show the capture statistics for webcam and microphone.
        /// </summary>
        public bool HUDShowWebcamAndMic;

        /// <summary>
        /// True if the graphics element should show the elapsed recording time.
        /// </summary>
        public bool HUDShowRecordingDuration;

        /// <summary>
        /// True if the graphics element should show the reminder for keyboard shortcuts.
        /// </summary>
        public bool HUDShowShortcutReminder;
        /// <summary>
        /// True if the graphics element should show some common information, such as current record settings
        /// </summary>
        public bool HUDShowInfo;

        /// <summary>
        /// True if the graphics element should be shown.
        /// </summary>
        public bool HUDShow;
        #endregion


        /// <summary>The last n seconds to save when the save instant replay hotkey is pressed.</summary>        
        public int SaveLastSeconds;

        #region gameplay
        /// <summary>
        /// The amount of pixels this element should be inset to not hide gameplay.
        /// </summary>
        public int HUDInset;

        /// <summary>
        /// The element position chosen in 'Overlay Position' (aka HUDPosition) combo.
        /// </summary>
        public int HUDPosition;


        /// <summary>
        /// Mode of recording the cursor.
        /// </summary>
        public TRecordCursorModesCore rcmRecordCursorMode;

        /// <summary>
        /// Mode of switching to fullscreen recording.
        /// </summary>
        public int GameSwitching;

        /// <summary>
        /// True if the graphics element (chat and some overlays) is hidden in recorded frame. False if we should draw it in the recorded frame.
        /// </summary>
        public bool HideOverlayForPlayers;

        /// <summary>
        /// True if the graphics element (chat and some overlays) is visible in the preview window when recording is taking place.
        /// </summary>
        public bool HUDVisibleInRecording;
        #endregion

        /// <summary>
        /// True if we should write additional information into log file.
        /// </summary>
        public bool bDebug;

        /// <summary>
        /// Hash value of names of hardware codecs available for BB
        /// </summary>
        public int VideoCodecsHash;

        /// <summary>
        /// True if Chrome capture is enabled (when game capture is impossible for some reasons)
        /// </summary>
        public bool bChromeHookAllowed2;

        /// <summary>
        /// True if Facebook Gameroom capture is enabled
        /// </summary>
        public bool bFacebookGameroomHookAllowed;

        /// <summary>
        ///  Margin/offset of chrome capture region from its top-left corner
        /// </summary>
        public Thickness ChromeHookMargin;

        /// <summary>
        /// Limit disk space to record (for 1 file). When the limit is reached - just stop recording to that only file, game works ok!
        /// </summary>
        public bool LimitDiskSpace;

        /// <summary>
        /// Size of data to finish recording session. BB stops recording when remained data size is smaller than this value
        /// </summary>
        public int LimitDiskSpaceSize;

        /// <summary>
        /// Output frame width. Game capture frame width with game margins is scaled to this width. -1 by default.
        /// </summary>
        public int OutputFrameWidth;

        /// <summary>
        /// Output frame height. Game capture frame height with game margins is scaled to this height. -1 by default.
        /// </summary>
        public int OutputFrameHeight;

        /// <summary>
        /// BGRA color to fill game capture margins. Value 0 = transparent
        /// </summary>
        public uint OutputFrameFillColor;

        /// <summary>
        /// We should encode video and write it to a file with following frame rate type.
        /// </summary>
        public TFrameRateTypesCore FrameRateType;

        /// <summary>
        /// GOP length for VBR mode.
        /// </summary>
        public int GOPLength;

        #region Chroma Key
        /// <summary>
        /// If chroma keying is enabled.
        /// </summary>
        public bool bUseChromaKeying;

        /// <summary>
        /// Sensitivity of chroma key mask to the color of image. 0...1.
        /// </summary>
        public float fChromaKeyingSensitivity;

        /// <summary>
        /// Smoothing of chroma key mask. 0...1. 0 - no smooth, 1 - very smooth
        /// </summary>
        public float fChromaKeyingSmoothing;

        /// <summary>
        /// Color to compare with sample image
        /// </summary>
        public System.Windows.Media.Color ChromakeyColor;

        /// <summary>
        /// True if use image as background for recording
        /// </summary>
        public bool UseChromakeyBackground;

        #endregion

        /// <summary>
        /// True if audio is captured directly from the game.
        /// </summary>
        public bool bCaptureAudioDirectlyFromTheGame;

        /// <summary>
        /// Game/Desktop mode
        /// </summary>
        public TGlobalCaptureModesCore gcmGlobalCaptureMode;

        /// <summary>
        /// True if capture fullscreen region.
        /// </summary>
        public bool bFullscreenCaptureRegion;

        /// <summary>
        /// Captured region coordonates relative to the primary display
        /// </summary>
        public System.Windows.Int32Rect rFullscreenCaptureRegion;

        /// <summary>
        /// Name of display to capture
        /// </summary>
        public string sFullscreenCaptureDisplay;

        /// <summary>
        /// True if Scale fit or Orig size - no padding around the image
        /// </summary>
        public bool bDisablePaddingForFinalImage;
        /// <summary>
        /// How the microphone signal is written in the video
        /// </summary>
        public TMicrophoneBehaviourCore mbMicrophoneBehaviour;

        /// <summary>
        /// Write RecoveryRecordInformation in MP4 XDTA box
        /// </summary>
        public bool bWriteRecoveryInfo;
        /// <summary>
        /// Keep disk space during recording.
        /// </summary>
        public long KeepSpaceOnDisk;
        #region hotkey dictionary
        /// <summary>
        /// A dictionary of keyboard shortcuts used to trigger global app commands, allow user to override values
        /// </summary>
        public BBCommon.SerializableDictionary<string, string> HotKeys;
        #endregion

        #region streaming
        /// <summary>
        /// True if we stream to a streaming server
        /// </summary>
        public bool StreamingEnabled;
        public string StreamingProvider;
        /// <summary>
        /// Custom rtmp:// URL, only for provider name == "Custom"
        /// </summary>
        public string StreamingCustomServerUrl;

        /// <summary>
        /// Video bitrate in kbps, 0 means automatic
        /// </summary>
        public uint ui32RTMPBitrate;
        /// <summary>
        /// Size of buffer of frames in RTMP to be sure that frames will be played with var FPS
        /// </summary>
        public ulong ui64RTMPPrebufferStreamMs;
        /// <summary>
        /// Streamer output bitrate limit.
        /// </summary>
        public uint ui32RTMPOutputBitrateLimitKbps;

        /// <summary>
        /// enum of rtmp bitrate modes: Constant, Adaptive
        /// </summary>
        public TRTMPBitrateModeCore bmRTMPBitrateMode;

        /// <summary>
        /// True if the streamed content is also saved to a file
        /// </summary>
        public bool bRTMPSaveToFile;

        /// <summary>
        /// Protocol to be used for streaming
        /// </summary>
        public TBBStreamerProtocolCore spRTMPStreamerProtocol;
        #endregion

        #region private
        /// <summary>
        /// Builds the common root folder for recordings, screenshots and exports: MyVideos, else
        /// Personal (My Documents), plus "FBX Game Recorder". The result is returned even if no
        /// folder could be created.
        /// </summary>
        private string GetBaseDefaultPath()
        {
            var sBasePath = System.Environment.GetFolderPath(Environment.SpecialFolder.MyVideos, Environment.SpecialFolderOption.Create);
            // GetFolderPath with Create can still return a path that does not exist (or an empty
            // one), so existence is checked before it is used.
            if (!Directory.Exists(sBasePath))
            {
                BBLog.Error(MethodInfo.GetCurrentMethod(), "Failed accessing MyVideos folder: {0}", sBasePath);
                // use My Documents instead
                sBasePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
                if (!Directory.Exists(sBasePath))
                {
                    BBLog.Error(MethodInfo.GetCurrentMethod(), "Failed accessing MyDocuments folder: {0}", sBasePath);
                }
            }

            // The subfolder is appended even when both special folders failed, so the returned
            // path may point nowhere; callers check Directory.Exists again.
            sBasePath = Path.Combine(sBasePath, @"FBX Game Recorder");
            if (!Directory.Exists(sBasePath))
            {
                // don't catch anything. If failed - later it will become default path
                BBCommon.BBUtils.TryCreateDirectory(sBasePath);
            }
            return sBasePath;
        }
        /// <summary>
        /// SavePath is assigned before the directory is created, so it holds the default even if
        /// creation fails; Load checks existence again on every start.
        /// </summary>
        private void SetDefaultSavePath()
        {
            var basePath = GetBaseDefaultPath();
            var path = Path.Combine(basePath, "Recordings");
            SavePath = path;
            if (!Directory.Exists(path))
            {
                // don't catch anything. If failed - later it will become default path
                BBCommon.BBUtils.TryCreateDirectory(SavePath);
            }
        }

        private void SetDefaultScreenshotPath()
        {
            var basePath = GetBaseDefaultPath();
            var path = Path.Combine(basePath, "Screenshots");
            ScreenshotPath = path;
            if (!Directory.Exists(path))
            {
                // don't catch anything. If failed - later it will become default path
                BBCommon.BBUtils.TryCreateDirectory(ScreenshotPath);
            }
        }

        private void SetDefaultExportPath()
        {
            var basePath = GetBaseDefaultPath();
            var path = Path.Combine(basePath, "Exports");
            ExportPath = path;
            if (!Directory.Exists(path))
            {
                // don't catch anything. If failed - later it will become default path
                BBCommon.BBUtils.TryCreateDirectory(ExportPath);
            }
        }

        /// <summary>
        /// This must build the same file name as GetChromakeyBackground, or the image written here
        /// is never found.
        /// </summary>
        private string GetChromakeyBackgroundDataPath()
        {
            return Path.Combine(BBSettings.GetCustomDataPath(), "ChromakeyBackground.png");
        }
        #endregion

        /// <summary>
        /// Constructor. Sets default data
        /// </summary>
        public BBRecordSettings()
        {
            // These fields are set here and again in Reset; HotKeys must be created before Reset
            // runs, because Reset calls HotKeys.Clear.
            bMSMFEncoderDisableAsynchronousEvents = false;
            bVideoUseSharedSurfaces = false;
            i32FBv6EncoderType = 0;
            rcmRecordCursorMode = TRecordCursorModesCore.Auto;
            // The dictionary is made before Reset, which clears it and then fills the default
            // hotkeys.
            HotKeys = new BBCommon.SerializableDictionary<string, string>();

            mbMicrophoneBehaviour = TMicrophoneBehaviourCore.MuteEnabled;

            Reset();
        }

        /// <summary>
        /// Sets all settings to their default values
        /// </summary>
        public void Reset()
        {
            // Reset changes SavePath, ScreenshotPath and ExportPath and may create folders on
            // disk, so it is more than an in-memory reset.
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");
            VideoEncoder = BBVideoEncoder.NVENC;
            VideoMSMFEncoder = "";
            bMSMFEncoderDisableAsynchronousEvents = false;
            VideoNvEncAdapterId = -1;
            VideoNvEncPsychoAQ = false;
            VideoNvEncLookAhead = false;
            i32FBv6EncoderType = 0;
            sFBv6EncoderName = "";
            sFBv6Encoderx264ExePath = "";
            bVideoUseSharedSurfaces = false;

            AudioMicEnabled = false;
            AudioMicEndpoint = "";
            AudioMicNoiseReduction = false;
            AudioMicNoiseReductionRate = 10;
            AudioMicNoiseReductionModel = TNoiseReductionModelCore.VoiceNormal;
            AudioMicIsAsio = false;
            AudioMicAsioL = 0;
            AudioMicAsioR = 1;
            AudioPCEnabled = true;
            AudioPCEndpoint = "";
            ui32GameAudioVolumePercents = 100;
            ui32PCAudioVolumePercents = 100;
            ui32MicAudioVolumeGainPercents = 0;
            ui32AsioAudioVolumePercents = 100;
            AudioMixSounds = true;

            FPS = 25;
            DefaultFPS = true;
            Quality = 2;

            SetDefaultSavePath();
            SetDefaultScreenshotPath();
            SetDefaultExportPath();

            // The legacy hotkey fields are moved in only if they are non-empty; after Clear this
            // fills only the built-in defaults.
            HotKeys.Clear();
            FillArraysAndDictionaries();

            ScreenshotQuality = 1;

            RecordWebcam = false;
            WebcamSource = "";
            WebcamFormat = -1;
            WebcamOptimiseFormat = true;
            WebcamRotate180 = false;
            WebcamRect = new Rect(0, 0, 0, 0);
            WebcamOpacity = 1;
            WebcamHideRecording = false;
            WebcamShowOnPreview = true;
            WebcamWide = false;

            LogLevel = default(BBLogLevel);

            HUDShowFPS = false;
            HUDShowWebcamAndMic = false;
            HUDShowRecordingDuration = true;
            HUDShowShortcutReminder = true;
            HUDShowInfo = false;
            HUDInset = 20;
            HUDPosition = 0;
            HUDShow = true;

            StreamingEnabled = false;
            StreamingProvider = "";
            StreamingCustomServerUrl = "";
            ui32RTMPBitrate = 0;
            ui64RTMPPrebufferStreamMs = 0;
            ui32RTMPOutputBitrateLimitKbps = 0;
            bmRTMPBitrateMode = TRTMPBitrateModeCore.Adaptive;
            spRTMPStreamerProtocol = TBBStreamerProtocolCore.RTMP;
            bRTMPSaveToFile = true;

            rcmRecordCursorMode = TRecordCursorModesCore.Auto;
            GameSwitching = 0;
            HideOverlayForPlayers = true;
            HUDVisibleInRecording = false;
            bDebug = false;
            SaveLastSeconds = 10;
            VideoCodecsHash = 0;

            bChromeHookAllowed2 = false;
            bFacebookGameroomHookAllowed = false;
            ChromeHookMargin = new Thickness(0, 85, 0, 0);

            LimitDiskSpace = false;
            LimitDiskSpaceSize = 10;

            OutputFrameWidth = -1;
            OutputFrameHeight = -1;
            // Black with full alpha in the 0xAARRGGBB layout (alpha 0xFF, colour 0); a value of 0
            // would mean transparent margins.
            OutputFrameFillColor = 0xFF000000u;

            FrameRateType = TFrameRateTypesCore.ConstantFrameRateDummyFrames;
            GOPLength = 8;

            bUseChromaKeying = false;
            fChromaKeyingSensitivity = 0.4f;
            fChromaKeyingSmoothing = 0.2f;
            ChromakeyColor = System.Windows.Media.Color.FromRgb(0, 255, 0);
            UseChromakeyBackground = false;

            bCaptureAudioDirectlyFromTheGame = false;
            gcmGlobalCaptureMode = TGlobalCaptureModesCore.Game;
            bFullscreenCaptureRegion = false;
            rFullscreenCaptureRegion = default(Int32Rect);
            sFullscreenCaptureDisplay = "";
            bDisablePaddingForFinalImage = false;
            mbMicrophoneBehaviour = TMicrophoneBehaviourCore.MuteEnabled;
            bWriteRecoveryInfo = true;
            // 150 MiB: 150 * 1024 * 1024 = 157,286,400 bytes. The L suffix keeps the
            // multiplication in long.
            KeepSpaceOnDisk = 150L * 1024 * 1024;
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        /// <summary>
        /// Moves legacy hotkey values into the hotkey dictionary and adds missing default hotkeys
        /// </summary>
        public void FillArraysAndDictionaries()
        {
            // Each legacy field, if non-empty, overwrites the dictionary entry, then is set to
            // null so the value is migrated only once. An empty or null field leaves any existing
            // user override in place and adds the default only when the key is missing.
            if (RecordHotKey != null && RecordHotKey.Length > 0)
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.RECORD)] = RecordHotKey;
            }
            else
            {
                if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.RECORD)))
                {
                    HotKeys[THotKeysCore.Name(THotKeysCore.RECORD)] = "CTRL+VK_F12";
                }
            }
            RecordHotKey = null;

            if (ScreenshotHotKey != null && ScreenshotHotKey.Length > 0)
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.CAPTUREFRAME)] = ScreenshotHotKey;
            }
            else
            {
                if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.CAPTUREFRAME)))
                {
                    HotKeys[THotKeysCore.Name(THotKeysCore.CAPTUREFRAME)] = "VK_PRINT-SCREEN";
                }
            }
            ScreenshotHotKey = null;

            if (SaveNLastSecondsHotKey != null && SaveNLastSecondsHotKey.Length > 0)
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.SAVENLASTSECONDS)] = SaveNLastSecondsHotKey;
            }
            else
            {
                if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.SAVENLASTSECONDS)))
                {
                    HotKeys[THotKeysCore.Name(THotKeysCore.SAVENLASTSECONDS)] = "VK_F10";
                }
            }
            SaveNLastSecondsHotKey = null;

            if (PauseHotKey != null && PauseHotKey.Length > 0)
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.PAUSE)] = PauseHotKey;
            }
            else
            {
                if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.PAUSE)))
                {
                    HotKeys[THotKeysCore.Name(THotKeysCore.PAUSE)] = "VK_F8";
                }
            }
            PauseHotKey = null;

            // From here on there is no legacy field: the default is added only when the key is
            // missing, so user overrides stay after Load.
            if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.SWITCH_LAYOUT)))
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.SWITCH_LAYOUT)] = "CTRL+VK_F11";
            }

            if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.Game_Full_Screen_Layout)))
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.Game_Full_Screen_Layout)] = "CTRL+SHIFT+VK_F1";
            }

            if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.WebCam_Full_Screen_Layout)))
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.WebCam_Full_Screen_Layout)] = "CTRL+SHIFT+VK_F2";
            }

            if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.Game_FullScreen_WebCam_PIP_Layout)))
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.Game_FullScreen_WebCam_PIP_Layout)] = "CTRL+SHIFT+VK_F3";
            }

            if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.Game_PIP_WebCam_Full_Screen_Layout)))
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.Game_PIP_WebCam_Full_Screen_Layout)] = "CTRL+SHIFT+VK_F4";
            }

            if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.Add_Marker)))
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.Add_Marker)] = "ALT+C";
            }

            if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.Mute_Microphone)))
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.Mute_Microphone)] = "CTRL+T";
            }

            if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.Radial_Menu)))
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.Radial_Menu)] = "CTRL+SHIFT+Z";
            }

            if (!HotKeys.ContainsKey(THotKeysCore.Name(THotKeysCore.PushToTalk)))
            {
                HotKeys[THotKeysCore.Name(THotKeysCore.PushToTalk)] = "Y";
            }
        }



        /// <summary>
        ///  Serializes this object to disk
        /// </summary>
        /// <param name="checkLoad">Whether to try to load the same data from disk to check that no exception is thrown</param>
        public void Save([MarshalAs(UnmanagedType.U1)] bool checkLoad)
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");
            BBSettings.Save(BBConst.RecordSettingsFileName, this, null, checkLoad);
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        /// <summary>
        /// Deserializes this object from disk and returns as an instance of BBRecordSettings. If the file does not exist a new instance will be initialized with default values.
        /// </summary>
        /// <returns>An instance of BBRecordSettings loaded from disk or a new instance initialized with default settings.</returns>
        public static BBRecordSettings Load()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");
            // The result is dereferenced at once, so BBSettings.Load is expected to return an
            // instance; the summary says it is a default instance when the file is missing.
            var result = (BBRecordSettings)BBSettings.Load(BBConst.RecordSettingsFileName, typeof(BBRecordSettings), null);
            // Runs on every load, so hotkeys added in newer versions show up in older settings
            // files.
            result.FillArraysAndDictionaries();
            // A null Version marks a file written before Version was stored. There, a SavePath
            // equal to the old root default is moved to the "Recordings" subfolder.
            if (result.Version == null)
            {
                // old settings

                // update settings

                if (Directory.Exists(result.SavePath))
                {
                    // GetFullPath can throw on malformed stored paths; a failure only skips the
                    // migration.
                    try
                    {
                        string sOldDefaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos), @"FBX Game Recorder");
                        if (string.Equals(Path.GetFullPath(result.SavePath),
                            Path.GetFullPath(sOldDefaultPath),
                            StringComparison.OrdinalIgnoreCase))
                        {
                            // just change default path
                            result.SetDefaultSavePath();
                        }
                    }
                    catch (Exception ex)
                    {
                        BBLog.Error(MethodInfo.GetCurrentMethod(), "Failed check old default path");
                        BBLog.Exception(MethodInfo.GetCurrentMethod(), ex);
                    }
                }
            }

            // Each rule applies to every file older than its version, so a file older than
            // 2.8.0.1995 resets both the chroma and the noise-reduction values.
            if(result.Version != null)
            {
                if(BBSettings.CompareVersions(result.Version,"2.8.0.1995") < 0)
                {
                    result.fChromaKeyingSensitivity = 0.4f;
                    result.fChromaKeyingSmoothing = 0.2f;
                }
                if (BBSettings.CompareVersions(result.Version, "3.8.0.2223") < 0)
                {
                    result.AudioMicNoiseReductionRate = 10;
                    result.AudioMicNoiseReductionModel = TNoiseReductionModelCore.VoiceNormal;
                }
            }

            // The stamp is written before the folder checks, so the next load skips every
            // migration above.
            result.Version = BBCommon.BBUtils.GetApplicationVersion();

            // we can't finish success saving without valid folders for it
            if (false == Directory.Exists(result.SavePath))
            {
                result.SetDefaultSavePath();
            }

            if (false == Directory.Exists(result.ScreenshotPath))
            {
                result.SetDefaultScreenshotPath();
            }

            if (false == Directory.Exists(result.ExportPath))
            {
                result.SetDefaultExportPath();
            }

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
            return result;
        }


        /// <summary>
        /// Provide chromakey background image
        /// </summary>
        /// <returns>Path to custom image or null for solid color background</returns>
        public string GetChromakeyBackground()
        {
            // Returns null whenever the copied file is missing, and callers then use a solid
            // colour.
            string path = Path.Combine(BBSettings.GetCustomDataPath(), "ChromakeyBackground.png");
            return File.Exists(path) ? path : null;
        }


        /// <summary>
        /// Changes path to image in from external drive to AppData
        /// </summary>
        public void SetChromakeyBackground(string path)
        {
            try
            {
                if (File.Exists(GetChromakeyBackgroundDataPath()))
                    File.Delete(GetChromakeyBackgroundDataPath());
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    using (var image = new Bitmap(path))
                        image.Save(GetChromakeyBackgroundDataPath(), System.Drawing.Imaging.ImageFormat.Png);
                }
            }
            catch(Exception e)
            {
                BBLog.Exception(MethodInfo.GetCurrentMethod(), e);
            }
        }
    }
}
