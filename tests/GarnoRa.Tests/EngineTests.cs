/*
 * Checks the recording engine wrapper through EngineStandIn. Encoder and display queries follow
 * the text written with EngineInput. Engine reports sent through EngineStandIn calls must arrive
 * as the matching BBGamesRecorder events with their fields unpacked. TestFolder gives each test
 * its own folder and an empty engine input, and the assembly turns off test parallelization, so
 * the shared input and environment variables are not raced. Recorders live in using blocks, and
 * one test shows that reports after disposal reach no handler.
 */
using System;
using System.Collections.Generic;
using GarnoRa.StandIn;
using Xunit;

namespace GarnoRa.Tests
{
    public class EngineTests : TestFolder
    {
        [Fact]
        public void EncoderProbesAskTheEngine()
        {
            // Each encoder line names one encoder that the probes must report as usable; an
            // encoder left out, such as LibAvEnc here, must read as unusable.
            EngineInput("encoder IntelH264HWEnc\nencoder AMDVCEEnc\n");
            Assert.True(BBVideo.CanUseIntelH264HWEnc());
            Assert.True(BBVideo.CanUseAMDVCEEnc());
            Assert.False(BBVideo.CanUseLibAvEnc());
            Assert.False(BBVideo.CanUsex264vfwEnc());

            // The new input reverses the earlier answers, so the probes cannot keep a result from
            // the previous input.
            EngineInput("encoder LibAvEnc\n");
            Assert.False(BBVideo.CanUseIntelH264HWEnc());
            Assert.True(BBVideo.CanUseLibAvEnc());
        }

        [Fact]
        public void RecorderRaisesTheEnginesCallbacks()
        {
            // Every handler appends to this one list, so the list order is the order the events
            // were raised in, and the indices below follow the report order.
            List<EventArgs> events = new List<EventArgs>();
            using (BBGamesRecorder recorder = new BBGamesRecorder())
            {
                recorder.StateChanged += (sender, e) => events.Add(e);
                recorder.StatUpdated += (sender, e) => events.Add(e);
                recorder.FileRecorded += (sender, e) => events.Add(e);
                recorder.ClipsProgressChanged += (sender, e) => events.Add(e);
                // The value written to sJSONOut is what the RequestCaptureParameters assertion
                // below expects as its return value.
                recorder.UpdateCaptureParameters += (sender, e) => { events.Add(e); e.sJSONOut = "{\"fps\": 30}"; };

                // The Guid is sent as its 16-byte array and must come back as the same Guid in
                // StatId.
                Guid statId = Guid.NewGuid();
                // The positional arguments are state 3, error 1 and game PID 99, then the four
                // strings and the 1280 by 720 size; the int casts below check that the raw numbers
                // survive the enum conversion.
                EngineStandIn.EngineReportState(3, 1, 99, "Game", "game.exe", "Vulkan", "x264", 1280, 720);
                EngineStandIn.EngineReportStat("fps 30");
                // The marker array holds three values and the count argument is 3, so all three
                // timestamps are expected in MP4MarkersTimestamps.
                EngineStandIn.EngineReportFile("/v/a.mp4", "Game", "/v/raw.mp4", 1500, statId.ToByteArray(), new uint[] { 10, 20, 30 }, 3, true);
                EngineStandIn.EngineReportClipsProgress(1, 5);
                Assert.Equal("{\"fps\": 30}", EngineStandIn.RequestCaptureParameters("{\"game\": \"Game\"}"));

                // Indices 0 to 4 match the five reports above, in the order they were sent.
                BBGamesRecorderStateEventArgs state = Assert.IsType<BBGamesRecorderStateEventArgs>(events[0]);
                Assert.Equal(3, (int)state.State);
                Assert.Equal(1, (int)state.Error);
                Assert.Equal(99u, state.StateDetails.GamePID);
                Assert.Equal("fps 30", Assert.IsType<BBGamesRecorderStatArgs>(events[1]).Stat);
                BBGamesRecorderFileRecordedArgs file = Assert.IsType<BBGamesRecorderFileRecordedArgs>(events[2]);
                // Comparing boxed object arrays checks all six fields in one assertion, so 1500
                // must come back as an int and statId as a Guid, not just as equal values.
                Assert.Equal(new object[] { "/v/a.mp4", "Game", "/v/raw.mp4", 1500, statId, true },
                    new object[] { file.Path, file.GameName, file.SourcePath, file.Duration, file.StatId, file.TimelimitReached });
                Assert.Equal(new uint[] { 10, 20, 30 }, file.MP4MarkersTimestamps);
                BBGamesRecorderClipsProgressArgs progress = Assert.IsType<BBGamesRecorderClipsProgressArgs>(events[3]);
                Assert.Equal(new ulong[] { 1, 5 }, new[] { progress.Current, progress.Total });
                Assert.Equal("{\"game\": \"Game\"}", Assert.IsType<BBGamesRecorderUpdateCaptureParametersArgs>(events[4]).sJSONIn);
            }

            // This report is sent after the using block disposed the recorder; the count staying
            // at 5 shows that disposal detaches the handlers from engine reports.
            EngineStandIn.EngineReportStat("after dispose");
            Assert.Equal(5, events.Count);
        }

        [Fact]
        public void StateDetailsStringsComeFromTheirOwnSlots()
        {
            BBGamesRecorderStateDetails details = null;
            using (BBGamesRecorder recorder = new BBGamesRecorder())
            {
                recorder.StateChanged += (sender, e) => details = e.StateDetails;
                // Each string sits in its own slot, so any mix-up between game name, exe name,
                // graphics engine and encoder would show in the text below.
                EngineStandIn.EngineReportState(0, 0, 1, "The Game", "the.exe", "D3D9", "MSMF", 800, 600);
            }

            // The expected text puts Encoder first and leaves out GamePID, so it fixes both the
            // field order and that omission.
            Assert.Equal("{ Encoder: MSMF, GameExeName: the.exe, GameName: The Game, GraphicsEngine: D3D9, Width: 800, Height: 600 }", details.ToString());
        }

        [Fact]
        public void FileWithoutMarkersHasAnEmptyList()
        {
            uint[] markers = null;
            using (BBGamesRecorder recorder = new BBGamesRecorder())
            {
                recorder.FileRecorded += (sender, e) => markers = e.MP4MarkersTimestamps;
                // A null marker array with a count of 0 must still give handlers an empty array,
                // not null.
                EngineStandIn.EngineReportFile("a", "b", "c", 1, new byte[16], null, 0, false);
            }

            Assert.Empty(markers);
        }

        [Fact]
        public void CaptureParametersGetNoReplyWithoutAnswer()
        {
            using (BBGamesRecorder recorder = new BBGamesRecorder())
            {
                // The request returns null both with no handler and with a handler that leaves
                // sJSONOut unset.
                Assert.Null(EngineStandIn.RequestCaptureParameters("{}"));
                recorder.UpdateCaptureParameters += (sender, e) => { };
                Assert.Null(EngineStandIn.RequestCaptureParameters("{}"));
                // Handlers are combined, so this one runs after the empty one and its answer is
                // returned; the non-ASCII key checks that the text passes through unchanged.
                recorder.UpdateCaptureParameters += (sender, e) => e.sJSONOut = "{\"größe\": 1}";
                Assert.Equal("{\"größe\": 1}", EngineStandIn.RequestCaptureParameters("{}"));
            }
        }

        [Fact]
        public void DisplaysComeFromTheEngine()
        {
            // Each display line holds X, Y, width, height, a 1 or 0 primary flag, and then a name
            // that may contain spaces; a negative X places a display to the left.
            EngineInput("display 0 0 2560 1440 1 Main Screen\ndisplay -1280 100 1280 1024 0 Left\n");
            TFBXDisplayDescriptionCore[] displays = BBGamesRecorder.GetDisplays();

            Assert.Equal(2, displays.Length);
            Assert.Equal(new object[] { "Main Screen", 0, 0, 2560, 1440, true },
                new object[] { displays[0].Name, displays[0].X, displays[0].Y, displays[0].Width, displays[0].Height, displays[0].Primary });
            Assert.Equal(new object[] { "Left", -1280, 100, 1280, 1024, false },
                new object[] { displays[1].Name, displays[1].X, displays[1].Y, displays[1].Width, displays[1].Height, displays[1].Primary });
            // Disposing the same display twice must not throw.
            displays[0].Dispose();
            displays[0].Dispose();
            displays[1].Dispose();
        }
    }
}
