/*
 * Holds two test switches that default to off and are persisted as XML. Load reads them from
 * HiddenSettings.xml through BBSettings and stamps the running application's version onto the
 * result before returning it.
 */
using System;
using BBCommon;
using BBLogLibraryCore;
using System.Reflection;

namespace GarnoRa
{
    [Serializable()]
    public class BBHiddenSettings
    {
        public string Version;

        public bool UseTestServer =
            false;

        public bool UseTestInstallHookErrorDlg =
            false;

        /// <summary>
        /// Reset runs on construction, so every new instance starts with both switches false.
        /// </summary>
        public BBHiddenSettings()
        {
            Reset();
        }

        public
            void
        Reset()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            UseTestServer =
                false;

            UseTestInstallHookErrorDlg =
                false;

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
        }

        public static
            BBHiddenSettings
        Load()
        {
            BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

            // Whatever Version the file held is replaced below, so callers always see the current
            // application version rather than the stored one.
            var settings =
                (BBHiddenSettings)BBSettings.Load(
                    "HiddenSettings.xml",
                    typeof(BBHiddenSettings),
                    null);

            // Update it here just in case there is/are new field(s)
            settings.Version =
                BBUtils.GetApplicationVersion();

            BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
            return settings;
        }
    }
}
