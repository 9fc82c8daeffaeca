/*
 * A chest entry in the bag list that grows when selected to reveal an operation panel. Awake
 * builds five level stars and three bonus boxes from prefabs, wires press highlighting and sets
 * the Copper type, which also creates the chest model through the chestBox property. Selecting
 * animates the width held in _size between 180 and 330 over 0.2 seconds. Each step goes through
 * OnSizeUpdate, which moves the panel, updates offset and raises delegateOnSizeUpdate so the
 * owning list can lay itself out again using size. InitToBeFree returns a reused item to its
 * collapsed, unselected state without animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class BagChestItemView : UIContainerItem {
	[SerializeField] private NativeTextSprite _chestCount;
	[SerializeField] private NativeTextSprite _chestName;
	[SerializeField] private Sprite _frameLevel;
	[SerializeField] private NormalScan _normalScan;
	[SerializeField] private Sprite _frameDown;
	[SerializeField] private Sprite _frameSelected;
	[SerializeField] private TouchableObject _bg;
	[SerializeField] private GameObject _starBar;
	[SerializeField] private GameObject PrefabStar;
	[SerializeField] private GameObject _operationPanel;
	[SerializeField] private GameObject _openBar;
	[SerializeField] private NativeTextSprite _chestDes;
	[SerializeField] private CommonButton _openBtn;
	[SerializeField] private GameObject _openGetBar;
	[SerializeField] private GameObject PrefabChestQuestBox;
	[SerializeField] private GameObject PrefabChestBox;

	private ChestBoxView _chestBox;
	public event System.Action<float> delegateOnSizeUpdate;

	private List<MaterialUpgradeStar> _stars = new List<MaterialUpgradeStar>();
	private List<ChestQuestBoxView> _chestQuestBoxes = new List<ChestQuestBoxView>();

	/// <summary>
	/// Indexed by (int)ChestType, so only values 0 to 3 have a colour.
	/// </summary>
	private Color[] _colorsForChest = {new Color(250f/255f,212f/255f,56f/255f, 1), new Color(208f/255f,215f/255f,225f/255f, 1), new Color(158f/255f,103f/255f,67f/255f, 1), new Color(250f/255f,212f/255f,56f/255f, 1)};

	/// <summary>
	/// The current item width: 180 when collapsed, 330 with the operation panel open.
	/// </summary>
	private float _size = 180;

	void Awake()
	{
		for(int i = 0; i < 5; i++)
			AddStar(i);
		for(int i = 0; i < 3; i++)
			AddChestQuestBox(i);
		isDown = false;
		isSelected = false;
		_bg.SetDownEvent(()=>{
			isDown = true;
		});

		_bg.SetUpEvent(()=>{
			isDown = false;
		});
		
		// These write the field directly and skip the isDown setter. Pressing the open button
		// therefore shows no down frame, but NotifyTouchUp still passes on the release.
		_openBtn.delegateOnDown += ()=>{
			_isDown = true;
		};
		
		_openBtn.delegateOnUp += ()=>{
			_isDown = false;
		};
		
		chestType = ChestType.Copper;
	}

	private void AddChestQuestBox(int index)
	{
		ChestQuestBoxView box = (Instantiate(PrefabChestQuestBox) as GameObject).GetComponent<ChestQuestBoxView>();
		box.transform.parent = _openGetBar.transform;
		// Indexes 0, 1 and 2 land at x -40, 0 and 40.
		box.transform.localPosition = new Vector3(-40+40*index, 0, 0);
		box.isClip = false;
		box.bonusType = (ChestQuestBoxView.ChestQuestBonusType)index;
		box.isShow = true;
		_chestQuestBoxes.Add(box);
	}

	public ChestQuestBoxView GetChestQuestBox(int index)
	{
		return _chestQuestBoxes[index];
	}

	public void SetOpenBonus(bool showFirst, bool showSecond, bool showThird)
	{
		_chestQuestBoxes[0].isShow = showFirst;
		_chestQuestBoxes[1].isShow = showSecond;
		_chestQuestBoxes[2].isShow = showThird;
		// Visible boxes are packed from the left: hiding only the first puts the second at -40 and
		// the third at 0. Hidden boxes keep their old positions.
		int slot = 0;
		if(showFirst)
		{
			_chestQuestBoxes[0].transform.localPosition = new Vector3(-40+40*slot, 0, 0);
			slot++;
		}
		if(showSecond)
		{
			_chestQuestBoxes[1].transform.localPosition = new Vector3(-40+40*slot, 0, 0);
			slot++;
		}
		if(showThird)
		{
			_chestQuestBoxes[2].transform.localPosition = new Vector3(-40+40*slot, 0, 0);
			slot++;
		}
	}

	public ChestBoxView chestBox
	{
		get{
			// Created on first use, which Awake triggers through the chestType setter.
			if(_chestBox == null)
			{
				_chestBox = (Instantiate(PrefabChestBox) as GameObject).GetComponent<ChestBoxView>();
				_chestBox.transform.parent = transform;
				_chestBox.transform.localScale = new Vector3(0.6f,0.6f,1);
				_chestBox.transform.localPosition = new Vector3(-2.7f,-8.8f,-0.15f);
				_chestBox.isClip = false;
			}
			return _chestBox;
		}
	}

	public void InitToBeFree()
	{
		// Sets the field and visuals directly instead of going through isSelected, so no collapse
		// tween is started.
		_isSelected = false;
		_frameSelected.gameObject.SetActive(false);
		showNormalScan = false;
		iTween.Stop(_operationPanel);
		offset = 0;
		_size = 180;
		_operationPanel.transform.localPosition = new Vector3(0, 0, 1);
		_isDown = false;
		_frameDown.gameObject.SetActive(false);
	}

	public void SetClickEvent(System.Action action)
	{
		_bg.SetClickEvent(()=>{
			if(action != null)
			{
				action();
			}
		});
	}

	public void SetOpenEvent(System.Action action)
	{
		_openBtn.touchableObject.SetClickEvent(()=>{
			if(action != null)
			{
				action();
			}
		});
	}

	public string chestDes
	{
		set{
			_chestDes.SetTextWithLimitWidth(value, 240);
		}
	}

	private void AddStar(int index)
	{
		MaterialUpgradeStar star = (Instantiate(PrefabStar) as GameObject).GetComponent<MaterialUpgradeStar>();
		star.transform.parent = _starBar.transform;
		star.transform.localScale = new Vector3(0.7f,0.7f,1);
		// Stars stack upward at x 65, starting at y -72.5 and rising in steps of 17.5 to -2.5 for
		// the fifth.
		star.transform.localPosition = new Vector3(65, -72.5f+17.5f*index, 0);
		star.isClip = false;
        star.status = MaterialUpgradeStar.Status.Full;
        star.SetForChest(ChestType.Copper);
		_stars.Add(star);
	}
	
	private bool _isSelected = false;
	public bool isSelected
	{
		get{
			return _isSelected;
		}
		set{
			_isSelected = value;
			_frameSelected.gameObject.SetActive(value);
			showNormalScan = value;
			showOperationPanel = value;
		}
	}

	private bool _isDown = false;
	private bool isDown
	{
		get{
			return _isDown;
		}
		set{
			_isDown = value;
			_frameDown.gameObject.SetActive(value);
		}
	}

	public void NotifyTouchUp(TouchWrapper w)
	{
		// The release is passed to both touch targets only while a press that began on one of them
		// is still held.
		if(isDown)
		{
			_bg.NotifyUp(w);
			_openBtn.touchableObject.NotifyUp(w);
		}
	}

	public int chestCount
	{
		set{
			_chestCount.text = "x" + value;
			_chestCount.GetComponent<TextScaleFit>().Fit();
		}
	}

	public string chestName
	{
		set{
			_chestName.text = value;
			_chestName.GetComponent<TextScaleFit>().Fit();
		}
	}

	public int chestLevel
	{
		set{
			for(int i = 0; i < _stars.Count; i++)
			{
				// Level 0 shows one star, and level 4 or more shows all five.
				if(i<value+1)
				{
					_stars[i].gameObject.SetActive(true);
				}
				else
				{
					_stars[i].gameObject.SetActive(false);
				}
			}
			_chestQuestBoxes[0].materialLevel = value;
			_chestQuestBoxes[1].materialLevel = value;
			_chestQuestBoxes[2].materialLevel = value;
		}
	}

	public ChestType chestType
	{
		set{
			int chestInt = (int)value;
			_frameLevel.meshWrapper.Color = _colorsForChest[chestInt];
			foreach(var star in _stars)
			{
				star.SetForChest(value);
			}
			chestBox.chestType = value;
		}
	}

	bool showNormalScan
	{
		set{
			if(value)
			{
				iTween.Stop(_normalScan.gameObject);
				_normalScan.gameObject.SetActive(true);
				_normalScan.offset = new Vector2(0, -1);
				// The tween runs on the scan object but calls OnNormalScanOffsetUpdate on this
				// object. It sweeps the offset from -1 to 2.5 every 3 seconds and repeats, so
				// stopping it must target the scan object.
				iTween.ValueTo(_normalScan.gameObject, iTween.Hash("from", -1f, "to", 2.5f, "time", 3f, "onupdate", "OnNormalScanOffsetUpdate", "onupdatetarget", gameObject, "looptype", iTween.LoopType.loop));
			}
			else
			{
				iTween.Stop(_normalScan.gameObject);
				_normalScan.gameObject.SetActive(false);
			}
		}
	}

	void OnNormalScanOffsetUpdate(float offset)
	{
		_normalScan.offset = new Vector2(0, offset);
	}

	bool showOperationPanel
	{
		set{
			if(value)
			{
				iTween.Stop(_operationPanel);
				// Starting from the current _size lets a reversed selection continue from wherever
				// the previous tween stopped.
				iTween.ValueTo(_operationPanel, iTween.Hash("from", _size, "to", 180+150, "time", 0.2f, "onupdate", "OnSizeUpdate", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
			}
			else
			{
				iTween.Stop(_operationPanel);
				iTween.ValueTo(_operationPanel, iTween.Hash("from", _size, "to", 180, "time", 0.2f, "onupdate", "OnSizeUpdate", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
			}
		}
	}

	void OnSizeUpdate(float x)
	{
		// At 180 this gives offset 0 and panel x 0; at 330 it gives offset -75 and panel x 150.
		offset = -0.5f*(x)+90;
		_size = x;
		_operationPanel.transform.localPosition = new Vector3(x-180,0,1);
		if(delegateOnSizeUpdate != null)
			delegateOnSizeUpdate(x);
	}

	public override Vector2 size{
		get{
			// Only the width changes; the height stays 179.
			return new Vector2(_size, 179);
		}
	}
}
