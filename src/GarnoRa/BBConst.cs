/*
 * Shared names for the settings folder, settings and statistics files, mutexes and service
 * addresses, kept as public static fields that are not readonly, so any code can reassign them at
 * run time.
 */
namespace GarnoRa
{
	public class BBConst
	{
		/// <summary>
		/// CompanyName and AppNameLongNS form the folder under application data in
		/// BBSettings.GetPath and GetCustomDataPath, so changing either moves where every settings
		/// file is read and written.
		/// </summary>
		public static string CompanyName = "Contoso Studio";
		public static string AppNameLong = "FBX Game Recorder";
		public static string AppNameLongNS = "FBXGameRecorder";
		public static string AppNameShort = "FBX";	
		public static string SendReportUrl2 = "https://logsys.example/api/log/create";
		public static string SendReportEmail = "support@recorder.example";
		public static string FBXWebUrl = "https://users.recorder.example";
		public static string FBXWebUrlTest = "https://test.recorder.example";
		public static string FBXPrimeWebUrl = "https://recorder.example";
		/// <summary>
		/// These names are passed to BBSettings, which swaps their extension for .tmp and .bak
		/// during saving and recovery.
		/// </summary>
		public static string RecordSettingsFileName = "RecordSettings.xml";
		public static string EditorSettingsFileName = "EditorSettings.xml";	
		public static string EditorVisualSettingsFileName = "EditorVisualSettings.xml";
		public static string EditorSoundSettingsFileName = "EditorSoundSettings.xml";
		public static string MovieStatFileName = "MovieStat.dat";
		public static string UsageStatFileName = "UsageStat.dat";
		public static string EditStatFileName = "EditStat.dat";
		public static string CrashFileName = "CrashStat.dat";
		public static string MainRunningMutexName = "FBX BBGameRecorder Running"; // Main app running mutex name
		public static string LogServerRunningMutexName = "FBX BBLogServer Running";
		public static string VideolanX264Folder = "VideolanX264";
	}
}
