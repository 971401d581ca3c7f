using System.IO;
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
        /// path itself while no file has it, else the first free "name (2).ext", "name (3).ext", ...
        /// </summary>
        public static string NextAvailableFilename(string path)
        {
            string extension = Path.GetExtension(path);
            string stem = path.Substring(0, path.Length - extension.Length);
            string next = path;
            for (int i = 2; File.Exists(next); i++)
            {
                next = string.Format("{0} ({1}){2}", stem, i, extension);
            }
            return next;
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
