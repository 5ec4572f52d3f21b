// Stand-in for UnityEngine.Application: the device the game runs on, as the host sets it.
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get; set; } = true;

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        public static string persistentDataPath { get; set; } = System.IO.Path.GetTempPath();

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Gives only local-area or none; Unity can also report ReachableViaCarrierDataNetwork.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static void OpenURL(string url) => System.Console.WriteLine("Application: open " + url);
    }
}
