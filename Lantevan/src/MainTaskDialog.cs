/*
 * Renders a main-task panel from a MainTaskDialogSetting and closes it when any of its buttons is
 * pressed. Awake builds three award boxes from one prefab, and Setup must run after Awake because
 * SetAward repositions those boxes. Setup pushes the settings into the title, the target and
 * description text, the progress bar, the award layout and the button callbacks. Each button runs
 * its optional callback and then Hide. OnShow pops the panel in and fades a dark mask, and OnHide
 * updates TopNotificationChecker.checkTask from the current main task's completion.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;
using System.Linq;
using UnityEngine;

public class MainTaskDialog : IDialog
{
	[SerializeField] GameObject _dialog;
	[SerializeField] RGBARectangle _mask;
	
	[SerializeField] Sprite9 _titleBg;
	[SerializeField] TextureRegion _normalTitleBg;
	[SerializeField] TextureRegion _completeTitleBg;
	[SerializeField] NativeTextSprite _title;
	[SerializeField] CommonButton _closeBtn;
	[SerializeField] NativeRichText _target;
	[SerializeField] NativeTextSprite _description;
	[SerializeField] NativeTextSprite _progress;
	[SerializeField] GameObject _scroll;

	[SerializeField] GameObject _awardBar;
	[SerializeField] GameObject PrefabMainTaskAwardBox;
	MainTaskAwardBox _goldBox;
	MainTaskAwardBox _cashBox;
	MainTaskAwardBox _gloryBox;
	
	[SerializeField] CommonButtonWithMask _skipBtn;
	[SerializeField] CommonButtonWithMask _goBtn;
	[SerializeField] CommonButtonWithMask _getButton;
	
	void Awake()
	{
		// All three boxes start at the same spot under the award bar; SetAward later hides the
		// zero-valued ones and spreads out the rest.
		_goldBox = (Instantiate(PrefabMainTaskAwardBox) as GameObject).GetComponent<MainTaskAwardBox>();
		_goldBox.transform.parent = _awardBar.transform;
		_goldBox.transform.localPosition = new Vector3(0,35,-1.5f);
		_goldBox.awardType = AwardType.Gold;
		_goldBox.needPlus = false;
		_goldBox.hasHighLight = false;
		
		_cashBox = (Instantiate(PrefabMainTaskAwardBox) as GameObject).GetComponent<MainTaskAwardBox>();
		_cashBox.transform.parent = _awardBar.transform;
		_cashBox.transform.localPosition = new Vector3(0,35,-1.5f);
		_cashBox.awardType = AwardType.Dollor;
		_cashBox.needPlus = false;
		_cashBox.hasHighLight = false;
		
		_gloryBox = (Instantiate(PrefabMainTaskAwardBox) as GameObject).GetComponent<MainTaskAwardBox>();
		_gloryBox.transform.parent = _awardBar.transform;
		_gloryBox.transform.localPosition = new Vector3(0,35,-1.5f);
		_gloryBox.awardType = AwardType.Point;
		_gloryBox.needPlus = false;
		_gloryBox.hasHighLight = false;
		
	}
	
    public void Setup(MainTaskDialogSetting setting)
	{
		// canSkip is applied before hasCompleteTask on purpose: the canSkip setter can re-activate
		// the skip button, and hasCompleteTask = true must hide it again afterwards. Swapping the
		// two lines would show Skip on a completed task.
		title = setting.title;
		canSkip = setting.canSkip;
		hasCompleteTask = setting.hasComplete;
		
		SetCloseEvent(setting.onClose);
		
		target = setting.target;
		description = setting.description;
		
		SetProgress(setting.stepNow, setting.stepTotal);
		
		SetAward(setting.gold, setting.cash, setting.glory);
		
		SetSkipEvent(setting.onSkip);
		
		SetGoEvent(setting.onGo);
		
		SetGetRewardEvent(setting.onGet);
	}
	
	string title
	{
		set
		{
			_title.text = value;
		}
	}

	void SetCloseEvent(Action onClose)
	{
		// The supplied callback runs first and Hide runs after it, so the callback still sees the
		// dialog active. A null callback just closes the dialog.
		_closeBtn.touchableObject.SetClickEvent(delegate {
			if(onClose != null) 
				onClose();
			
			Hide();
		});
	}
	
	string target
	{
		set
		{
			// 200 is the width limit passed to the rich-text layout for the target line; the
			// description below uses 230.
			_target.SetRichTextWidthLimitWidth(value, 200);
		}
	}
	
	string description
	{
		set
		{
			_description.SetTextWithLimitWidth(value, 230);
		}
	}
	
	/// <summary>
	/// Shows "now/total" text and stretches the scroll bar's x scale to the fraction done. For
	/// example, 3 and 4 give "3/4" and a scale of 0.75, while 5 and 4 are clamped to 1. A total of
	/// 0 or less gives 0, which avoids dividing by zero.
	/// </summary>
	void SetProgress(int now, int total)
	{
		_progress.text = now + "/" + total;
		
		float percent;
		if(total <= 0)
		{
			percent = 0;
		}
		else
		{
			// Multiplying by 1.0f forces float division; plain int division would give 0 for any
			// now below total.
			percent = now * 1.0f / total;
		}
		if(percent > 1)
			percent = 1;
		
		_scroll.transform.localScale = new Vector3(percent, 1, 1);
	}
	
	/// <summary>
	/// Boxes whose amount is above zero are collected in the fixed order gold, cash, glory, then
	/// laid out by count. For example, gold 100 and glory 5 put gold at x -105 and glory at x -4,
	/// both at 0.6 scale. With nothing above zero, all three stay hidden and none is moved.
	/// </summary>
	void SetAward(int gold, int cash, int glory)
	{
		_goldBox.awardValue = gold;
		_cashBox.awardValue = cash;
		_gloryBox.awardValue = glory;
		
		_goldBox.gameObject.SetActive(gold > 0);
		_cashBox.gameObject.SetActive(cash > 0);
		_gloryBox.gameObject.SetActive(glory > 0);

		var list = new System.Collections.Generic.List<GameObject>();
		if(gold > 0)
		{
			list.Add(_goldBox.gameObject);
		}
		if(cash > 0)
		{
			list.Add(_cashBox.gameObject);
		}
		if(glory > 0)
		{
			list.Add(_gloryBox.gameObject);
		}
		
		if(list.Count == 1)
		{
			list[0].transform.localScale = new Vector3(0.6f,0.6f,1);
			list[0].transform.localPosition = new Vector3(-58,21,-2);
		}
		else if(list.Count == 2)
		{
			list[0].transform.localScale = new Vector3(0.6f,0.6f,1);
			list[1].transform.localScale = new Vector3(0.6f,0.6f,1);
			
			// Each later box gets a slightly smaller z, which keeps their depth order distinct
			// where they overlap.
			list[0].transform.localPosition = new Vector3(-105,21,-1.5f);
			list[1].transform.localPosition = new Vector3(-4,21,-1.6f);
		}
		else if(list.Count == 3)
		{
			// With three boxes the scale drops to 0.4 so that all of them fit in the bar.
			list[0].transform.localScale = new Vector3(0.4f,0.4f,1);
			list[1].transform.localScale = new Vector3(0.4f,0.4f,1);
			list[2].transform.localScale = new Vector3(0.4f,0.4f,1);
			
			list[0].transform.localPosition = new Vector3(-120,21,-1.5f);
			list[1].transform.localPosition = new Vector3(-55,21,-1.6f);
			list[2].transform.localPosition = new Vector3(10,21,-1.7f);
		}
	}
	
	
	bool canSkip
	{
		set
		{
			// With Skip visible, the Go button is centred at x 0 with a 2.5 width factor. Without
			// Skip, Go moves to x -50 and doubles to 5 to fill the space. The button sprite and
			// its press mask are scaled together so the mask keeps matching the button.
			_skipBtn.gameObject.SetActive(value);
			if(value)
			{
				_goBtn.transform.localPosition = new Vector3(0,0,-1);
				
				_goBtn.GetComponent<Sprite9>().meshWrapper.ScaleFactor = new Vector2(2.5f, 1);
				_goBtn.pressMask.meshWrapper.ScaleFactor = new Vector2(2.5f, 1);
			}
			else
			{
				_goBtn.transform.localPosition = new Vector3(-50,0,-1);
				
				_goBtn.GetComponent<Sprite9>().meshWrapper.ScaleFactor = new Vector2(5f, 1);
				_goBtn.pressMask.meshWrapper.ScaleFactor = new Vector2(5f, 1);
			}
		}
	}
	
	void SetSkipEvent(Action onSkip)
	{
		_skipBtn.touchableObject.SetClickEvent(delegate {
			if(onSkip != null)
				onSkip();
			
			Hide();
		});
	}
	
	void SetGoEvent(Action onGo)
	{
		_goBtn.touchableObject.SetClickEvent(delegate {
			if(onGo != null)
				onGo();
			
			Hide();
		});
	}
	
	void SetGetRewardEvent(Action onGet)
	{
		_getButton.touchableObject.SetClickEvent(delegate {
			if(onGet != null)
				onGet();
			
			Hide();
		});
	}
	
	public bool hasCompleteTask
	{
		set
		{
			// Go and Get are mutually exclusive: a completed task offers Get instead of Go, and it
			// also hides Skip and swaps in the completed title background.
			_goBtn.gameObject.SetActive(!value);
			_getButton.gameObject.SetActive(value);
			
			if(value)
			{
				_skipBtn.gameObject.SetActive(false);
				_titleBg.SetImageRegion(_completeTitleBg);
			}
			else
			{
				_titleBg.SetImageRegion(_normalTitleBg);
			}
		}
	}
	
	protected override void OnShow ()
	{
		gameObject.SetActive(true);
		
		// Stopping any running tween first keeps a half-finished animation from fighting the new
		// one when the dialog is reopened quickly.
		iTween.Stop(_dialog);
		_dialog.transform.localScale = new Vector3(0,0,1);
		_mask.meshWrapper.Color = new Color(0,0,0,0);
		
		iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1,1,1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		// Over 0.2s iTween calls OnMaskUpdate by name on this object with alpha values from 0 to
		// 0.8. Renaming that method would silently stop the fade.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.8f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0,0,0,alpha);
	}
		
	protected override void OnHide()
	{
		iTween.Stop(_dialog);
		gameObject.SetActive(false);
		
		// checkTask ends up as the inverse of isCompleted. When there is no main task, the flag is
		// left as it was.
		if (TaskData.mainTask != null)
		{
			if (TaskData.mainTask.isCompleted)
				TopNotificationChecker.checkTask = false;
			else
				TopNotificationChecker.checkTask = true;
		}
	}

	public bool isVisible ()
	{
		// activeInHierarchy is also false when a parent is inactive, even if this object itself is
		// active.
		return gameObject.activeInHierarchy;
	}
}

public class MainTaskDialogSetting
{
	public Action onClose;
	
	public string title = "Title";
	public string target = "Target";
	public string description = "Description";
	
	public int stepNow = 0;
	/// <summary>
	/// The defaults give a "0/1" progress bar, no award boxes, no Skip button and a Go button.
	/// </summary>
	public int stepTotal = 1;
	
	public int gold = 0;
	public int cash = 0;
	public int glory = 0;
	
	public bool canSkip = false;
	public bool hasComplete = false;
	
	public Action onSkip;
	public Action onGo;
	public Action onGet;
}
