using System;
using System.IO;
using GarnoRa;
using GarnoRa.StandIn;

/// <summary>
/// Uses the library as the recorder application does. Usage: Example.exe [image for the chroma-key
/// background]; the native stand-in reads engine-input.txt beside this program's sources unless
/// GARNORA_ENGINE_INPUT names another file.
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        if (Environment.GetEnvironmentVariable("GARNORA_ENGINE_INPUT") == null)
            EngineStandIn.UseInput(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../engine-input.txt"));

        // Common settings first, as the application loads them at start: they make the CustomData folder.
        BBCommonSettings common = BBCommonSettings.Load();
        common.Save(true);
        // Record settings: load, change, save, load again.
        BBRecordSettings settings = BBRecordSettings.Load();
        settings.SaveLastSeconds = 30;
        // Hotkeys are keyed by the name of the RECORD action, and the same key is used again when
        // reading back.
        settings.HotKeys[THotKeysCore.Name(THotKeysCore.RECORD)] = "CTRL+VK_F9";
        settings.Save(true);
        // The values printed below come from this fresh load, not from settings, so they show what
        // the file holds after Save.
        BBRecordSettings reloaded = BBRecordSettings.Load();
        Console.WriteLine("Settings: {0}", BBSettings.GetPath(BBConst.RecordSettingsFileName));
        Console.WriteLine("  SaveLastSeconds {0}, RECORD hotkey {1}, encoder {2}, save path {3}",
            reloaded.SaveLastSeconds, reloaded.HotKeys[THotKeysCore.Name(THotKeysCore.RECORD)], reloaded.VideoEncoder, reloaded.SavePath);
        if (args.Length > 0)
        {
            // The chroma-key background is set only when an image path is given on the command
            // line.
            reloaded.SetChromakeyBackground(args[0]);
            Console.WriteLine("  Chroma-key background: {0}", reloaded.GetChromakeyBackground());
        }

        // Encoder probes.
        Console.WriteLine("Encoders: Intel H.264 {0}, LibAv {1}, x264vfw {2}, AMD VCE {3}",
            BBVideo.CanUseIntelH264HWEnc(), BBVideo.CanUseLibAvEnc(), BBVideo.CanUsex264vfwEnc(), BBVideo.CanUseAMDVCEEnc());

        // Webcams.
        using (TMFCameraCore camera = new TMFCameraCore())
        {
            TMFCameraSourceCore[] sources = camera.EnumerateSources();
            foreach (TMFCameraSourceCore source in sources)
                Console.WriteLine("Camera {0} ({1}): {2} formats", source.FriendlyName, source.SymbolicLink, camera.EnumerateFormats(source.SymbolicLink).Length);
            if (sources.Length > 0)
            {
                camera.SelectSource(sources[0].SymbolicLink);
                TMFCameraFormatCore[] formats = camera.EnumerateFormats();
                camera.SetFormat(2);
                // TMFCameraFormatCore does not override Equals, so IndexOf matches by reference
                // and prints -1 unless GetFormat returns one of the instances in formats.
                Console.WriteLine("  {0}: format {1} set by index", sources[0].FriendlyName, Array.IndexOf(formats, camera.GetFormat()));
                camera.SetFormat(formats[1]);
                Console.WriteLine("  {0}: format {1} set by format", sources[0].FriendlyName, Array.IndexOf(formats, camera.GetFormat()));
                // The parameters are read, one value is changed, and they are written back, so
                // every other control keeps its current value.
                TMFCameraParamsCore parameters = camera.GetParameters();
                parameters.Brightness.Value = 40;
                camera.SetParameters(parameters);
                Console.WriteLine("  Brightness set to 40, read back {0}; capture active {1}", camera.GetParameters().Brightness.Value, camera.IsCaptureActive());
            }
        }

        // Monitors.
        foreach (TFBXDisplayDescriptionCore display in BBGamesRecorder.GetDisplays())
        {
            // GetDisplays leaves disposal of each display to the caller, and this using does it.
            using (display)
                Console.WriteLine("Display {0}: {1},{2} {3}x{4}{5}", display.Name, display.X, display.Y, display.Width, display.Height, display.Primary ? " primary" : "");
        }

        // Recorder events, reported by the engine stand-in.
        using (BBGamesRecorder recorder = new BBGamesRecorder())
        {
            recorder.StateChanged += (sender, e) => Console.WriteLine("State event: {0}", e);
            recorder.StatUpdated += (sender, e) => Console.WriteLine("Statistics event: {0}", e.Stat);
            recorder.FileRecorded += (sender, e) => Console.WriteLine("File event: {0} ({1}, from {2}), {3} ms, stat {4}, markers [{5}], time limit {6}",
                e.Path, e.GameName, e.SourcePath, e.Duration, e.StatId, string.Join(", ", e.MP4MarkersTimestamps), e.TimelimitReached);
            recorder.ClipsProgressChanged += (sender, e) => Console.WriteLine("Clips progress event: {0} of {1}", e.Current, e.Total);
            recorder.UpdateCaptureParameters += (sender, e) =>
            {
                Console.WriteLine("Capture parameters event: {0}", e.sJSONIn);
                // Whatever the handler stores in sJSONOut becomes the reply that
                // RequestCaptureParameters returns on the last line.
                e.sJSONOut = "{\"fps\": 60}";
            };

            EngineStandIn.EngineReportState(2, 0, 4242, "Space Game", "spacegame.exe", "Direct3D 11", "NVENC", 1920, 1080);
            EngineStandIn.EngineReportStat("fps 59.9, dropped 0");
            EngineStandIn.EngineReportFile("/videos/Space Game 1.mp4", "Space Game", "/videos/raw.mp4", 65000,
                Guid.Parse("8c2b1c4e-1a2b-4c3d-9e8f-0123456789ab").ToByteArray(), new uint[] { 1000, 32000 }, 2, false);
            // This prints "Clips progress event: 3 of 4".
            EngineStandIn.EngineReportClipsProgress(3, 4);
            Console.WriteLine("Engine got the reply: {0}", EngineStandIn.RequestCaptureParameters("{\"game\": \"Space Game\"}"));
        }
    }
}
