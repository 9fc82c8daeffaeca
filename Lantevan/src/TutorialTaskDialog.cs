/*
 * Shows a four-step tutorial reward track. Awake clones one item view per step with its title and
 * coin/key award. Setup sets each item's state from the current step and whether a reward is
 * pending, then wires the claim and go callbacks. Progress-bar changes are tweened from the last
 * reached fraction, which OnPercentUpdate stores on each update so a new tween continues from
 * where the bar is. Show resets the background, item panel, description and mask, then slides and
 * fades them in over half a second. ChangeDesTo fades the description out, swaps the text when the
 * fade completes, and fades it back in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TutorialTaskDialog : MonoBehaviour
{
	[SerializeField]
	private RGBARectangle mask;

	[SerializeField]
	private GameObject view;

	[SerializeField]
	private Sprite bg;

	[SerializeField]
	private GameObject itemPanel;

	[SerializeField]
	private GameObject itemSample;

	[SerializeField]
	private NativeTextSprite des;

	[SerializeField]
	private Sprite progressBarValue;

	/// <summary>
	/// Holds the last value reported by the progress tween. The next tween starts from here, so the
	/// bar does not jump back to zero.
	/// </summary>
	private float progressBarValue_lasPercent;

	/// <summary>
	/// Holds the new description while the old one fades out, and is read in OnDesUpdateComplete.
	/// </summary>
	private string waitingForSetDesMessage;

	private List<TutorialTaskItemView> items = new List<TutorialTaskItemView>();

	private string prefixItemPath = "TutorialBonusEvent";

	private void Awake()
	{
		base.transform.localPosition = new Vector3(0f, 0f, -99f);
		// The step count is fixed at four, and Setup, SetCurrentStep and CompleteRewardStep all
		// assume item indices 0 to 3.
		for (int i = 0; i < 4; i++)
		{
			AddTutorialTaskItems(i);
		}
		this.des.SetTextWithLimitWidth(StringConfig.GetString("TutorialBonusDes"), 800f);
	}

	private void AddTutorialTaskItems(int _itemId)
	{
		GameObject itemObject = UnityEngine.Object.Instantiate(this.itemSample) as GameObject;
		TutorialTaskItemView item = itemObject.GetComponent<TutorialTaskItemView>();
		item.transform.parent = this.itemPanel.transform;
		// Items are spaced 147 units apart from x = -103, giving -103, 44, 191 and 338, and each
		// one sits 0.2 further forward in z.
		item.transform.localPosition = new Vector3(-103 + 147 * _itemId, -17.5f, -1f - 0.2f * _itemId);
		item.status = TutorialTaskItemView.Status.Lock;
		// The string keys are 1-based, so item 0 reads the prefix followed by 1.
		item.title = StringConfig.GetString(this.prefixItemPath + (_itemId + 1));
		global::Lantevan.JallaBex.Protocol.Common.LeagueAward tutorialRewards = EconomyData.GetTutorialRewards(_itemId + 1);
		item.SetAward(tutorialRewards.coins, tutorialRewards.keys);
		this.items.Add(item);
	}

	private TutorialTaskItemView GetTutorialTaskItemAt(int _index)
	{
		return this.items[_index];
	}

	/// <summary>
	/// currentStep is 1-based and must be 1 to 4. The item at currentStep - 1 gets the claim
	/// callback, and below step 4 the next item also gets the go callback.
	/// </summary>
	public void Setup(TutorialTaskDialogSetting _setting)
	{
		int currentStep = _setting.currentStep;
		this.SetCurrentStep(currentStep, _setting.hasReward);
		this.GetTutorialTaskItemAt(currentStep - 1).SetClaimEvent(_setting.onClaimEvent);
		if (currentStep < 4)
		{
			this.GetTutorialTaskItemAt(currentStep).SetGoEvent(_setting.onGoEvent);
		}
	}

	/// <summary>
	/// For example, completing step 2 tweens the bar to 0.5, marks item 1 Claimed and marks item 2
	/// Go.
	/// </summary>
	public void CompleteRewardStep(int _currentstep)
	{
		float percent = _currentstep * 1f / 4f;
		percent = Mathf.Clamp01(percent);
		this.percent = percent;
		this.GetTutorialTaskItemAt(_currentstep - 1).status = TutorialTaskItemView.Status.Claimed;
		if (_currentstep < 4)
		{
			this.GetTutorialTaskItemAt(_currentstep).status = TutorialTaskItemView.Status.Go;
		}
	}

	/// <summary>
	/// Write-only. Each set starts a 0.2 s tween from the stored last percent to the new value, and
	/// the tween drives OnPercentUpdate.
	/// </summary>
	private float percent
	{
		set
		{
			iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
			{
				"from",
				this.progressBarValue_lasPercent,
				"to",
				value,
				"onupdate",
				"OnPercentUpdate",
				"time",
				0.2f
			}));
		}
	}

	private void OnPercentUpdate(float _p)
	{
		this.progressBarValue_lasPercent = _p;
		// The drawn part is a rect from the origin with width _p and full height.
		this.progressBarValue.meshWrapper.Part = new Rect(0f, 0f, _p, 1f);
	}

	/// <summary>
	/// Without a pending reward, earlier steps are Claimed, the current step is Claim, the rest are
	/// Lock, and the bar counts only the earlier steps. With a reward, the current step also counts
	/// as done and the next step becomes Go. For example, step 2 gives 0.25 with Claimed, Claim,
	/// Lock, Lock without a reward, and 0.5 with Claimed, Claimed, Go, Lock with one.
	/// </summary>
	private void SetCurrentStep(int _currentstep, bool _hasReward)
	{
		float progress;
		if (!_hasReward)
		{
			progress = (_currentstep - 1) * 1f / 4f;
			for (int i = 0; i < _currentstep - 1; i++)
			{
				this.GetTutorialTaskItemAt(i).status = TutorialTaskItemView.Status.Claimed;
			}
			this.GetTutorialTaskItemAt(_currentstep - 1).status = TutorialTaskItemView.Status.Claim;
			for (int j = _currentstep; j < 4; j++)
			{
				this.GetTutorialTaskItemAt(j).status = TutorialTaskItemView.Status.Lock;
			}
		}
		else
		{
			progress = _currentstep * 1f / 4f;
			for (int k = 0; k < _currentstep; k++)
			{
				this.GetTutorialTaskItemAt(k).status = TutorialTaskItemView.Status.Claimed;
			}
			if (_currentstep < 4)
			{
				this.GetTutorialTaskItemAt(_currentstep).status = TutorialTaskItemView.Status.Go;
			}
			for (int l = _currentstep + 1; l < 4; l++)
			{
				this.GetTutorialTaskItemAt(l).status = TutorialTaskItemView.Status.Lock;
			}
		}
		this.percent = Mathf.Clamp01(progress);
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		iTween.Stop(this.view);
		// Everything is reset to its starting state before tweening, so repeated Show calls replay
		// the same entrance.
		this.mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		// The background slides 400 units to the right, from x = -689 to -289, and keeps its y.
		this.bg.transform.localPosition = new Vector3(-689f, this.bg.transform.localPosition.y, -10f);
		this.itemPanel.transform.localPosition = new Vector3(400f, 0f, -1f);
		this.des.transform.localPosition = new Vector3(-155f, -175f, -1f);
		this.des.textMesh.alpha = 0f;
		iTween.MoveTo(this.bg.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(-289f, this.bg.transform.localPosition.y, -10f),
			"islocal",
			true,
			"time",
			0.5f
		}));
		iTween.MoveTo(this.itemPanel.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(0f, 0f, -1f),
			"islocal",
			true,
			"time",
			0.5f
		}));
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			0,
			"to",
			1,
			"time",
			0.5f,
			"onupdate",
			"OnDesUpdate"
		}));
		// The mask fades up to 0.9 alpha, not to full opacity.
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			0,
			"to",
			0.9f,
			"time",
			0.5f,
			"onupdate",
			"OnMaskUpdate"
		}));
	}

	private void OnMaskUpdate(float _a)
	{
		this.mask.meshWrapper.Color = new Color(0f, 0f, 0f, _a);
	}

	public void Hide()
	{
		iTween.Stop(this.view);
		base.gameObject.SetActive(false);
	}

	public void ChangeDesTo(string _des)
	{
		// The text is stored here because it is only replaced once the fade-out completes.
		this.waitingForSetDesMessage = _des;
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			1,
			"to",
			0,
			"time",
			0.5f,
			"onupdate",
			"OnDesUpdate",
			"oncomplete",
			"OnDesUpdateComplete"
		}));
	}

	private void OnDesUpdate(float _a)
	{
		this.des.textMesh.alpha = _a;
	}

	private void OnDesUpdateComplete()
	{
		this.des.SetTextWithLimitWidth(this.waitingForSetDesMessage, 800f);
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			0,
			"to",
			1,
			"time",
			0.5f,
			"onupdate",
			"OnDesUpdate"
		}));
	}
}
