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
    }
}
