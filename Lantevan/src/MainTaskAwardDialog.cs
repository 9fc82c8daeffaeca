/*
 * Shows a task-completion dialog with up to three award boxes (gold, cash, glory) and a claim
 * button. Awake builds the three boxes once from a prefab and keeps the dialog across scene loads.
 * Setup fills in the title, amounts, target text and claim callback. SetAward puts every box with
 * a positive amount into _boxes and lays them out by count. OnShow and ShowAwardAndBtn use that
 * list to pop the boxes in one after another, so Setup must come before Show. Claiming runs the
 * callback and hides the dialog.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

using Lantevan.JallaBex.Protocol.Common;

public class MainTaskAwardDialog : IDialog
{
	[SerializeField]
	private GameObject _dialog;

	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private NativeTextSprite _title;

	[SerializeField]
	private GameObject _panelBar;

	[SerializeField]
	private GameObject PrefabMainTaskAwardBox;

	private MainTaskAwardBox _goldBox;

	private MainTaskAwardBox _cashBox;

	private MainTaskAwardBox _gloryBox;

	[SerializeField]
	private CommonButton _claimBtn;
	
	[SerializeField]
	private GameObject _titleBar;

	[SerializeField]
	private Sprite _titleBG;

	[SerializeField]
	private ParticleSystem _titleEffect;

	[SerializeField]
	private NativeRichText _target;

	/// <summary>
	/// Holds only the boxes with a positive amount, in gold, cash, glory order; each SetAward
	/// rebuilds it.
	/// </summary>
	private List<GameObject> _boxes = new List<GameObject>();

	/// <summary>
	/// Duration of each box and button pop in ShowAwardAndBtn.
	/// </summary>
	private float _aniTime = 0.3f;

	/// <summary>
	/// Gap between consecutive pops; the claim button starts one gap after the last box.
	/// </summary>
	private float _delay = 0.1f;

	private iTween.EaseType _easeType = iTween.EaseType.easeOutBack;
	
	private void Awake()
	{
		// All three boxes start at the centre slot; SetAward moves the ones in use.
		_goldBox = (Instantiate(PrefabMainTaskAwardBox) as GameObject).GetComponent<MainTaskAwardBox>(); 
		_goldBox.transform.parent = _panelBar.transform;
		_goldBox.transform.localPosition = new Vector3(0f, 40f, -1.5f);
		_goldBox.awardType = AwardType.Gold;
		_goldBox.needPlus = true;
		_goldBox.hasHighLight = true;

		_cashBox = (Instantiate(PrefabMainTaskAwardBox) as GameObject).GetComponent<MainTaskAwardBox>(); 
		_cashBox.transform.parent = _panelBar.transform;
		_cashBox.transform.localPosition = new Vector3(0f, 40f, -1.5f);
		_cashBox.awardType = AwardType.Dollor;
		_cashBox.needPlus = true;
		_cashBox.hasHighLight = true;

		_gloryBox = (Instantiate(PrefabMainTaskAwardBox) as GameObject).GetComponent<MainTaskAwardBox>(); 
		_gloryBox.transform.parent = _panelBar.transform;
		_gloryBox.transform.localPosition = new Vector3(0f, 40f, -1.5f);
		_gloryBox.awardType = AwardType.Point;
		_gloryBox.needPlus = true;
		_gloryBox.hasHighLight = true;

		// Passes an empty action to SetKeyBack.
		SetKeyBack(() => {});

		// Keeps the dialog and its boxes alive across scene loads, so Awake builds the boxes only
		// once.
		DontDestroyOnLoad(gameObject);
	}
	
	
	public void Setup(MainTaskAwardDialogSetting setting)
	{
		title = setting.title;
		SetAward(setting.gold, setting.cash, setting.glory);
		SetClaimEvent(setting.onClaim);
		target = setting.target;
	}


	private string title
	{
		set
		{
			// Wraps the task title in double quotes and appends the localized "TaskCompleted"
			// text.
			_title.text = "\"" + value + "\" " + StringConfig.GetString("TaskCompleted");
		}
	}

	private string target
	{
		set
		{
			// Lays out the target text with a width limit of 450.
			_target.SetRichTextWidthLimitWidth(value, 450f);
		}
	}
	
	private void SetAward(int gold, int cash, int glory)
	{
		_goldBox.awardValue = gold;
		_cashBox.awardValue = cash;
		_gloryBox.awardValue = glory;

		// Boxes with zero or negative amounts are hidden and left out of _boxes.
		_goldBox.gameObject.SetActive(gold > 0);
		_cashBox.gameObject.SetActive(cash > 0);
		_gloryBox.gameObject.SetActive(glory > 0);

		_boxes.Clear();
		if(gold > 0)
		{
			_boxes.Add(_goldBox.gameObject);
		}

		if(cash > 0)
		{
			_boxes.Add(_cashBox.gameObject);
		}

		if(glory > 0)
		{
			_boxes.Add(_gloryBox.gameObject);
		}


		// One box is centred, two sit at ±80, and three sit 160 apart. For example, cash 50 and
		// glory 10 with no gold puts cash at -80 and glory at 80. Depth drops by 0.1 per slot so
		// later boxes draw in front; with no boxes nothing moves.
		if(_boxes.Count == 1)
		{
			_boxes[0].transform.localPosition = new Vector3(0f, 40f, -1.5f);
		}
		else if(_boxes.Count == 2)
		{
			_boxes[0].transform.localPosition = new Vector3(-80f, 40f, -1.5f);
			_boxes[1].transform.localPosition = new Vector3(80f, 40f, -1.6f);
		}
		else if(_boxes.Count == 3)
		{
			_boxes[0].transform.localPosition = new Vector3(-160f, 40f, -1.5f);
			_boxes[1].transform.localPosition = new Vector3(0f, 40f, -1.6f);
			_boxes[2].transform.localPosition = new Vector3(160f, 40f, -1.7f);
		}
	}

	private void SetClaimEvent(System.Action onClaim)
	{
		// Runs the callback, if there is one, then hides.
		_claimBtn.touchableObject.SetClickEvent(() => 
		                                        {
			if(onClaim != null)
				onClaim();
			Hide();
		}
		                                        );
	}
	
	protected override void OnShow()
	{
		gameObject.SetActive(true);
		// Stops tweens on this object and its children, so a re-show does not compete with a
		// leftover pop.
		iTween.Stop(gameObject, true);

		// The dialog grows from zero to full size in 0.2 seconds while the mask fades to 0.8; when
		// the fade ends, ShowAwardAndBtn pops the boxes.
		_dialog.transform.localScale = new Vector3(0, 0, 1);
		iTween.ScaleTo(_dialog, iTween.Hash(
			"scale", new Vector3(1f,1f,1f),
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo
			));
		
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 0.8f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate",
			"oncomplete", "ShowAwardAndBtn"
			));

		_titleEffect.Play();
		for(int i = 0; i < _boxes.Count; i++)
		{
			// Boxes and button start at zero scale so that ShowAwardAndBtn can grow them.
			_boxes[i].transform.localScale = new Vector3(0f, 0f, 1);
		}

		_claimBtn.transform.localScale = new Vector3(0f, 0f, 1);

		_target.transform.localPosition = new Vector3(0f, -55f, -2f);
		_target.transform.localScale = new Vector3(1f, 1f, 1);
	}
	
	private void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}
	
	private void ShowAwardAndBtn()
	{
		// Box i grows after a delay of i × _delay and the button follows the last box. For
		// example, with two boxes the pops start at 0, 0.1 and 0.2 seconds, each lasting 0.3. The
		// button ends at 1.3 scale, larger than the boxes.
		if(_boxes.Count == 0)
		{
			iTween.ScaleTo(_claimBtn.gameObject, iTween.Hash(
				"scale", new Vector3(1.3f, 1.3f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType
				));
		}
		else if(_boxes.Count == 1)
		{
			iTween.ScaleTo(_boxes[0], iTween.Hash(
				"scale", new Vector3(1f, 1f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType
				));

			iTween.ScaleTo(_claimBtn.gameObject, iTween.Hash(
				"scale", new Vector3(1.3f, 1.3f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType,
				"delay", _delay
				));
		}
		else if(_boxes.Count == 2)
		{
			iTween.ScaleTo(_boxes[0], iTween.Hash(
				"scale", new Vector3(1f, 1f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType
				));

			iTween.ScaleTo(_boxes[1], iTween.Hash(
				"scale", new Vector3(1f, 1f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType,
				"delay", _delay
				));

			iTween.ScaleTo(_claimBtn.gameObject, iTween.Hash(
				"scale", new Vector3(1.3f, 1.3f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType,
				"delay", _delay * 2
				));

		}
		else if(_boxes.Count == 3)
		{
			iTween.ScaleTo(_boxes[0], iTween.Hash(
				"scale", new Vector3(1f, 1f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType
				));
			
			iTween.ScaleTo(_boxes[1], iTween.Hash(
				"scale", new Vector3(1f, 1f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType,
				"delay", _delay
				));

			iTween.ScaleTo(_boxes[2], iTween.Hash(
				"scale", new Vector3(1f, 1f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType,
				"delay", _delay * 2
				));

			iTween.ScaleTo(_claimBtn.gameObject, iTween.Hash(
				"scale", new Vector3(1.3f, 1.3f, 1f),
				"time", (float)_aniTime,
				"easetype", _easeType,
				"delay", _delay * 3
				));

		}
	}


	protected override void OnHide()
	{
		// Stops tweens here and on the children, including staggered pops still waiting out their
		// delay.
		iTween.Stop(gameObject, true);
		gameObject.SetActive(false);
	}
	
	// --------------------------------------------------- interface
	
	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
}
