/*
 * Places a pulsing touch target at a given x,y with z -170. With an onTouch callback it becomes
 * touchable, claims touch-downs and calls onTouch on click; without one it stays untouchable. Show
 * loops alpha 0↔1 every 0.5 s, ignoring time scale, and Hide stops that loop and deactivates the
 * object.
 */
using UnityEngine;

public class TutorialBootStrap : BaseMonoBehaviour
{
	public void Setup(TutorialBootStrapSetting setting)
    {
		transform.localPosition = new Vector3(setting.position.x, setting.position.y, -170f);
		sprite.meshWrapper.alpha = 0;

		if(setting.onTouch != null)
        {
			touchableObject.isTouchAble = true;
			SetTouchEvent(setting.onTouch);
		}else{
			touchableObject.isTouchAble = false;
		}
	}

	void SetTouchEvent(System.Action onTouch)
    {
		touchableObject.SetDownEvent(()=>{
			return true;
		});

		touchableObject.SetClickEvent(()=>{
			if(onTouch != null)
                onTouch();
		});
	}

	public void Show()
    {
		sprite.meshWrapper.alpha = 0;
		gameObject.SetActive(true);
		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 1,
			"onupdate", "OnAnimUpdate",
			"looptype", iTween.LoopType.pingPong,
			"islocal", true,
			"time", 0.5f,
			"ignoretimescale", true
		));
    }

    void OnAnimUpdate(float t)
    {
		sprite.meshWrapper.alpha = t;
	}

	public void Hide()
	{
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
    }
}
