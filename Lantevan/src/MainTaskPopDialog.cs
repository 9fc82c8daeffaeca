/*
 * Shows a "new task" popup with a title, a target line, up to three highlighted award boxes, and
 * Later and Go buttons. Awake creates the award boxes at 0.7 scale from a prefab, and Setup then
 * fills the text, lays out the boxes and wires both buttons. Each button runs its optional
 * callback and then closes the popup. Opening plays the same pop-in and mask fade as the main task
 * dialog, and closing only stops the tween and deactivates the object.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public class MainTaskPopDialog : IDialog
{
	[SerializeField] GameObject _dialog;
	[SerializeField] RGBARectangle _mask;

	[SerializeField] NativeTextSprite _title;
	[SerializeField] NativeRichText _target;

	[SerializeField] GameObject _panelBar;
	[SerializeField] GameObject PrefabMainTaskAwardBox;
	MainTaskAwardBox _goldBox;
	MainTaskAwardBox _cashBox;
	MainTaskAwardBox _gloryBox;

	[SerializeField] CommonButton _laterBtn;
	[SerializeField] CommonButton _goBtn;

	void Awake()
	{
		// The scale is fixed once here, because SetAward in this class only moves the boxes and
		// never rescales them.
		_goldBox = (Instantiate(PrefabMainTaskAwardBox) as GameObject).GetComponent<MainTaskAwardBox>();
		_goldBox.transform.parent = _panelBar.transform;
		_goldBox.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		_goldBox.transform.localPosition = new Vector3(0,-7,-1.5f);
		_goldBox.awardType = AwardType.Gold;
		_goldBox.needPlus = false;
		_goldBox.hasHighLight = true;
		
		_cashBox = (Instantiate(PrefabMainTaskAwardBox) as GameObject).GetComponent<MainTaskAwardBox>();
		_cashBox.transform.parent = _panelBar.transform;
		_cashBox.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		_cashBox.transform.localPosition = new Vector3(0,-7,-1.5f);
		_cashBox.awardType = AwardType.Dollor;
		_cashBox.needPlus = false;
		_cashBox.hasHighLight = true;
		
		_gloryBox = (Instantiate(PrefabMainTaskAwardBox) as GameObject).GetComponent<MainTaskAwardBox>();
		_gloryBox.transform.parent = _panelBar.transform;
		_gloryBox.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		_gloryBox.transform.localPosition = new Vector3(0,-7,-1.5f);
		_gloryBox.awardType = AwardType.Point;
		_gloryBox.needPlus = false;
		_gloryBox.hasHighLight = true;
	}
	
	public void Setup(MainTaskPopDialogSetting setting)
	{
		title = setting.title;
		target = setting.target;
		
		SetAward(setting.gold, setting.cash, setting.glory);
		
		SetLaterEvent(setting.onLater);
		
		SetGoEvent(setting.onGo);
	}
	
	string title
	{
		set
		{
			// The localized "TaskNew" string and a space come before the given title, so passing
			// "Find key" shows that string followed by " Find key".
			_title.text = StringConfig.GetString("TaskNew") + " " + value;
		}
	}	
	
	string target
	{
		set
		{
			// The target line gets a 450 width limit, which is wider than in the main task dialog.
			_target.SetRichTextWidthLimitWidth(value, 450);
		}
	}

	/// <summary>
	/// Boxes above zero are kept in the order gold, cash, glory and centred around x 0 at 120
	/// spacing. For example, cash 50 and glory 3 place cash at x -60 and glory at x 60. When all
	/// amounts are zero, every box is hidden.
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
			list[0].transform.localPosition = new Vector3(0,-7,-1.5f);
		}
		else if(list.Count == 2)
		{
			list[0].transform.localPosition = new Vector3(-60,-7,-1.5f);
			list[1].transform.localPosition = new Vector3(60,-7,-1.6f);
		}
		else if(list.Count == 3)
		{
			list[0].transform.localPosition = new Vector3(-120,-7,-1.5f);
			list[1].transform.localPosition = new Vector3(0,-7,-1.6f);
			list[2].transform.localPosition = new Vector3(120,-7,-1.7f);
		}
	}

	void SetLaterEvent(Action onLater)
	{
		// The optional callback runs first and Hide runs after it, so choosing Later or Go always
		// dismisses the popup.
		_laterBtn.touchableObject.SetClickEvent(delegate {
			if(onLater != null)
				onLater();
			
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

	protected override void OnShow ()
	{
		gameObject.SetActive(true);
		
		iTween.Stop(_dialog);
		_dialog.transform.localScale = new Vector3(0,0,1);
		_mask.meshWrapper.Color = new Color(0,0,0,0);
		
		iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1,1,1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		// iTween invokes OnMaskUpdate by name with alphas from 0 to 0.8 over 0.2s, matching the
		// panel's scale-in.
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
	}

	public bool isVisible ()
	{
		return gameObject.activeInHierarchy;
	}
}

public class MainTaskPopDialogSetting
{
	public Action onLater;
	
	public string title = "Title";
	public string target = "Target";

	public int gold = 0;
	public int cash = 0;
	public int glory = 0;
	
	public Action onGo;
}
