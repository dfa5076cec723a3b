using System.Net.NetworkInformation;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>The network state.</summary>
    public class Net
    {
        /// <summary>True when a network connection is up.</summary>
        public bool NetWorkStatus()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
