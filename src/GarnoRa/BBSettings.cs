/*
 * Persists any XmlSerializer-compatible object as a UTF-8 file under the user's application data
 * folder, optionally encrypted with a password. Save serialises in memory, writes a .tmp file, can
 * reload it to verify, copies it over the target, and then turns the temp file into .bak. Load
 * reads the target. If that fails, it copies the bad file aside with the error appended, then
 * tries the .bak and .tmp files, and creates a default instance as a last resort. The two sides
 * share only the naming scheme built by GetPath and Path.ChangeExtension.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using BBLogLibraryCore;
using BBCommon;
using System.Reflection;

namespace GarnoRa
{
	public class BBSettings
	{
		/// <summary>
		/// Public callers always get the recovery path, so the result is a default instance rather
		/// than null when nothing can be read.
		/// </summary>
		public static object Load(string fileName, Type type, string cryptoKey)
		{
			return Load(fileName, type, cryptoKey, true);			
		}

		/// <summary>
		/// With defaultOnFail false (recursive recovery attempts and Save's check), a missing or
		/// unreadable file yields null with no backup copy made.
		/// </summary>
		protected static object Load(string fileName, Type type, string cryptoKey, bool defaultOnFail)
		{
			BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

			string path = GetPath(fileName);
					
			Exception exc = null;

			try
			{
				if (File.Exists(path))
				{
					BBLog.Info(MethodInfo.GetCurrentMethod(), "File exists, load object");

					string serializedObj;
					using (StreamReader rd = new StreamReader(path, System.Text.Encoding.UTF8, false))
						serializedObj = rd.ReadToEnd();

					if (!string.IsNullOrEmpty(cryptoKey))
						serializedObj = BBCommon.BBCrypto.SimpleDecryptWithPassword(serializedObj, cryptoKey);

					XmlSerializer s = new XmlSerializer(type);
					StringReader str = new StringReader(serializedObj);
					object obj = s.Deserialize(str);
					str.Close();

					BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit with loaded object");
					return obj;
				}
			}
			catch (Exception exc2)
			{
				BBLog.Error(MethodInfo.GetCurrentMethod(), "In catch block 1");
				BBLog.Exception(MethodInfo.GetCurrentMethod(), exc2);
				exc = exc2;
			}

			try
			{
				// Reaching here with the file present normally means the first block threw, so the
				// unreadable file is preserved before anything replaces it.
				if (File.Exists(path) && defaultOnFail)
				{
					BBLog.Warning(MethodInfo.GetCurrentMethod(), "Failed to load object from file, do backup");
					string ext = Path.GetExtension(path);
					// The copy is named "<name> yyyy-MM-dd HH_mm" plus the original extension, and
					// the loop appends "_1", "_2" and so on until the name is free.
					string newFileName = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path)) + " " + DateTime.Now.ToString("yyyy-MM-dd HH_mm");
					string fileTag = "";
					int fileTagIdx = 1;
					while (File.Exists(newFileName + fileTag + ext))
						fileTag = "_" + (fileTagIdx++);

					newFileName += fileTag + ext;
					BBLog.Warning(MethodInfo.GetCurrentMethod(), "Backup to: {0}", newFileName);

					File.Copy(path, newFileName);

					// The error details are appended to the copy, not the original, so the copy is
					// no longer valid XML but records why loading failed.
					if (exc != null)
					{
						string exceptionText = "\r\n\r\nException, Message: " + exc.Message;
						exceptionText += "\r\nException, StackTrace: " + exc.StackTrace;

						if (exc.InnerException != null)
						{
							exceptionText += "\r\nInnerException, Message: " + exc.InnerException.Message;
							exceptionText += "\r\nInnerException, StackTrace: " + exc.InnerException.StackTrace;
						}

						using (StreamWriter wr = new StreamWriter(newFileName, true, System.Text.Encoding.UTF8))
						{
							wr.Write(exceptionText);
							wr.Flush();
						}
					}
				}
			}
			catch (Exception exc2)
			{
				BBLog.Error(MethodInfo.GetCurrentMethod(), "In catch block 2");
				BBLog.Exception(MethodInfo.GetCurrentMethod(), exc2);
			}

			if (defaultOnFail)
			{
				BBLog.Warning(MethodInfo.GetCurrentMethod(), "Trying to load from .bak");
				// The recursive call rebuilds the full path from fileName, which yields the same
				// .bak that Save creates next to the target.
				object loadedObj = Load(Path.ChangeExtension(fileName, ".bak"), type, cryptoKey, false);
				if (loadedObj != null)
				{
					BBLog.Warning(MethodInfo.GetCurrentMethod(), "Exit with settings restored from .bak");
					return loadedObj;
				}

				BBLog.Warning(MethodInfo.GetCurrentMethod(), "Trying to load from .tmp");
				loadedObj = Load(Path.ChangeExtension(fileName, ".tmp"), type, cryptoKey, false);
				if (loadedObj != null)
				{
					BBLog.Warning(MethodInfo.GetCurrentMethod(), "Exit with settings restored from .tmp");
					return loadedObj;
				}
				
				BBLog.Warning(MethodInfo.GetCurrentMethod(), "Exit with default object");
				// This needs a public parameterless constructor on the type, and on first run with
				// no files it is the result.
				return Activator.CreateInstance(type);
			}

			BBLog.Warning(MethodInfo.GetCurrentMethod(), "Exit with null");
			return null;
		}

		public static string GetPath(string fileName)
		{
			return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
						BBConst.CompanyName, BBConst.AppNameLongNS, fileName);
		}

		public static void Save(string fileName, object obj, string cryptoKey, bool checkLoad)
		{
			BBLog.Info(MethodInfo.GetCurrentMethod(), "Enter");

			try
			{
				XmlSerializer s = new XmlSerializer(obj.GetType());

				MemoryStream memoryStream = new MemoryStream();
				
				// leaveOpen is true so closing the writer flushes it without closing memoryStream,
				// which is read back just below.
				StreamWriter wr = new StreamWriter(memoryStream, System.Text.Encoding.UTF8, 1024, true);
				s.Serialize(wr, obj);
				wr.Flush();
				wr.Close();
                
                memoryStream.Position = 0;
                StreamReader reader = new StreamReader(memoryStream, System.Text.Encoding.UTF8);
                string settingsToSave = reader.ReadToEnd();
                reader.Close();
                memoryStream.Close();
                
                if (!string.IsNullOrEmpty(cryptoKey))
	    			settingsToSave = BBCommon.BBCrypto.SimpleEncryptWithPassword(settingsToSave, cryptoKey);

				string path = GetPath(fileName);
				string tmpFileName = Path.ChangeExtension(path, ".tmp");

				// This creates the settings folder on the first save.
				BBUtils.TryCreateDirectory(Path.GetDirectoryName(tmpFileName));

                using (StreamWriter wr2 = new StreamWriter(tmpFileName, false, System.Text.Encoding.UTF8))
				{
					wr2.Write(settingsToSave);
					wr2.Flush();
				}

				bool copyTmp = true;

				if (checkLoad)
				{
					// tmpFileName is already absolute, and Path.Combine in GetPath discards
					// earlier parts when a later argument is rooted, so this reloads the same temp
					// file.
					object obj2 = Load(tmpFileName, obj.GetType(), cryptoKey, false);
					if (obj2 == null)
					{
						BBLog.Warning(MethodInfo.GetCurrentMethod(), "Failed loading tmp xml file, leave the existing");
						// The existing target stays untouched and the temp file is left on disk,
						// where Load's .tmp fallback can still find it.
						copyTmp = false;
					}
				}

				if (copyTmp)
				{
					File.Copy(tmpFileName, path, true);
					// Without checkLoad the temp file remains and any older .bak is kept.
					if (checkLoad)
					{
						string bakFileName = Path.ChangeExtension(path, ".bak");
						if (File.Exists(bakFileName))
							File.Delete(bakFileName);
						
						File.Move(tmpFileName, bakFileName);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are swallowed, so callers cannot tell that a save failed.
				BBLog.Exception(MethodInfo.GetCurrentMethod(), ex);
			}

			BBLog.Info(MethodInfo.GetCurrentMethod(), "Exit");
		}

		public static string GetCustomDataPath()
		{
			return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
						BBConst.CompanyName, BBConst.AppNameLongNS, "CustomData");
		}
		
		public static int CompareVersions(string v1, string v2)
		{
			// Parsing uses System.Version, which compares numerically: "1.2" against "1.10" gives
			// -1 because 2 < 10, and "1.2" is less than "1.2.0" because an absent component counts
			// as -1. Malformed input throws.
			return (new Version(v1)).CompareTo(new Version(v2));
		}
	}
}
