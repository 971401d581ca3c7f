using System.Net.NetworkInformation;

namespace SALibrary
{
    public class SAUtil
    {
        /// <summary>
        /// True when a network connection is available.
        /// </summary>
        public static bool IsInternetConnected()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// name with each character that Windows allows in no file or folder name replaced by '_'.
        /// </summary>
        public static string ReplaceFileName(string name)
        {
            foreach (char c in "\\/:*?\"<>|")
                name = name.Replace(c, '_');
            return name;
        }
    }
}
