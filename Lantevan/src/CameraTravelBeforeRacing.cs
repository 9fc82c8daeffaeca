using UnityEngine;

/// <summary>
/// Once the cars are loaded, sweeps the camera from in front of the player's car round to behind
/// it, looking at it, then tells the camera (OnTravelEnd) that the travel is over.
/// </summary>
public class CameraTravelBeforeRacing : MonoBehaviour
{
    public Vector3 startOffset = new Vector3(3f, 1f, 6f);
    public Vector3 endOffset = new Vector3(0f, 2f, -6f);
    public float travelTime = 3.5f;

    void Awake()
    {
        RacingLoader.delegateOnLoadFinished += OnLoadFinished;
    }

    void OnDestroy()
    {
        RacingLoader.delegateOnLoadFinished -= OnLoadFinished;
    }

    private void OnLoadFinished(RacingLoader.Context ctx)
    {
        Transform car = ctx.mine.transform;
        transform.parent = car;
        transform.localPosition = startOffset;
        transform.LookAt(car);
        iTween.MoveTo(gameObject, iTween.Hash("position", endOffset, "islocal", true, "time", travelTime,
            "looktarget", car, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "OnTravelEnd"));
    }
}
