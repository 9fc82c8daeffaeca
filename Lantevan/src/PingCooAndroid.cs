/*
 * Bridges C# calls to a Java class through Unity's JNI wrappers, handing each call's arguments to
 * a static method of that class. Setup and BoxShow queue their call onto the current Android
 * activity's UI thread through RunOnUiThread, while ShowAchievement and Destroy call from
 * whichever thread invokes them. Results come back as Java-side callbacks: AdInfoInterface carries
 * success or error for ShowAchievement, and an AndroidJavaRunnable wraps the BoxShow callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PingCooAndroid
{
    /// <summary>
    /// Java reaches onSuccessed and onError by method name through the proxy, so renaming them
    /// stops delivery; a null delegate makes that callback a no-op.
    /// </summary>
    public class AdInfoInterface : AndroidJavaProxy
    {
        Action test;
        Action<int, string> error;

        public AdInfoInterface(Action a, Action<int, string> b)
            : base("cn.com.pingcoo.interfaces.ADInfoInterface")
        {
            test = a;
            error = b;
        }

        void onSuccessed()
        {
            if (test != null)
            {
                test();
            }
        }

        void onError(int a, string b)
        {
            if (error != null)
            {
                error(a, b);
            }
        }
    }

    #region Native C# Code

    /// <summary>
    /// Fetches the current activity from UnityPlayer and posts the action as a Runnable, so it runs
    /// later on the UI thread, not before this method returns.
    /// </summary>
    static void RunOnUiThread(System.Action action)
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("runOnUiThread", new AndroidJavaRunnable(() => action()));
            }
        }
    }

    public static void Setup(string appId, string key, string userId)
    {
        RunOnUiThread(() =>
        {
            using (AndroidJavaClass pjSdk = new AndroidJavaClass("com.lantevan.unity.pingcoosdk.PingCooSDK"))
            {
                pjSdk.CallStatic("setup", appId, key, userId);
            }
        });
    }

    public static void ShowAchievement(Dictionary<string, string> info, string adpath, Action success, Action<int, string> error)
    {
        // Every entry is copied into the JSONObject as a string value; a null info throws at the
        // loop before any Java call.
        AndroidJavaObject data = new AndroidJavaObject("org.json.JSONObject");
        foreach (string key in info.Keys)
        {
            data.Call<AndroidJavaObject>("put", key, info[key]);
        }

        using (AndroidJavaClass pjSdk = new AndroidJavaClass("com.lantevan.unity.pingcoosdk.PingCooSDK"))
        {
            pjSdk.CallStatic("showAchievement", data, adpath, new AdInfoInterface(success, error));
        }
    }

	public static void BoxShow(string boxId, Action callback = null)
    {
        RunOnUiThread(() =>
        {
            using (AndroidJavaClass pjSdk = new AndroidJavaClass("com.lantevan.unity.pingcoosdk.PingCooSDK"))
            {
                // The callback defaults to null, so the runnable checks it before invoking.
                pjSdk.CallStatic("boxShow", boxId, new AndroidJavaRunnable(() =>
                {
                    if (callback != null)
                    {
                        callback();
                    }
                }));
            }
        });
    }

    public static void Destroy()
    {
        using (AndroidJavaClass pjSdk = new AndroidJavaClass("com.lantevan.unity.pingcoosdk.PingCooSDK"))
        {
            pjSdk.CallStatic("destroy");
        }
    }
    #endregion
}
