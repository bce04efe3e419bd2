/*
 * Keeps the application-wide preferences (window placement, panel opacity, close-button behaviour,
 * home page choice, stream details) as public fields that XmlSerializer can round-trip, and
 * manages one custom background image on disk. Load reads CommonSettings.xml through
 * BBSettings.Load, which falls back to a fresh instance when the file is missing or unreadable,
 * and then stamps the running application version. Save writes the same file through
 * BBSettings.Save. XmlSerializer calls the parameterless constructor before filling fields, so
 * Reset's values survive for any element the file lacks.
 */
using System;
using System.Windows;
using BBLogLibraryCore;
using System.Reflection;
using BBCommon;
using System.IO;

namespace GarnoRa
{
	[Serializable]
	public class YoutubeStreamSettings
	{
		public string Title;
		public string Description;
		public string Tags;
		public int Privacy;
	}

	[Serializable]
	public class BBCommonSettings
	{
		/// <summary>
		/// Load overwrites this with the running application's version, so the value stored in the
		/// file is never what Load hands back.
		/// </summary>
		public string Version;

		public string FBXUserId;
		public string FBXToken;
		
		public bool ShowFeedback;

		public System.Windows.WindowState MainWindowState;
		public System.Windows.Rect MainWindowRect;
		public double PanelOpacity;

		public bool XCloseNoWarning;
		public int XCloseOption;

		public bool FullscreenRecordingSnapToBorders;
			
		public bool InstallHookErrorWarning;

		public bool UseCustomHomeUrl;
		public string CustomHomeUrl;
		/// <summary>
		/// Reset leaves this null, so readers must handle a missing stream block.
		/// </summary>
		public YoutubeStreamSettings YoutubeStream;


		public BBCommonSettings()
		{
			// Reset also runs for every deserialised and fallback instance, which is what gives
			// absent fields their defaults.
			Reset();
		}

		public void Reset()
		{
			BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

			FBXToken = "";
			FBXUserId = "";
			ShowFeedback = true;
		
			MainWindowState = WindowState.Normal;
			MainWindowRect = new Rect(0, 0, 0, 0);
			// The float literal is widened to double, so the stored value is about 0.8500000238
			// rather than exactly 0.85.
			PanelOpacity = 0.85f;
		
			XCloseNoWarning = false;
			XCloseOption = 0;
		
			FullscreenRecordingSnapToBorders = true;

			InstallHookErrorWarning = true;

			UseCustomHomeUrl = false;
			CustomHomeUrl = "";
			YoutubeStream = null;

			// This runs on every construction, so the folder that SetCustomBackground writes into
			// already exists.
			BBUtils.TryCreateDirectory(BBSettings.GetCustomDataPath());

			BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
		}

		string GetCustomBackgroundDataPath()
		{
			return Path.Combine(BBSettings.GetCustomDataPath(), "MainBackground.png");
		}

		public void Save(bool checkLoad)
		{
			BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

			// When checkLoad is true, BBSettings reloads the temporary file before replacing the
			// target and keeps the verified copy as .bak.
			BBSettings.Save("CommonSettings.xml", this, null, checkLoad);

			BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
		}

		public static BBCommonSettings Load()
		{
			BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

			// A null key means the XML is read as plain text.
			BBCommonSettings obj = (BBCommonSettings)BBSettings.Load("CommonSettings.xml", typeof(BBCommonSettings), null);

			obj.Version = BBUtils.GetApplicationVersion();
			
			BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
			return obj;
		}

		public string GetCustomBackground()
		{
			// The caller gets null rather than a path when no background has been stored.
			if (File.Exists(Path.Combine(BBSettings.GetCustomDataPath(), "MainBackground.png")))
				return Path.Combine(BBSettings.GetCustomDataPath(), "MainBackground.png");

			return null;
		}

		public void SetCustomBackground(string path)
		{
			try
			{
				// The old image is deleted first, so a null, empty or nonexistent path simply
				// clears the background.
				if (File.Exists(GetCustomBackgroundDataPath()))
					File.Delete(GetCustomBackgroundDataPath());
							
				// Any format Bitmap can decode is re-encoded as PNG under the fixed name.
				if (!string.IsNullOrEmpty(path) && File.Exists(path))
					using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(path))
						bitmap.Save(GetCustomBackgroundDataPath(), System.Drawing.Imaging.ImageFormat.Png);
			}
			catch (Exception ex)
			{
				// Failures are only logged, so if decoding fails after the delete, the background
				// ends up removed.
				BBLog.Exception(MethodInfo.GetCurrentMethod(), ex);
			}
		}
	}
}
