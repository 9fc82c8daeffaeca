/*
 * Modal start-of-tutorial dialog. Awake hides it and fills in localized texts. Show fades it in
 * over 0.5 s, ignoring time scale, then runs a looping boot animation: the acc sprite shrinks and
 * lights up, four dots appear one after another, and a performance panel pops in and out. The end
 * of each panel shrink calls AniBoot again, so the loop repeats until Hide. The OK button fades in
 * once and runs the setup callback before hiding the dialog.
 */
using UnityEngine;
using System.Collections;
using System;

public class TutorialBootDialog : MonoBehaviour
{
	[SerializeField]
	private GameObject _dialog;

	[SerializeField]
	private Sprite _bg;
	
	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private CommonButton _okBtn;
	
	[SerializeField]
	private NativeTextSprite _okBtnLabel;
	
	[SerializeField]
	private Sprite _performanceBG;

	[SerializeField]
	private Sprite _performance;

	[SerializeField]
	private Sprite _dashBar;

	[SerializeField]
	private Sprite[] _dots;

	[SerializeField]
	private Sprite _acc;
	
	[SerializeField]
	private Sprite _accHighLight;
	
	[SerializeField]
	private NativeTextSprite _title;

	[SerializeField]
	private NativeTextSprite _description;

	void Awake(){
		_mask.touchableObject.SetDownEvent(()=>{ return true; });
		transform.localPosition = new Vector3(0, 0, -180f);
		// The dialog starts inactive; isHidden reads this state through activeInHierarchy.
		gameObject.SetActive(false);
		
		_title.text = StringConfig.GetString("tutorialStartTipsTitle");
		_title.GetComponent<TextScaleFit>().Fit();

		// The description is wrapped to a width of 225.
		_description.SetTextWithLimitWidth(StringConfig.GetString("tutorialStartTipsContent"), 225);
	}
	
	public void Setup(TutorialBootDialogSetting setting)
	{
		SetOkEvent(setting.onOK);
	}
	
	void SetOkEvent(Action onOK)
	{
		// The caller's callback runs before Hide, so it still sees the dialog as active.
		_okBtn.touchableObject.SetClickEvent(()=>{
			if(onOK != null)
				onOK();
			Hide();
		});
	}

	public bool isHidden
	{
		get{
			return !gameObject.activeInHierarchy;
		}
	}
	
	void OnAlphaUpdate(float alpha)
	{
		// The mask tops out at 0.8 opacity; for example, alpha 0.5 gives the mask 0.4.
		_mask.meshWrapper.alpha = alpha * 0.8f;
		_bg.meshWrapper.alpha = alpha;
		_dashBar.meshWrapper.alpha = alpha;
		_acc.meshWrapper.alpha = alpha;
		_title.textMesh.alpha = alpha;
		_description.textMesh.alpha = alpha;
	}
	
	/// <summary>
	/// Init differs from Reset in also zeroing the fade and hiding and locking the OK button. Reset
	/// runs on every loop, so a shown OK button stays up.
	/// </summary>
	void Init()
	{
		OnAlphaUpdate(0);

		_performanceBG.gameObject.SetActive(false);
		_performance.gameObject.SetActive(false);
		foreach(Sprite a in _dots)
			a.gameObject.SetActive(false);
		_acc.transform.localScale = new Vector3(0.85f, 0.85f, 1);
		_accHighLight.gameObject.SetActive(false);
		_okBtn.gameObject.SetActive(false);
		_okBtn.touchableObject.isTouchAble = false;
	}

	void Reset()
	{
		_performanceBG.gameObject.SetActive(false);
		_performance.gameObject.SetActive(false);
		foreach(Sprite a in _dots)
			a.gameObject.SetActive(false);
		_acc.transform.localScale = new Vector3(0.85f, 0.85f, 1);
		_accHighLight.gameObject.SetActive(false);
	}

	public void Show()
	{
		Init ();
		gameObject.SetActive(true);
		// This stops tweens on the _dialog child; the fade below runs on this GameObject.
		iTween.Stop(_dialog);
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 1,
			"time", 0.5f,
			"onupdate", "OnAlphaUpdate",
			"oncomplete", "OnShowComplete",
			"ignoretimescale", true			
		));
	}

	void OnShowComplete()
    {
		AniBoot();
    }

	void AniBoot()
    {
		Reset ();

		StartCoroutine (RoutineAniBoot ());
	}
	
	/// <summary>
	/// Timeline from AniBoot: at 0.25 s the acc shrinks to 0.7 and lights up. The dots appear at
	/// 0.35, 0.45, 0.55 and 0.65 s, and the panel starts at 0.65 s. The OK button comes at 1.65 s.
	/// _dots must hold at least four entries.
	/// </summary>
	IEnumerator RoutineAniBoot()
    {
		yield return new WaitForSeconds(0.25f);
		_acc.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		_accHighLight.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		_dots[0].gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		_dots[1].gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		_dots[2].gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		_dots[3].gameObject.SetActive(true);
		
		ShowPerformance ();

		yield return new WaitForSeconds(1f);
		
		ShowOKBtn();
    }
	
	/// <summary>
	/// The panel background opens vertically from 0 to 0.65 in 0.5 s, holds, and closes between 1
	/// and 1.5 s. The label slides from x -28.5 to -95.5, then to -162.5, fading in and then out.
	/// The loop therefore restarts about 2.15 s after each AniBoot, after that run's OK-button step
	/// has passed.
	/// </summary>
	void ShowPerformance()
    {
		_performanceBG.gameObject.SetActive(true);
		_performance.gameObject.SetActive(true);
		_performanceBG.transform.localScale = new Vector3(0.65f, 0f, 1);
		_performance.meshWrapper.alpha = 0;
		_performance.transform.localPosition = new Vector3(-28.5f, 99, -1);
		
		iTween.ScaleTo(
			_performanceBG.gameObject,
			iTween.Hash(
				"scale", new Vector3 (0.65f, 0.65f, 1),
				"time", 0.5f,
				"islocal", true,
				"easetype", iTween.EaseType.easeOutExpo
		));
		iTween.ScaleTo(
			_performanceBG.gameObject,
			iTween.Hash(
				"scale", new Vector3 (0.65f, 0f, 1),
				"time", 0.5f,
				"islocal", true,
				"delay", 1f,
				"oncomplete", "OnAniminationComplete",
				"oncompletetarget", this.gameObject,
				"easetype", iTween.EaseType.easeOutExpo
		));

		iTween.MoveTo(
			_performance.gameObject,
			iTween.Hash(
				"position", new Vector3 (-95.5f, 99, -1),
				"time", 0.5f,
                "islocal", true,
				"easetype", iTween.EaseType.easeOutElastic
		));
		iTween.MoveTo(
			_performance.gameObject,
			iTween.Hash(
				"position", new Vector3 (-162.5f, 99, -1),
				"time", 0.5f,
				"islocal", true,
				"easetype", iTween.EaseType.easeInOutBack,
				"delay", 1f
		));

		iTween.ValueTo(
			gameObject,
			iTween.Hash(
				"from", 0,
				"to", 1,
				"time", 0.5f,
				"easetype", iTween.EaseType.easeOutExpo,
				"onupdate", "OnAniLabel"
		));

		iTween.ValueTo(
			gameObject,
			iTween.Hash(
				"from", 1,
				"to", 0,
				"time", 0.5f,
				"easetype", iTween.EaseType.linear,
				"delay", 1f,
				"onupdate", "OnAniLabel"
		));
    }

	private void OnAniminationComplete()
    {
		AniBoot ();
    }

	void OnAniLabel(float a)
    {
		_performance.meshWrapper.alpha = a;
    }
	
	void ShowOKBtn()
    {
		// Later loops reach this again; the guard keeps the button from fading in a second time.
		if(_okBtn.gameObject.activeSelf)
			return;

		_okBtn.gameObject.SetActive(true);
		_okBtn.sprite.meshWrapper.alpha = 0;
		_okBtnLabel.textMesh.alpha = 0;
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 1,
			"time", 0.5f,
			"easetype", iTween.EaseType.easeOutExpo,
			"onupdate", "OnAniOKBtn",
			"oncomplete", "OnAniOKBtnComplete"
		));
	}
	
	void OnAniOKBtnComplete()
    {
		// Clicks are accepted only once the fade-in has finished.
		_okBtn.touchableObject.isTouchAble = true;
	}
	
	void OnAniOKBtn(float alpha)
    {
		_okBtn.sprite.meshWrapper.alpha = alpha;
		_okBtnLabel.textMesh.alpha = alpha;
	}
	
	public void Hide()
	{
		// Stopping coroutines halts the pending boot steps; deactivating the object also stops its
		// loop.
		StopAllCoroutines();
		iTween.Stop(_dialog);
		gameObject.SetActive(false);
	}
}
