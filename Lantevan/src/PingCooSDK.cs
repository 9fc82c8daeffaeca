/*
 * A thin static facade that forwards each call unchanged to PingCooAndroid; here BoxShow takes no
 * default for its callback, but a null one is still passed through.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class PingCooSDK
{
    public static void Setup(string appId, string key, string userId)
    {
        PingCooAndroid.Setup(appId, key, userId);
    }

    public static void ShowAchievement(Dictionary<string, string> info, string adpath, Action success, Action<int, string> error)
    {
        PingCooAndroid.ShowAchievement(info, adpath, success, error);
    }

    public static void BoxShow(string boxId, Action callback)
    {
        PingCooAndroid.BoxShow(boxId, callback);
    }
    

    public static void Destroy()
    {
        PingCooAndroid.Destroy();
    }
    
}
