/*
 * Shows a notice banner whose text scrolls from right to left. Show sets the text, parks it at the
 * right edge and activates the banner, and can also slide the text panel in while the icon scales
 * up. Update then scrolls the text every frame and loops it, firing the callback from
 * SetMsgEndEvent on each loop. The length setter keeps the root, clip mask, panel and icon in
 * step.
 */
using System;
using UnityEngine;
using System.Collections;

public class TopBarNoticeTipsView : MonoBehaviour
{
	[SerializeField]
	NativeTextSprite _text;
	[SerializeField]
	Rectangle _clipMask;
	[SerializeField]
	RGBARectangle _textWrapper;
	[SerializeField]
	GameObject _icon;
	Action _onMsgEnd;
	float _length = 300.0f;
	public bool isTouchIntercept = true;
	
	public float length
	{
		get
		{
			return _length;
		}
		set
		{
			_length = value;
			GetComponent<Rectangle>().Size = new Vector2(_length, 50.0f);
			_clipMask.Size = new Vector2(_length, 40.0f);
			_clipMask.GetComponent<RectMesh>().SetSize(_length, 40.0f);
			_textWrapper.SetSize(_length, 40.0f);
			// Keeps the icon 23 units inside the left edge for whatever width was set.
			Utils.SetLocalPosition(_icon, new Vector2(-_length / 2.0f + 23.0f, 0.0f));
		}
	}
	
	void Awake()
	{
		GetComponent<TouchableObject>().SetDownEvent(() => {
			if (isTouchIntercept)
			{
				return true;
			}
			return false;
		});
	}
	
	public void Show(string text, bool needAnimation = false)
	{
		// Stops any slide-in that is still running, so a repeated Show starts its animation from
		// the beginning.
		StopAllCoroutines();
		_text.text = text;
		_text.transform.localPosition = new Vector3(length / 2.0f, 0.0f, -1.0f);
		gameObject.SetActive(true);
		if (needAnimation)
		{
			StartCoroutine(ShowCoroutine());
		}
	}
	
	public void SetMsgEndEvent(Action action)
	{
		_onMsgEnd = action;
	}
	
	IEnumerator ShowCoroutine()
	{
		_textWrapper.transform.localPosition = new Vector3(-length, 0.0f, 2.0f);
		_icon.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
		iTween.ScaleTo(_icon, new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
		iTween.MoveTo(_textWrapper.gameObject, iTween.Hash("islocal", true, "x", 0, "time",0.5f));
		yield return new WaitForSeconds(0.5f);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	IEnumerator HideCoroutine()
	{
		yield return StartCoroutine(AnimationUtils.RectMeshFadeOut(this.transform, 0.5f, 1.0f, 0.0f, 0.0f));
		gameObject.SetActive(false);
	}
	
	float textLength
	{
		get
		{
			return _text.textMesh.LocalSize.x * _text.transform.localScale.x;
		}
	}

	void Update()
	{
		// The text loops once its right end passes a point 50 units inside the left edge. With
		// length 300 and text 200 wide starting at x 150, that means x below -300, which comes
		// after 450 units, or 9 seconds at 50 units per second.
		if (_text.transform.localPosition.x + textLength < -length / 2 + 50.0f)
		{
			_text.transform.localPosition = new Vector3(length / 2.0f, 0.0f, -1.0f);
			if (_onMsgEnd != null)
				_onMsgEnd();
		}
		_text.transform.localPosition -= new Vector3(Time.deltaTime * 50.0f, 0.0f, 0.0f);
	}

	public static TopBarNoticeTipsView Load()
	{
		GameObject go = Instantiate(UIPrefabManager.Load("Commons/TopBarNoticeTipsView", false, false)) as GameObject;
		return go.GetComponent<TopBarNoticeTipsView>();
	}
}
