/*
 * Exercises how BBRecordSettings persists. A save followed by Load must round-trip values.
 * Save(true) leaves a .bak and removes the .tmp, while Save(false) keeps the .tmp and writes no
 * .bak. Load falls back from the main file to .bak, then .tmp, then defaults, and keeps copies of
 * unreadable files named RecordSettings followed by a space and a suffix. Other tests cover the
 * one-time move of legacy hotkey properties into HotKeys, version-gated migrations, resetting
 * folders that no longer exist, hotkey name bounds and the PNG copy of the chroma key background.
 */
using System;
using System.IO;
using Xunit;

namespace GarnoRa.Tests
{
    public class RecordSettingsTests : TestFolder
    {
        /// <summary>
        /// Hotkey dictionaries are keyed by the name string for an index, not by the index itself.
        /// </summary>
        private static string Key(int hotkey)
        {
            return THotKeysCore.Name(hotkey);
        }

        [Fact]
        public void SavedSettingsLoadBack()
        {
            // With no file yet, Load gives defaults: RECORD is preset, all HOT_KEYS_NUMBER entries
            // are present, and SavePath already exists on disk.
            BBRecordSettings settings = BBRecordSettings.Load();
            Assert.Equal("CTRL+VK_F12", settings.HotKeys[Key(THotKeysCore.RECORD)]);
            Assert.Equal(THotKeysCore.HOT_KEYS_NUMBER, settings.HotKeys.Count);
            Assert.True(Directory.Exists(settings.SavePath));
            settings.SaveLastSeconds = 45;
            settings.HotKeys[Key(THotKeysCore.PushToTalk)] = "CTRL+Y";
            settings.ChromakeyColor = System.Windows.Media.Color.FromRgb(1, 2, 3);
            // Save(true) is the call the file checks below pin down: a .bak is left and the .tmp
            // is gone.
            settings.Save(true);

            Assert.True(File.Exists(Path.ChangeExtension(SettingsFile("RecordSettings.xml"), ".bak")));
            Assert.False(File.Exists(Path.ChangeExtension(SettingsFile("RecordSettings.xml"), ".tmp")));
            BBRecordSettings loaded = BBRecordSettings.Load();
            Assert.Equal(45, loaded.SaveLastSeconds);
            Assert.Equal("CTRL+Y", loaded.HotKeys[Key(THotKeysCore.PushToTalk)]);
            // Only the blue channel is checked; FromRgb(1, 2, 3) puts 3 in B.
            Assert.Equal(3, loaded.ChromakeyColor.B);
            // The loaded Version equals the running application's version.
            Assert.Equal(BBCommon.BBUtils.GetApplicationVersion(), loaded.Version);
        }

        [Fact]
        public void SaveWithoutCheckLoadKeepsTmpAndMakesNoBak()
        {
            // Save(false) keeps the .tmp and makes no .bak, yet Load still reads the saved value
            // back.
            new BBRecordSettings { SaveLastSeconds = 12 }.Save(false);

            string path = SettingsFile("RecordSettings.xml");
            Assert.True(File.Exists(Path.ChangeExtension(path, ".tmp")));
            Assert.False(File.Exists(Path.ChangeExtension(path, ".bak")));
            Assert.Equal(12, BBRecordSettings.Load().SaveLastSeconds);
        }

        [Fact]
        public void LoadFallsBackToBakThenTmpThenDefaults()
        {
            string path = SettingsFile("RecordSettings.xml");
            // After these two saves, .bak holds 11 from the first save and .tmp holds 22 from the
            // second, because Save(false) does not refresh .bak; the main file is then overwritten
            // with text that is not XML.
            new BBRecordSettings { SaveLastSeconds = 11 }.Save(true);
            new BBRecordSettings { SaveLastSeconds = 22 }.Save(false);
            File.WriteAllText(path, "not xml");

            Assert.Equal(11, BBRecordSettings.Load().SaveLastSeconds);
            // The unreadable main file is kept as exactly one copy, holding the bad text followed
            // by the exception message.
            string copy = Assert.Single(Directory.GetFiles(Path.GetDirectoryName(path), "RecordSettings *.xml"));
            string copied = File.ReadAllText(copy);
            Assert.StartsWith("not xml", copied);
            Assert.Contains("Exception, Message:", copied);

            // Corrupting .bak as well makes Load skip to .tmp, which still holds 22.
            File.WriteAllText(Path.ChangeExtension(path, ".bak"), "not xml either");
            Assert.Equal(22, BBRecordSettings.Load().SaveLastSeconds);

            File.Delete(Path.ChangeExtension(path, ".tmp"));
            // With .tmp deleted too, Load gives the default of 10, and three copies exist after
            // the three fallback loads.
            Assert.Equal(10, BBRecordSettings.Load().SaveLastSeconds);
            Assert.Equal(3, Directory.GetFiles(Path.GetDirectoryName(path), "RecordSettings *.xml").Length);
        }

        [Fact]
        public void LegacyHotkeysMoveIntoHotKeysOnce()
        {
            BBRecordSettings settings = new BBRecordSettings();
            // PAUSE is set in HotKeys and Radial_Menu is removed, while the legacy RecordHotKey
            // and PauseHotKey properties are set alongside.
            settings.HotKeys[Key(THotKeysCore.PAUSE)] = "CTRL+P";
            settings.HotKeys.Remove(Key(THotKeysCore.Radial_Menu));
            settings.RecordHotKey = "ALT+R";
            settings.PauseHotKey = "";
            settings.Save(true);

            BBRecordSettings loaded = BBRecordSettings.Load();
            // After Load, the legacy RecordHotKey value has replaced the RECORD entry and
            // RecordHotKey is null. The empty PauseHotKey leaves the CTRL+P entry alone, and the
            // removed Radial_Menu entry is back with its default.
            Assert.Equal("ALT+R", loaded.HotKeys[Key(THotKeysCore.RECORD)]);
            Assert.Equal("CTRL+P", loaded.HotKeys[Key(THotKeysCore.PAUSE)]);
            Assert.Equal("CTRL+SHIFT+Z", loaded.HotKeys[Key(THotKeysCore.Radial_Menu)]);
            Assert.Null(loaded.RecordHotKey);

            // A further save and load keep the new RECORD value, so the migration does not run
            // again once the legacy property is cleared.
            loaded.HotKeys[Key(THotKeysCore.RECORD)] = "ALT+F1";
            loaded.Save(true);
            Assert.Equal("ALT+F1", BBRecordSettings.Load().HotKeys[Key(THotKeysCore.RECORD)]);
        }

        /// <summary>
        /// Saves under the given Version with sensitivity 0.9 and noise reduction 50, applies any
        /// extra change, and returns what Load reads back, so the results show which migrations
        /// that version triggered.
        /// </summary>
        private static BBRecordSettings SavedAs(string version, Action<BBRecordSettings> change)
        {
            BBRecordSettings settings = new BBRecordSettings();
            settings.Version = version;
            settings.fChromaKeyingSensitivity = 0.9f;
            settings.AudioMicNoiseReductionRate = 50;
            change?.Invoke(settings);
            settings.Save(true);
            return BBRecordSettings.Load();
        }

        [Fact]
        public void EveryMigrationNewerThanTheFileApplies()
        {
            // For 2.7 both values are reset, sensitivity to 0.4 and noise reduction to 10. For 3.0
            // only the noise reduction is reset, and for 3.8.0.2223 neither is, so each migration
            // applies only to files older than its own version.
            BBRecordSettings before2_8 = SavedAs("2.7.0.0", null);
            Assert.Equal(0.4f, before2_8.fChromaKeyingSensitivity);
            Assert.Equal(10, before2_8.AudioMicNoiseReductionRate);

            BBRecordSettings before3_8 = SavedAs("3.0.0.0", null);
            Assert.Equal(0.9f, before3_8.fChromaKeyingSensitivity);
            Assert.Equal(10, before3_8.AudioMicNoiseReductionRate);

            BBRecordSettings current = SavedAs("3.8.0.2223", null);
            Assert.Equal(0.9f, current.fChromaKeyingSensitivity);
            Assert.Equal(50, current.AudioMicNoiseReductionRate);
        }

        [Fact]
        public void FileWithoutVersionMovesTheOldDefaultSavePath()
        {
            string videos = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
            // A file with no version whose SavePath is this folder under MyVideos gets Recordings
            // appended, while any other existing folder is kept as it is.
            string oldDefault = Path.Combine(videos, "FBX Game Recorder");
            Directory.CreateDirectory(oldDefault);

            BBRecordSettings loaded = SavedAs(null, s => s.SavePath = oldDefault);
            Assert.Equal(Path.Combine(oldDefault, "Recordings"), loaded.SavePath);

            string own = Path.Combine(Root, "own");
            Directory.CreateDirectory(own);
            Assert.Equal(own, SavedAs(null, s => s.SavePath = own).SavePath);
        }

        [Fact]
        public void MissingFoldersAreResetToTheDefaults()
        {
            BBRecordSettings defaults = new BBRecordSettings();
            // The two missing folders go back to the defaults of a fresh instance, while
            // ExportPath is kept because Root exists.
            BBRecordSettings loaded = SavedAs("4.0", s =>
            {
                s.SavePath = Path.Combine(Root, "gone");
                s.ScreenshotPath = Path.Combine(Root, "gone2");
                s.ExportPath = Root;
            });
            Assert.Equal(defaults.SavePath, loaded.SavePath);
            Assert.Equal(defaults.ScreenshotPath, loaded.ScreenshotPath);
            Assert.Equal(Root, loaded.ExportPath);
        }

        [Fact]
        public void HotkeyNameOutOfRangeThrows()
        {
            // Valid indices run from 0 to HOT_KEYS_NUMBER - 1, the last being PushToTalk; an index
            // on either side of that range throws exactly Exception, not a subclass.
            Assert.Equal("PushToTalk", THotKeysCore.Name(THotKeysCore.HOT_KEYS_NUMBER - 1));
            Assert.Throws<Exception>(() => THotKeysCore.Name(THotKeysCore.HOT_KEYS_NUMBER));
            Assert.Throws<Exception>(() => THotKeysCore.Name(-1));
        }

        [Fact]
        public void ChromakeyBackgroundIsCopiedAsPng()
        {
            new BBCommonSettings();
            string image = Path.Combine(Root, "green.bmp");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(4, 4))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Bmp);
            BBRecordSettings settings = new BBRecordSettings();
            Assert.Null(settings.GetChromakeyBackground());

            // The bitmap is copied to ChromakeyBackground.png in the custom data folder and
            // re-encoded, as the PNG signature in its first four bytes shows.
            settings.SetChromakeyBackground(image);
            string stored = settings.GetChromakeyBackground();
            Assert.Equal(Path.Combine(BBSettings.GetCustomDataPath(), "ChromakeyBackground.png"), stored);
            byte[] bytes = File.ReadAllBytes(stored);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new[] { bytes[0], bytes[1], bytes[2], bytes[3] });

            // Passing null clears the background again.
            settings.SetChromakeyBackground(null);
            Assert.Null(settings.GetChromakeyBackground());
        }
    }
}
