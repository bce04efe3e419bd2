// Stand-in for the maker's BBCommon library, which no package registry serves: only the members
// GarnoRa calls.
using System;
using System.IO;
using System.Reflection;

namespace BBCommon
{
    public static class BBUtils
    {
        /// <summary>
        /// Creates the folder and its parents; false when that fails.
        /// </summary>
        public static bool TryCreateDirectory(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The version of the running application (its entry assembly), as System.Version text.
        /// Where there is no entry assembly, as in a test runner's app domain, the caller's.
        /// </summary>
        public static string GetApplicationVersion()
        {
            Assembly application = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            return application.GetName().Version.ToString();
        }
    }
}
