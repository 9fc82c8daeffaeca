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

    void OnApplicationPause(bool pauseStatus)
    {
        // Reports pause and resume only when the engine's pause state changes; the first report
        // is a pause because Awake already reported a resume.
        if (pauseStatus != isPausing)
        {
            return;
        }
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
