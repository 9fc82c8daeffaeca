/*
 * Displays one task row, which the panel fills through property setters and click-event setters.
 * The state setter picks the progress-bar texture, which of the receive and go buttons is visible,
 * and whether the refresh button responds. The go button depends on both isGoVisible and the
 * stored state, so each of those setters rechecks the other's value. Button down and up events
 * keep a pressed flag that decides whether NotifyTouchUp passes a release on to the buttons.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

public class TaskItemView : MonoBehaviour {

	[SerializeField] private TextureRegion		_completedBarTex;
	[SerializeField] private TextureRegion		_normalBarTex;
	[SerializeField] private Sprite9			_proBar;
	
	[SerializeField] private Sprite				_titleIcon;
	[SerializeField] private NativeTextSprite	_title;
	[SerializeField] private NativeRichText		_description;
	
	[SerializeField] private NativeTextSprite	_scheduleProgressText;
	[SerializeField] private GameObject			_scheduleBar;
	
	[SerializeField] private GameObject			_newTag;
	
	[SerializeField] private AwardView			_reward;
	[SerializeField] private TextSprite			_cashNumber;
	[SerializeField] private TextSprite			_goldNumber;
	
	[SerializeField] private GameObject         _expWrapper;
	[SerializeField] private NativeTextSprite	_expText;
	
	[SerializeField] private CommonButtonWithMask	_receiveBtn;
	[SerializeField] private CommonButtonWithMask	_goButton;
	[SerializeField] private CommonButton			_refreshButton;
	
	[SerializeField] private GameObject			_completeWrapper;
	[SerializeField] private NativeTextSprite	_completeText;
	[SerializeField] private Sprite				_completeIcon;
	
	[SerializeField] private TextureRegion[]		_taskIconTextures;
	
	private bool				_isDown = false;
	private bool				_isGoVisible = false;
	
	public bool isGoVisible
	{
		get
		{
			return _isGoVisible;
		}
		set
		{
			_isGoVisible = value;
				
			// Go is shown only for an unfinished task; in other states it stays hidden even when
			// value is true.
			if(_state == TaskState.UnFinish)
			{
				_goButton.gameObject.SetActive(value);
			}
			else
			{
				_goButton.gameObject.SetActive(false);
			}
		}
	}
	
	private TaskState _state;
	private AwardType _awardType;
	
	public enum TaskState
	{
		UnFinish,
		Completed,
		Received,
	}
	
	public TaskState taskState
	{
		set
		{
			_state = value;
			
			// UnFinish keeps refresh touchable; Completed and Received make it untouchable and
			// switch its sprite to a grey shader.
			switch(value)
			{
			case TaskState.UnFinish:
				
				_proBar.SetImageRegion(_normalBarTex);
				_completeWrapper.SetActive(false);
				
				_receiveBtn.gameObject.SetActive(false);
				_goButton.gameObject.SetActive(isGoVisible);
				
				 _refreshButton.touchableObject.isTouchAble = true;
				_refreshButton.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
				
				break;
				
			case TaskState.Completed:
				
				_proBar.SetImageRegion(_completedBarTex);
				_completeWrapper.SetActive(false);
				
				_receiveBtn.gameObject.SetActive(true);
				_goButton.gameObject.SetActive(false);
				
				 _refreshButton.touchableObject.isTouchAble = false;
				_refreshButton.sprite.ChangeShaderTo("DragRacing/GreyScaleZGreater");
				
				break;
				
			case TaskState.Received:
				
				_completeWrapper.SetActive(true);
				_proBar.SetImageRegion(_completedBarTex);
	
				_receiveBtn.gameObject.SetActive(false);
				_goButton.gameObject.SetActive(false);
				
				// Fit runs before the width is read, so the icon position uses the text's fitted
				// size.
				_completeText.GetComponent<TextScaleFit>().Fit();
				
				// Places the icon at half the scaled text width plus a 40-unit gap; e.g. text 100
				// wide at scale 0.8 gives (80 + 40) / 2 = 60.
				float halfWidth = (_completeText.textMesh.LocalSize.x * _completeText.transform.localScale.x + 40) / 2;
				_completeIcon.transform.localPosition = new Vector3(halfWidth, 0, -1);
				
				 _refreshButton.touchableObject.isTouchAble = false;
				_refreshButton.sprite.ChangeShaderTo("DragRacing/GreyScaleZGreater");
				break;
			}
		}
	}
	
	public TaskCategory taskType
	{
		set
		{
			// Category values are treated as 1-based and clamped into the texture array; value 1
			// uses index 0, and any value past the array end uses the last texture.
			int index = (int)value - 1;
			
			if(index > _taskIconTextures.Length - 1)
			{
				index = _taskIconTextures.Length - 1;	
			}
			else if(index < 0)
			{
				index = 0;
			}
			
			_titleIcon.SetImageRegion(_taskIconTextures[index]);
		}
	}
	
	public string title
	{
		set
		{
			_title.text = value;
			
			_title.GetComponent<TextScaleFit>().Fit();
			
		}
	}
	
	public bool isNewTask
	{
		set
		{
			_newTag.SetActive(value);
		}
	}
	
	public string taskDescription
	{
		set
		{
			_description.SetRichTextWidthLimitWidth(value, 230);
		}
	}
	
	public void SetTaskProgress(int nowTaskNumber, int totalTaskNumber)
	{
		// A current count above the target is capped, so the text reads 5/5 rather than 7/5 and
		// the bar scale stays at 1.
		if(nowTaskNumber > totalTaskNumber)
		{
			nowTaskNumber = totalTaskNumber;
		}
		
		_scheduleProgressText.text = nowTaskNumber + "/" + totalTaskNumber;
		
		// The bar's x scale is the completed fraction; 3 of 4 gives 0.75.
		_scheduleBar.transform.localScale = new Vector3((float)nowTaskNumber * 1/ totalTaskNumber, 1, 1);
		
		_scheduleProgressText.GetComponent<TextScaleFit>().Fit();
	}
	
	public void SetReceiveEvent(System.Action action)
	{
		_receiveBtn.touchableObject.SetClickEvent(action);
	}
	
	public void SetGoEvent(System.Action action)
	{
		_goButton.touchableObject.SetClickEvent(action);
	}
	
	public void SetRefreshEvent(System.Action action)
	{
		_refreshButton.touchableObject.SetClickEvent(action);
	}
	
	public void SetTaskReward(AwardType type, int amount)
	{
		_awardType = type;
		_reward.awardType = type;
		_reward.awardValue = amount;
		
		// Both labels get the amount, but only one is shown: Dollor selects the cash label and
		// every other type the gold label.
		_goldNumber.text = "+" + amount.ToString();
		_cashNumber.text = "+" + amount.ToString();
		
		if(type == AwardType.Dollor)
		{
			_goldNumber.gameObject.SetActive(false);
			_cashNumber.gameObject.SetActive(true);
		}
		else
		{
			_cashNumber.gameObject.SetActive(false);
			_goldNumber.gameObject.SetActive(true);
		}
	}
	
	public void ShowGetAnimation()
	{
		// Uses the type and amount last stored on the award view by SetTaskReward, starting from
		// this row's world position.
		RewardAnimtionSetting ras = new RewardAnimtionSetting();
		ras.type = _reward.awardType;
		ras.amount = _reward.awardValue;
		ras.fromPos = this.transform.position;
		ras.hasMask = false;
		TopBarController.topBarNew.ShowGetAnimation(ras);
	}
	
	public Vector2 GetRewardPosition()
	{
		return _reward.Position;
	}
	
	private void Awake()
	{	
		// Pressing any of the three buttons sets _isDown and releasing clears it, so only a row
		// with a pressed button forwards a release in NotifyTouchUp.
		_refreshButton.delegateOnDown += delegate() {
			_isDown = true;
		};
		
		_receiveBtn.delegateOnDown += delegate() {
			_isDown = true;
		};
		
		_goButton.delegateOnDown += delegate() {
			_isDown = true;
		};
		
		_receiveBtn.delegateOnUp += delegate() {
			_isDown = false;
		};
		
		_goButton.delegateOnUp += delegate() {
			_isDown = false;
		};
		
		_refreshButton.delegateOnUp += delegate() {
			_isDown = false;
		};
	}
	
	/// <summary>
	/// Called by name through BroadcastMessage when the list starts scrolling; the receive, go and
	/// refresh buttons are told of the release.
	/// </summary>
	void NotifyTouchUp(TouchWrapper w)
	{
		// Skipped when nothing is pressed; otherwise all three buttons get the release, even if
		// only one was pressed.
		if(_isDown)
		{
			_receiveBtn.touchableObject.NotifyUp(w);
			_goButton.touchableObject.NotifyUp(w);
			_refreshButton.touchableObject.NotifyUp(w);
		}
	}
	
	public int exp
	{
		set
		{
			 // Shown with a leading plus sign, so 50 becomes +50.
			 _expText.text = "+" + value.ToString();
		}
	}
}
