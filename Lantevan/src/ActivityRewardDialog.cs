/*
 * Shows the result of a timed race against an opponent as a popup, and wraps activity task
 * records. Setup fills in both times, picks the win or lose title and colour, stores the reward
 * and sets up the OK button. OnShow then scales the panel up from zero while fading the mask in.
 * GetRewardAnimation reads the reward fields that Setup wrote, so it should be called after Setup.
 * ActivityRewardDialogSetting carries Setup's inputs, and ActivityTaskItemWrapper derives progress
 * and completion from one task record.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol;
using Lantevan.JallaBex.Protocol.Common;

public class ActivityRewardDialog : IDialog
{
	[SerializeField] private TextureRegion _loseTitleBg;
	[SerializeField] private TextureRegion _winTitleBg;
	
	[SerializeField] private Sprite9 _titleBg;
	[SerializeField] private CommonButtonWithMask _okButton;
	[SerializeField] private RGBARectangle _mask;
	[SerializeField] private GameObject _dialog;
	[SerializeField] private AwardView _reward;
	[SerializeField] private NativeTextSprite _deltaTime;
	[SerializeField] private NativeTextSprite _myTime;
	[SerializeField] private NativeTextSprite _oppTime;
	[SerializeField] private NativeTextSprite _description;
	[SerializeField] private GameObject PrefabDialogTitle;
	DialogTitleView _dialogTitle;
	/// <summary>
	/// Created on first access from the prefab, parented under the dialog panel and placed 97 units
	/// above its centre and 1 unit toward the camera.
	/// </summary>
	DialogTitleView dialogTitle
	{
		get{
			if(_dialogTitle == null)
			{
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3(0f, 97f, -1f);
			}
			return _dialogTitle;
		}
	}
	void Awake()
	{
		_mask.touchableObject.SetDownEvent(
			()=>{
				return true;
			});
		isImplementKeyBack = false;
	}

	public void SetOkEvent(System.Action onOK)
	{
		// Setup calls this with setting.onOK; a null callback leaves clicks doing nothing.
		_okButton.touchableObject.SetClickEvent(
			()=>{
				if(onOK != null)
				{
					onOK();
				}
			});
	}

	public void GetRewardAnimation()
	{
		RewardAnimtionSetting setting = new RewardAnimtionSetting();
        setting.type = _reward.awardType;
        setting.amount = _reward.awardValue;
        setting.fromPos = transform.position;
        setting.materialId = _reward.materialId;
        setting.hasMask = false;
        setting.iconScale = 1.0f;
        TopBarController.topBarNew.ShowGetAnimation(setting);
	}

	public void Setup(ActivityRewardDialogSetting setting)
	{
		_myTime.text = setting.myTime.ToString("0.000") + "s";
		_oppTime.text = setting.oppTime.ToString("0.000") + "s";
		// A positive value means the player was faster. With myTime 12.345 and oppTime 12.000 this
		// gives -0.345, so the lose title and red text are used and the delta label reads 0.345s.
		// A tie counts as a win.
		float deltaTime = setting.oppTime - setting.myTime;
		if(deltaTime >= 0)
		{
			_titleBg.SetImageRegion(_winTitleBg);
			_deltaTime.textMesh.Color = new Color(252f/255f, 85f/255f, 148f/255f, 1f);
		}
		else
		{
			_titleBg.SetImageRegion(_loseTitleBg);
			_deltaTime.textMesh.Color = new Color(220f/255f, 0f/255f, 0f/255f, 1f);
		}
		_deltaTime.text = Mathf.Abs(setting.oppTime - setting.myTime).ToString("0.000") + "s";
		SetOkEvent(setting.onOK);
		_reward.awardType = setting.awardType;
		_reward.awardValue = setting.awardAmount;
		_reward.materialId = setting.carComponentId;
		// This uses the same tie rule as above: only a strictly slower player sees the description
		// instead of the reward.
		if(setting.myTime > setting.oppTime)
		{
			_description.gameObject.SetActive(true);
			_reward.gameObject.SetActive(false);
		}
		else
		{
			_description.gameObject.SetActive(false);
			_reward.gameObject.SetActive(true);
		}
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		// Stopping any running scale tween first lets a repeated show restart cleanly from zero
		// scale.
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		// iTween calls OnMaskUpdate by name on this object each frame, with a value rising from 0
		// to 0.7. That method's name and float parameter must therefore stay as they are.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}
	
	protected override void OnHide()
	{
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}
	
	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
}


public class ActivityRewardDialogSetting
{
	public AwardType awardType;
	public int awardAmount = 1;
	public long carComponentId;
	public string title = "Activity Reward";
	public float myTime;
	public float oppTime;
	public System.Action onOK;
}


public class ActivityTaskItemWrapper
{
	Lantevan.Jallabex.Protocol.RaceApproach.ActTaskDetail _raw;
	
	public ActivityTaskItemWrapper(Lantevan.Jallabex.Protocol.RaceApproach.ActTaskDetail detail)
	{
		_raw = detail;
	}
	
	public void Setup(Lantevan.Jallabex.Protocol.RaceApproach.ActTaskDetail detail)
	{
		_raw = detail;
	}
	
	public Lantevan.Jallabex.Protocol.RaceApproach.ActTaskDetail raw
	{
		get{return _raw;}
	}
	
	public float progress
	{
		get{
			// Only the first target counts; Actual 3 and Target 5 give 0.6.
			return (float)raw.TargetList[0].Actual/(float)raw.TargetList[0].Target;
		}
	}
	
	public bool isCompleted
	{
		// True only while the task is done but its award has not yet been taken.
		get{return raw.Completed && !isAwardCollected;}
		set
		{
			raw.Completed = true;
		}
	}
	
	public bool isAwardCollected
	{
		get{return raw.AwardEnd;}
		set{raw.AwardEnd = value;}
	}
}
