/*
 * Holds the account, licence, update and crash-report state of the signed-in user as a
 * serialisable bag of fields with restrictive defaults. Two small helpers sit beside it: a table
 * of hotkey indices with their names, and an attribute read back by reflection. THotKeysCore fills
 * its index fields and name array once in its static constructor, and Name relies on those indices
 * matching array slots. HardwareAttribute.Get finds the member named by the value's ToString, so
 * only values with a single declared name can carry the flag.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GarnoRa
{
	[Serializable]
	public class BBUserDetails : System.ICloneable
	{
		public string UserId;
		public string UserName;
		public string Email;
		public bool FakeEmail;
		public bool Logged;
		public bool BeforeV3User;
		public bool Guest;
		public string PictureUrl;
		
		public uint Timelimit;

		public bool AddWatermark;
		public bool AddWatermarkEdit;

		/// <summary>
		/// This evaluates to 120000, and because it is read in the constructor, changing it affects
		/// only instances created afterwards.
		/// </summary>
		public static uint DefTimelimit = 2*60*1000;

		public string ReleaseVersion;
		public string ReleaseVersionUrl;
		public string ForceupdateVersion;
		public string ForceupdateVersionUrl;

		public BBLicenceStates LicenceState;
		public BBLicenceType LicenceType;
		public DateTime LicenceExpire;
		public DateTime LicencePastdue;
		public bool LicenceRecurringEnabled;
		public string LicenceLastOrderPaymentLink;
		public bool OrderJustPlaced;
		
		public bool SendReportOnCrash;
		public double SendReportOnCrashProb;
		/// <summary>
		/// Clone is shallow, so a clone shares this array with the original.
		/// </summary>
		public string[] StreamingProviders;

		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}

		public BBUserDetails()
		{
			// UserId, PictureUrl, the release and update fields and LicenceLastOrderPaymentLink
			// stay null, and SendReportOnCrashProb stays 0.
			string unknown = "Undefined";
			UserName = unknown;
			Email = unknown;
			FakeEmail = true;
			Logged = false;
			BeforeV3User = true;
			Guest = false;
			
			Timelimit = DefTimelimit;
			AddWatermark = true;
			AddWatermarkEdit = true;

			LicenceState = BBLicenceStates.NoLicence;
			LicenceType = BBLicenceType.Undefined;
			LicenceExpire = DateTime.MinValue;
			LicencePastdue = DateTime.MinValue;
			LicenceRecurringEnabled = false;
			OrderJustPlaced = false;

			SendReportOnCrash = false;
		}
	}
	
	public class THotKeysCore
	{
		public static int RECORD;
		public static int CAPTUREFRAME;
		public static int SAVENLASTSECONDS;
		public static int PAUSE;
		public static int SWITCH_LAYOUT;
		public static int Game_Full_Screen_Layout;
		public static int WebCam_Full_Screen_Layout;
		public static int Game_FullScreen_WebCam_PIP_Layout;
		public static int Game_PIP_WebCam_Full_Screen_Layout;
		public static int Add_Marker;
		public static int Mute_Microphone;
		public static int Radial_Menu;
		public static int PushToTalk;
		
		public static int HOT_KEYS_NUMBER;

		public static string[] HotkeyNames;
	
		
		/// <summary>
		/// HOT_KEYS_NUMBER must be the highest index plus one, so adding a hotkey means a new
		/// index, a bumped count and a name slot.
		/// </summary>
		static THotKeysCore()
		{
			RECORD = 0;
			CAPTUREFRAME = 1;
			SAVENLASTSECONDS = 2;
			PAUSE = 3;
			SWITCH_LAYOUT = 4;
			Game_Full_Screen_Layout = 5;
			WebCam_Full_Screen_Layout = 6;
			Game_FullScreen_WebCam_PIP_Layout = 7;
			Game_PIP_WebCam_Full_Screen_Layout = 8;
			Add_Marker = 9;
			Mute_Microphone = 10;
			Radial_Menu = 11;
			PushToTalk = 12;
			HOT_KEYS_NUMBER = 13;
			
			HotkeyNames = new String[HOT_KEYS_NUMBER];
			HotkeyNames[RECORD] = "RECORD";
			HotkeyNames[CAPTUREFRAME] = "CAPTUREFRAME";
			HotkeyNames[SAVENLASTSECONDS] = "SAVENLASTSECONDS";
			HotkeyNames[PAUSE] = "PAUSE";
			HotkeyNames[SWITCH_LAYOUT] = "SWITCH_LAYOUT";
			HotkeyNames[Game_Full_Screen_Layout] = "Game_Full_Screen_Layout";
			HotkeyNames[WebCam_Full_Screen_Layout] = "WebCam_Full_Screen_Layout";
			HotkeyNames[Game_FullScreen_WebCam_PIP_Layout] = "Game_FullScreen_WebCam_PIP_Layout";
			HotkeyNames[Game_PIP_WebCam_Full_Screen_Layout] = "Game_PIP_WebCam_Full_Screen_Layout";
			HotkeyNames[Add_Marker] = "Add_Marker";
			HotkeyNames[Mute_Microphone] = "Mute_Microphone";
			HotkeyNames[Radial_Menu] = "Radial_Menu";
			HotkeyNames[PushToTalk] = "PushToTalk";
		}
		
		public static String Name(int iIndex)
		{
			// The length check catches HOT_KEYS_NUMBER being reassigned after the array was built.
			// Name(12) returns "PushToTalk", while Name(13) or Name(-1) throws.
			if (iIndex >= 0 && iIndex < HOT_KEYS_NUMBER && HotkeyNames.Length == HOT_KEYS_NUMBER)
			{				
				return HotkeyNames[iIndex];
			}
			else
			{
				throw new Exception(String.Format("Invalid hotkey index {0}", iIndex));
			}
		}
	}

	/// <summary>
	/// The attribute is limited to fields, which is how enum members are declared.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HardwareAttribute : Attribute
	{
		private bool hw;

		/// <summary>
		/// The bool is marshalled as a single byte wherever this crosses into native code.
		/// </summary>
		public HardwareAttribute([MarshalAs(UnmanagedType.U1)] bool hw)
		{
			this.hw = hw;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Get(object enm)
		{
			if (enm != null)
			{
				// A combined flags value such as "A, B" or an undeclared number such as "5" names
				// no member, so Get returns false. Only the first matching member is checked.
				MemberInfo[] memInfo = enm.GetType().GetMember(enm.ToString());
				if (memInfo != null && memInfo.Length > 0)
				{
					HardwareAttribute attribute = (HardwareAttribute)Attribute.GetCustomAttribute(memInfo[0], typeof(HardwareAttribute));
					if (attribute != null)
						return attribute.hw;
				}
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Get(Type tp, string name)
		{
			// The name must match a member exactly, and a null tp throws.
			MemberInfo[] memInfo = tp.GetMember(name);
			if (memInfo != null && memInfo.Length > 0)
			{
				HardwareAttribute attribute = (HardwareAttribute)Attribute.GetCustomAttribute(memInfo[0], typeof(HardwareAttribute));
				if (attribute != null)
					return attribute.hw;
			}
			return false;

		}
		
		public bool IsHarware
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return hw;
			}
		}
	}
}
