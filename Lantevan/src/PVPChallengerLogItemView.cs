/*
 * Displays one entry of a PVP challenge log as a row with win or loss, challenge time, opponent
 * name, tier badge, a new marker and awards. Awake fills the fixed labels and then pushes default
 * values through the property setters, so each row starts unselected, losing, tier 1 and marked
 * new before real data arrives. Most setters write straight to child display objects; only isMeWin
 * and isSelected keep a backing value that can be read back. Selecting recolours the row and
 * clears the new marker, and SetAward repeats the award colouring so it matches the current
 * selection.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using System;

public class PVPChallengerLogItemView : UIContainerItem
{
	[SerializeField] GameObject _selectBGBar;
	[SerializeField] GameObject _unselectBGBar;
	[SerializeField] GameObject _nromalBG;
	[SerializeField] GameObject _winBG;
	[SerializeField] GameObject _loseBG;
	[SerializeField] Sprite _titleIconWin;
	[SerializeField] Sprite _titleIconLose;
	[SerializeField] TextureRegion TextureWin;
	[SerializeField] TextureRegion TextureWinWhite;
	[SerializeField] TextureRegion TextureLose;
	[SerializeField] TextureRegion TextureLoseWhite;
	[SerializeField] NativeTextSprite _titleLabelWin;
	[SerializeField] NativeTextSprite _titleLabelLose;
	[SerializeField] TimeStampView _challengeDate;
	[SerializeField] NativeTextSprite _playerTitle;
	[SerializeField] NativeTextSprite _playerName;
	[SerializeField] NativeTextSprite _awardTitleWin;
	[SerializeField] NativeTextSprite _awardTitleLose;
	[SerializeField] AwardView _currencyAward;
	[SerializeField] AwardView _pointAward;
	[SerializeField] GameObject _infoBarWin;
	[SerializeField] GameObject _infoBarLose;
	[SerializeField] TouchableObject _touch;
	/// <summary>
	/// Set by the touch down handler and cleared by the up handler, so NotifyTouchUp only forwards
	/// releases for presses that began on this item.
	/// </summary>
	bool _isDown = false;

	[SerializeField] GameObject _tierBar;
	[SerializeField] Sprite _tierBG;
	[SerializeField] NativeTextSprite _tier;
	[SerializeField] GameObject _new;

	void Awake ()
	{
		_titleLabelWin.text = StringConfig.GetString ("PVPResultSucess");
		_titleLabelLose.text = StringConfig.GetString ("PVPResultFailure");
		_playerTitle.text = StringConfig.GetString ("PVPChallenger");
		_awardTitleWin.text = StringConfig.GetString ("PVPWon");
		_awardTitleLose.text = StringConfig.GetString ("PVPLost");

		// These go through the setters so the backgrounds, info bars, text colours and date show a
		// consistent default state before any data is assigned.
		isMeWin = false;
		isSelected = false;
		challengeDate = DateTime.Now;

		_touch.SetDownEvent (() => {
			_isDown=true;
		});

		_touch.SetUpEvent (() => {
			_isDown=false;
		});

		tier = 1;
		isNew = true;
	}

	public bool isNew{
		set{ _new.SetActive(value);}
	}

	public int tier{
		// The badge reads "T" plus the number, and tier 1 uses ColorsForT[0], so a value below 1
		// or past the end of that table indexes out of range.
		set{ _tier.text = "T" + value;
			Color color  = GameConstant.ColorsForT[value -1];
			_tierBG.meshWrapper.Color = color;
		}
	}

	/// <summary>
	/// A release is passed on only while a press on this item is pending, so a shared release
	/// notification acts just on the pressed row.
	/// </summary>
	public void NotifyTouchUp (TouchWrapper w)
	{
		if (_isDown)
			_touch.NotifyUp (w);
	}
	
	public void SetSelectEvent (Action onSelect)
	{
		// The callback is wrapped so that a null onSelect turns a click into a no-op.
		_touch.SetClickEvent (() => {
			if (onSelect != null)
				onSelect ();
		});
	}

	private bool _isMeWin;
	public bool isMeWin
	{
		get
		{
			return _isMeWin;
		}
		set
		{
			_isMeWin=value;
			// Win and lose objects are always toggled opposite each other, so exactly one
			// background and one info bar is active.
			_winBG.SetActive(value);
			_loseBG.SetActive(!value);
			_infoBarWin.SetActive(value);
			_infoBarLose.SetActive(!value);
		}
	}
	
	private bool _isSelected;
	public bool isSelected
	{
		get
		{
			return _isSelected;
		}
		set
		{
			_isSelected=value;
			_selectBGBar.SetActive(value);
			_unselectBGBar.SetActive(!value);

			// Selected rows get the white icon regions, white title and date text and black body
			// text; unselected rows get the normal regions and fixed RGB colours.
			if(value)
			{
				_titleIconWin.SetImageRegion(TextureWinWhite);
				_titleIconLose.SetImageRegion(TextureLoseWhite);
				_titleLabelWin.textMesh.Color = Color.white;
				_titleLabelLose.textMesh.Color = Color.white;
				_challengeDate.txtSprite.textMesh.Color = Color.white;
				_playerTitle.textMesh.Color = Color.black;
				_playerName.textMesh.Color = Color.black;
				_awardTitleWin.textMesh.Color = Color.black;
				_awardTitleLose.textMesh.Color = Color.black;
				_currencyAward.textValue.textMesh.isColorGradual=false;
				_currencyAward.textValue.textMesh.Color = Color.black;
				_pointAward.textValue.textMesh.isColorGradual=false;
				_pointAward.textValue.textMesh.Color = Color.black;

				// Selecting clears the new marker, and deselecting does not turn it back on.
				isNew = false;
			}
			else
			{
				_titleIconWin.SetImageRegion (TextureWin);
				_titleIconLose.SetImageRegion (TextureLose);
				_titleLabelWin.textMesh.Color = new Color(0.34509805f, 0.80784315f, 0.34117648f);
				_titleLabelLose.textMesh.Color =  new Color(0.8862745f, 0.11764706f, 0.22352941f);
				_challengeDate.txtSprite.textMesh.Color = new Color(0.3764706f, 0.40784314f, 0.48235294f);
				_playerTitle.textMesh.Color = new Color(0.7529412f, 0.7529412f, 0.7529412f);
				_playerName.textMesh.Color = new Color(0.7529412f, 0.7529412f, 0.7529412f);
				_awardTitleWin.textMesh.Color = new Color(0.7529412f, 0.7529412f, 0.7529412f);
				_awardTitleLose.textMesh.Color = new Color(0.7529412f, 0.7529412f, 0.7529412f);
				_currencyAward.textValue.textMesh.isColorGradual=false;
				_currencyAward.textValue.textMesh.Color = new Color(0.7529412f, 0.7529412f, 0.7529412f);
				_pointAward.textValue.textMesh.isColorGradual=false;
				_pointAward.textValue.textMesh.Color = new Color(0.7529412f, 0.7529412f, 0.7529412f);
			}
		}
	}
	
	public DateTime challengeDate
	{
		set
		{
			_challengeDate.localTime = value;
		}
	}
	
	public string playerName
	{
		set
		{
			// The name is clipped to a width of 200 before display.
			_playerName.SetClipTextWithLimitWidth(value,200f);
		}
	}
	
	public void SetAward(AwardType currencyAwardType,int currencyAwardValue , int pointAwardValue)
	{
		_currencyAward.awardType = currencyAwardType;
		_currencyAward.awardValue = currencyAwardValue;
		_pointAward.awardType = AwardType.Point;
		_pointAward.awardValue = pointAwardValue;
		// The point award gets its type and value but its object is hidden, so only the currency
		// award shows.
		_pointAward.gameObject.SetActive(false);

		// Uses the same award text colours as the isSelected setter, so calling SetAward later
		// keeps the row's current selected or unselected look.
		if(isSelected)
		{
			_currencyAward.textValue.textMesh.isColorGradual=false;
			_currencyAward.textValue.textMesh.Color = Color.black;
			_pointAward.textValue.textMesh.isColorGradual=false;
			_pointAward.textValue.textMesh.Color = Color.black;
		}
		else
		{
			_currencyAward.textValue.textMesh.isColorGradual=false;
			_currencyAward.textValue.textMesh.Color = new Color(0.7529412f, 0.7529412f, 0.7529412f);
			_pointAward.textValue.textMesh.isColorGradual=false;
			_pointAward.textValue.textMesh.Color = new Color(0.7529412f, 0.7529412f, 0.7529412f);
		}

	}
	
	public override Vector2 size {
		get {
			// Each row reports a fixed 210 by 72 size to its container.
			return new Vector2(210,72);
		}
	}
}
