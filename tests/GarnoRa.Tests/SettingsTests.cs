/*
 * Covers the shared settings layer. It checks BBSettings path building and version comparison, the
 * BBCommonSettings round-trip and main background, and BBHiddenSettings reading a hand-written
 * file. Other tests cover password-protected saves through BBSettings.Save and Load and the copy
 * behaviour of BBUserDetails, the chroma keying parameters and the state details. Settings paths
 * resolve under XDG_CONFIG_HOME, which TestFolder points at Root/config, so each test's files land
 * in its own temp folder. HardwareAttribute lookups are checked by enum value, by type and name,
 * and for unknown or null input.
 */
using System;
using System.IO;
using Xunit;

namespace GarnoRa.Tests
{
    public class SettingsTests : TestFolder
    {
        /// <summary>
        /// Must match the application folder that settings paths resolve to under Root/config; the
        /// path tests compare against it.
        /// </summary>
        private string AppFolder
        {
            get { return Path.Combine(Root, "config", "Contoso Studio", "FBXGameRecorder"); }
        }

        [Fact]
        public void PathsLieUnderApplicationData()
        {
            // GetPath keeps the subfolders of a relative name beneath the application folder.
            Assert.Equal(Path.Combine(AppFolder, "sub", "a.xml"), BBSettings.GetPath(Path.Combine("sub", "a.xml")));
            Assert.Equal(Path.Combine(AppFolder, "CustomData"), BBSettings.GetCustomDataPath());
        }

        [Fact]
        public void CompareVersionsOrdersAndRejectsOneNumber()
        {
            // Parts compare as numbers, so 10 ranks above 9 even though "10" sorts before "9" as
            // text; a version with a single part is rejected with ArgumentException.
            Assert.True(BBSettings.CompareVersions("2.10.0.0", "2.9.9.9") > 0);
            Assert.Throws<ArgumentException>(() => BBSettings.CompareVersions("3", "3.1"));
        }

        [Fact]
        public void CommonSettingsAndCustomBackground()
        {
            // Load in an empty folder gives defaults with ShowFeedback on and creates the custom
            // data folder.
            BBCommonSettings settings = BBCommonSettings.Load();
            Assert.True(settings.ShowFeedback);
            Assert.True(Directory.Exists(BBSettings.GetCustomDataPath()));
            settings.MainWindowState = System.Windows.WindowState.Maximized;
            settings.MainWindowRect = new System.Windows.Rect(10, 20, 300, 200);
            settings.CustomHomeUrl = "https://home.example";
            settings.Save(true);

            BBCommonSettings loaded = BBCommonSettings.Load();
            Assert.Equal(System.Windows.WindowState.Maximized, loaded.MainWindowState);
            Assert.Equal(new System.Windows.Rect(10, 20, 300, 200), loaded.MainWindowRect);
            Assert.Equal("https://home.example", loaded.CustomHomeUrl);

            Assert.Null(loaded.GetCustomBackground());
            string image = Path.Combine(Root, "background.bmp");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(2, 2))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Bmp);
            // The image is stored as MainBackground.png in the custom data folder, and null clears
            // it.
            loaded.SetCustomBackground(image);
            Assert.Equal(Path.Combine(BBSettings.GetCustomDataPath(), "MainBackground.png"), loaded.GetCustomBackground());
            loaded.SetCustomBackground(null);
            Assert.Null(loaded.GetCustomBackground());
        }

        [Fact]
        public void HiddenSettingsReadTheirFlags()
        {
            Directory.CreateDirectory(AppFolder);
            // The hand-written XML holds only Version and UseTestServer. The flag it lacks loads
            // as false, and Version reads as the running application's version rather than 0.1.
            File.WriteAllText(BBSettings.GetPath("HiddenSettings.xml"),
                "<BBHiddenSettings><Version>0.1</Version><UseTestServer>true</UseTestServer></BBHiddenSettings>");

            BBHiddenSettings settings = BBHiddenSettings.Load();
            Assert.True(settings.UseTestServer);
            Assert.False(settings.UseTestInstallHookErrorDlg);
            Assert.Equal(BBCommon.BBUtils.GetApplicationVersion(), settings.Version);
        }

        [Fact]
        public void EncryptedSettingsNeedTheirPassword()
        {
            BBUserDetails details = new BBUserDetails { UserName = "player one", Timelimit = 5 };
            // When saved with a password, the file must not contain the user name as plain text.
            BBSettings.Save("User.xml", details, "secret", true);
            string stored = File.ReadAllText(BBSettings.GetPath("User.xml"));
            Assert.DoesNotContain("player one", stored);

            // Loading with the same password restores both fields.
            BBUserDetails loaded = (BBUserDetails)BBSettings.Load("User.xml", typeof(BBUserDetails), "secret");
            Assert.Equal("player one", loaded.UserName);
            Assert.Equal(5u, loaded.Timelimit);

            // With the .bak removed, a wrong password leaves Load only the defaults, whose
            // UserName is Undefined.
            File.Delete(BBSettings.GetPath("User.bak"));
            BBUserDetails fallback = (BBUserDetails)BBSettings.Load("User.xml", typeof(BBUserDetails), "wrong");
            Assert.Equal("Undefined", fallback.UserName);
        }

        [Fact]
        public void UserDetailsDefaultsAndShallowClone()
        {
            BBUserDetails details = new BBUserDetails();
            Assert.Equal(BBLicenceStates.NoLicence, details.LicenceState);
            Assert.Equal(BBLicenceType.Undefined, details.LicenceType);
            Assert.Equal(120000u, details.Timelimit);
            Assert.True(details.AddWatermark);
            details.StreamingProviders = new[] { "rtmp" };

            // Clone is shallow: changing the copy's UserName leaves the original alone, but both
            // share the same StreamingProviders array instance.
            BBUserDetails copy = (BBUserDetails)details.Clone();
            copy.UserName = "other";
            Assert.Equal("Undefined", details.UserName);
            Assert.Same(details.StreamingProviders, copy.StreamingProviders);
        }

        [Fact]
        public void HardwareAttributeMarksHardwareEncoders()
        {
            Assert.True(HardwareAttribute.Get(BBVideoEncoder.NVENC));
            Assert.False(HardwareAttribute.Get(BBVideoEncoder.x264));
            // An undefined enum value and null both give false instead of throwing, as does an
            // unknown name in the type-and-name overload.
            Assert.False(HardwareAttribute.Get((BBVideoEncoder)42));
            Assert.False(HardwareAttribute.Get(null));
            Assert.True(HardwareAttribute.Get(typeof(BBVideoEncoder), "NVENC"));
            Assert.False(HardwareAttribute.Get(typeof(BBVideoEncoder), "MSMF"));
            Assert.False(HardwareAttribute.Get(typeof(BBVideoEncoder), "Missing"));
        }

        [Fact]
        public void ChromaKeyingParamsAndStateDetailsCopy()
        {
            TMFCameraD3D9PreviewChromaKeyingParamsCore keying = new TMFCameraD3D9PreviewChromaKeyingParamsCore(0.3f, 0.6f, 128, 0xFF00FF00u);
            TMFCameraD3D9PreviewChromaKeyingParamsCore clone = (TMFCameraD3D9PreviewChromaKeyingParamsCore)keying.Clone();
            TMFCameraD3D9PreviewChromaKeyingParamsCore created = keying.CreateNew();
            // The source is disposed before the checks, so the clone and the CreateNew result must
            // each hold their own values.
            keying.Dispose();
            foreach (TMFCameraD3D9PreviewChromaKeyingParamsCore copy in new[] { clone, created })
            {
                Assert.NotSame(keying, copy);
                Assert.Equal(new object[] { 0.3f, 0.6f, (byte)128, 0xFF00FF00u }, new object[] { copy.fSensitivity, copy.fSmoothing, copy.ui8Opacity, copy.ui32CustomColor });
            }

            BBGamesRecorderStateDetails details = new BBGamesRecorderStateDetails { GamePID = 7, GameName = "G", GameExeName = "g.exe", GraphicsEngine = "GL", Encoder = "E", Width = 640, Height = 480 };
            // GamePID is set but does not appear in the text.
            Assert.Equal("{ Encoder: E, GameExeName: g.exe, GameName: G, GraphicsEngine: GL, Width: 640, Height: 480 }", details.ToString());
            // Renaming the original leaves the clone's GameName unchanged, and GamePID is carried
            // over.
            BBGamesRecorderStateDetails detailsCopy = (BBGamesRecorderStateDetails)details.Clone();
            details.GameName = "H";
            Assert.Equal("G", detailsCopy.GameName);
            Assert.Equal(7u, detailsCopy.GamePID);
        }
    }
}
