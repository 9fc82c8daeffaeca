using UnityEngine;
using Umeng;

public class UmengManager : MonoBehaviour
{
    private bool isPausing = true;

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        Analytics.onResume(Analytics.appkey, Analytics.channelId);
    }

    void OnApplicationPause()
    {
        // Alternates pause and resume on each callback, starting with pause because Awake already
        // reported a resume.
        if (isPausing)
        {
            Analytics.onPause();
        }
        else
        {
            Analytics.onResume(Analytics.appkey, Analytics.channelId);
        }
        isPausing = !isPausing;
    }

    void OnApplicationQuit()
    {
        Analytics.onKillProcess();
    }
}
