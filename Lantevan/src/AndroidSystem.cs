using UnityEngine;

/// <summary>
/// Device facts the Android build reads from the Java side (the player's account e-mail, the kind
/// of network). Off a device the Java class answers nothing, so email is empty and the network is
/// told from Unity's reachability.
/// </summary>
public static class AndroidSystem
{
    private const string JavaClass = "com.lantevan.jallabex.AndroidSystem";

    public static string email
    {
        get
        {
            using (AndroidJavaClass system = new AndroidJavaClass(JavaClass))
            {
                return system.CallStatic<string>("getEmail") ?? string.Empty;
            }
        }
    }

    public static string networkState
    {
        get
        {
            using (AndroidJavaClass system = new AndroidJavaClass(JavaClass))
            {
                string state = system.CallStatic<string>("getNetworkState");
                if (state != null) return state;
            }
            switch (Application.internetReachability)
            {
                case NetworkReachability.ReachableViaLocalAreaNetwork: return "WIFI";
                case NetworkReachability.ReachableViaCarrierDataNetwork: return "MOBILE";
            }
            return "NONE";
        }
    }
}
