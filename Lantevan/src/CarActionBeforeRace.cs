/*
 * Rolls the cars up to the start line once loading finishes. Each car is placed 10 units behind
 * its start position, and a tweened value running from -10 to 0 is turned into per-update
 * distances passed to Car.Run, so the wheels spin as it moves. Meanwhile the camera tweens to a
 * fixed pose over 4 s and the racing UI is disabled. When the player's car tween completes, the
 * controller is told that the start action is done.
 */
using UnityEngine;

public class CarActionBeforeRace : MonoBehaviour
{
    private Car _myCar;
    private Car _oppCar;
    /// <summary>
    /// Both start at -10 to match the tween's from value, so the first update moves only the change
    /// since then.
    /// </summary>
    private float _lastMyPos = -10;
    private float _lastOppPos = -10;

    void Awake()
    {
        RacingLoader.delegateOnLoadFinished += OnLoadFinished;
    }

    void OnDestroy()
    {
        RacingLoader.delegateOnLoadFinished -= OnLoadFinished;
    }

    void OnLoadFinished(RacingLoader.Context context)
    {
        _myCar = context.mine;
        context.mine.transform.position = GameConstant.StartPositionOfMyCar-new Vector3(0,0,10);
        // The player's tween starts after a 0.5 s delay and is the only one with a completion
        // callback. The opponent's tween has no delay, so it finishes first without triggering
        // OnComplete.
        iTween.ValueTo(context.mine.gameObject, iTween.Hash("from", -10, "to", 0,
                                                                   "time", 3,
                                                                   "delay", 0.5f,
                                                                   "onupdate", "OnMyCarUpdate",
                                                                   "onupdatetarget", gameObject,
                                                                   "easetype", iTween.EaseType.easeInOutQuad,
                                                                   "oncompletetarget", gameObject,
                                                                   "oncomplete", "OnComplete"));
        if (context.opponent != null)
        {
            _oppCar = context.opponent;
            context.opponent.transform.position = GameConstant.StartPositionOfOppCar - new Vector3(0, 0, 10);
            iTween.ValueTo(context.opponent.gameObject, iTween.Hash("from", -10, "to", 0,
                                                                     "time", 3,
                                                                     "onupdate", "OnOppCarUpdate",
                                                                     "onupdatetarget", gameObject,
                                                                     "easetype", iTween.EaseType.easeInOutQuad
                                                                     ));
        }
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", new Vector3(5.04f,1.612f,0.44f), "time", 4));
        iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", new Vector3(17.47f, 248.16f, 356f), "time", 4));
        RacingUIController.disableUI();
    }

    void OnComplete()
    {
        RacingController.DoneStartAction();
        // Replays and auto-start races go straight on to Ready.
        if (RacingController.myReplay!=null || RacingController.autoStart)
        {
            RacingController.Ready();
        }
    }

    void OnMyCarUpdate(float pos)
    {
        // Example: successive values -10, -7.5 and -4 give Run distances of 2.5 and 3.5; over the
        // whole tween the distances sum to 10.
        float dis = pos - _lastMyPos;
        _myCar.Run(dis);
        _lastMyPos = pos;
    }

    void OnOppCarUpdate(float pos)
    {
        float dis = pos - _lastOppPos;
        _oppCar.Run(dis);
        _lastOppPos = pos;
    }
}
