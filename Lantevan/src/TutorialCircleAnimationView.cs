/*
 * Plays a looping highlight pulse with two sprites placed at one point. Show places both sprites,
 * resets their scale and starts an iTween value tween. Each frame that tween calls OnValueUpdate,
 * which works out each sprite's scale and alpha from the tweened value. Hide stops every iTween on
 * this object and deactivates it, and Load creates an instance from a prefab.
 */
using UnityEngine;

/// <summary>
/// チュートリアルボタンハイライトのアニメーションView
/// </summary>
public class TutorialCircleAnimationView : MonoBehaviour
{
	[SerializeField] private Sprite _circleIn;   // 内側の円（ボタンと同じサイズで張り付く）
	[SerializeField] private Sprite _circleOut;  // 外側の円（炸裂する）
	[SerializeField] private float _cycleTime = 1.0f; // アニメーションの1ループにかかる時間

    /// <summary>
    /// アニメーション開始
    /// </summary>
	public void Show(Vector3 pos)
	{
		gameObject.SetActive(true);
		
		// 配置
		_circleIn.transform.localPosition = pos;
		_circleOut.transform.localPosition = pos;
		
		// 初期化
		_circleIn.transform.localScale = new Vector3(1f, 1f, 1f);
		_circleOut.transform.localScale = new Vector3(1f, 1f, 1f);
		
		Play();
	}
	
	void Play()
	{
        // The value runs 0 to 2 once a second and loops, ignoring time scale, so one cycle is two
        // phases that OnValueUpdate tells apart at 1.
        iTween.ValueTo(
            gameObject, 
            iTween.Hash(
                "from", 0, 
                "to", 2, 
                "time", 1.0f, 
                "easetype", iTween.EaseType.linear,
                "ignoretimescale", true ,
                "onupdate", "OnValueUpdate",
                "looptype", iTween.LoopType.loop
            )
       );
	}

    void OnValueUpdate(float t)
    {
        // Over the whole cycle the inner circle shrinks from full size to zero, e.g. t=0.5 gives
        // 0.75.
        _circleIn.transform.localScale = new Vector3(1f-t/2f, 1f-t/2f, 1f);
        
        // Alpha has no jump at t=1, but the outer circle's scale jumps from 0 to 1. At t=0.5 the
        // outer circle is 0.25 wide at alpha 0.5; at t=1.5 it is 0.75 wide at alpha 0.5.
        if (t < 1) {
            _circleIn.meshWrapper.Color = new Color(1, 1, 1, t);
            _circleOut.meshWrapper.Color = new Color(1, 1, 1, 1-t);
            _circleOut.transform.localScale = new Vector3(0.5f-t/2f, 0.5f-t/2f, 1f);
        } else {
            _circleIn.meshWrapper.Color = new Color(1, 1, 1, 2-t);
            _circleOut.meshWrapper.Color = new Color(1, 1, 1, t-1);
            _circleOut.transform.localScale = new Vector3(1.5f-t/2f, 1.5f-t/2f, 1f);
        }
    }
	
	/// <summary>
    /// アニメーションを停止
    /// </summary>
	public void Hide()
	{
		iTween.Stop(this.gameObject);
		gameObject.SetActive(false);
	}

    /// <summary>
    /// プレハブから読み込み
    /// </summary>
    public static TutorialCircleAnimationView Load()
    {
        GameObject go = Instantiate(UIPrefabManager.Load("Tutorial/TutorialCircleAnimationView", false, false)) as GameObject;
        return go.GetComponent<TutorialCircleAnimationView>();
    }
}
