using System;
using Xunit;

namespace GarnoRa.Tests
{
    public class CameraTests : TestFolder
    {
        /// <summary>
        /// "Front Camera" has formats 0 to 2, and formats 0 and 2 carry the same numbers. "Second"
        /// has a single format. The pick-by-value test relies on that repeated format.
        /// </summary>
        private const string Input = "camera-system 1\n" +
            "camera Front Camera|usb#front\nformat 640 480 30\nformat 1280 720 30\nformat 640 480 30\n" +
            "camera Second|usb#second\nformat 320 240 15\n";

        [Fact]
        public void WebcamSourcesFormatsAndParameters()
        {
            EngineInput(Input);
            using (TMFCameraCore camera = new TMFCameraCore())
            {
                TMFCameraSourceCore[] sources = camera.EnumerateSources();
                Assert.Equal(new[] { "Front Camera", "Second" }, Array.ConvertAll(sources, s => s.FriendlyName));
                Assert.Equal(new[] { "usb#front", "usb#second" }, Array.ConvertAll(sources, s => s.SymbolicLink));

                camera.SelectSource("usb#front");
                TMFCameraFormatCore[] formats = camera.EnumerateFormats();
                // With three formats, indexes 0 to 2 exist and 3 is one past the end.
                Assert.Equal(3, formats.Length);
                Assert.True(camera.FormatExists(2));
                Assert.False(camera.FormatExists(3));
                Assert.True(camera.SetFormat(1));
                // This uses Same rather than Equal, so the current format must be the very object
                // from the array listed above, not a fresh copy.
                Assert.Same(formats[1], camera.GetFormat());
                Assert.False(camera.IsCaptureActive());

                TMFCameraParamsCore parameters = camera.GetParameters();
                parameters.Brightness.Value = 40;
                parameters.Focus.Value = -3;
                camera.SetParameters(parameters);
                TMFCameraParamsCore stored = camera.GetParameters();
                // Contrast was never set and still reads 0, while Focus keeps the negative -3 as
                // given.
                Assert.Equal(new[] { 40, 0, -3 }, new[] { stored.Brightness.Value, stored.Contrast.Value, stored.Focus.Value });
                // The second camera still reads 0, so the values set while the front camera was
                // selected are stored for that source only.
                Assert.Equal(0, camera.GetParameters("usb#second").Brightness.Value);

                camera.Rotate180 = true;
                camera.Opacity = 0.5;
                Assert.True(camera.Rotate180);
                Assert.Equal(0.5, camera.Opacity);
            }
        }

        [Fact]
        public void SetFormatOutOfRangeKeepsTheCurrentFormat()
        {
            EngineInput(Input);
            using (TMFCameraCore camera = new TMFCameraCore())
            {
                camera.SelectSource("usb#front");
                camera.SetFormat(1);
                // Both one past the end and a negative index are refused. Index 1, the format
                // chosen before, stays current.
                Assert.False(camera.SetFormat(3));
                Assert.False(camera.SetFormat(-1));
                Assert.Same(camera.EnumerateFormats()[1], camera.GetFormat());
            }
        }

        [Fact]
        public void SetFormatByFormatPicksTheFirstEqualOne()
        {
            EngineInput(Input);
            using (TMFCameraCore camera = new TMFCameraCore())
            {
                camera.SelectSource("usb#front");
                TMFCameraFormatCore[] formats = camera.EnumerateFormats();
                // formats[2] has the same numbers as formats[0]. Setting it makes the first equal
                // entry, index 0, current rather than index 2.
                Assert.True(camera.SetFormat(formats[2]));
                Assert.Same(formats[0], camera.GetFormat());
                Assert.True(camera.SetFormat(formats[1]));
                Assert.Same(formats[1], camera.GetFormat());
                TMFCameraFormatCore other = camera.EnumerateFormats("usb#second")[0];
                camera.SelectSource("usb#front");
                // A format from the second camera matches no front-camera entry, so setting it
                // fails.
                Assert.False(camera.SetFormat(other));
                // Selecting the same source again keeps its current format, index 1.
                Assert.Same(camera.EnumerateFormats()[1], camera.GetFormat());
            }
        }

        [Fact]
        public void FormatsAreCachedPerSource()
        {
            EngineInput(Input);
            using (TMFCameraCore camera = new TMFCameraCore())
            {
                TMFCameraFormatCore[] first = camera.EnumerateFormats("usb#front");
                // The appended format line falls under the last camera, Second, so only that list
                // could grow, from one format to two.
                EngineInput(Input + "format 1 2 3\n");
                // usb#front was read once before the input changed, so its list comes back
                // unchanged.
                Assert.Equal(first, camera.EnumerateFormats("usb#front"));
                Assert.Equal(2, camera.EnumerateFormats("usb#second").Length);
                Assert.Equal(3, camera.EnumerateFormats("usb#front").Length);
            }
        }

        [Fact]
        public void GetFormatIsNullPastTheNewSourcesList()
        {
            EngineInput(Input);
            using (TMFCameraCore camera = new TMFCameraCore())
            {
                camera.SelectSource("usb#front");
                camera.SetFormat(2);
                camera.SelectSource("usb#second");
                // Index 2 was current on the front camera, but Second has only one format. Index 2
                // is past its list, so no format is current.
                Assert.Null(camera.GetFormat());
            }
        }

        [Fact]
        public void OpacityOutsideZeroToOneBecomesOpaque()
        {
            using (TMFCameraCore camera = new TMFCameraCore())
            {
                // 1.5 and -0.2 both lie outside 0 to 1, and each reads back as 1.0. So -0.2
                // becomes fully opaque instead of being clamped to 0.
                camera.Opacity = 1.5;
                Assert.Equal(1.0, camera.Opacity);
                camera.Opacity = -0.2;
                Assert.Equal(1.0, camera.Opacity);
            }
        }

        [Fact]
        public void UnusableCameraSystemGivesEmptyResults()
        {
            // The camera lines stay in the input, but with camera-system 0 every query below comes
            // back empty, false or null.
            EngineInput(Input.Replace("camera-system 1", "camera-system 0"));
            // No using block here, so that Dispose can be called twice at the end. The test
            // expects the second call not to throw.
            TMFCameraCore camera = new TMFCameraCore();
            // Selecting a source on an unusable camera system must not throw either.
            camera.SelectSource("usb#front");

            Assert.Empty(camera.EnumerateSources());
            Assert.Empty(camera.EnumerateFormats());
            Assert.False(camera.FormatExists(0));
            Assert.Null(camera.GetFormat());
            Assert.Null(camera.GetParameters());
            Assert.False(camera.IsCaptureActive());
            camera.Dispose();
            camera.Dispose();
        }
    }
}
