/*
 * Builds and fills a panel showing a PVP opponent: win and loss rows, the car's logo, name and
 * five attributes, five equipment props, four record figures, and the player's avatar, name, level
 * and reputation. Child views come from prefabs and are created the first time their property is
 * read, then parented under the matching serialized bar. Awake reads every one of these
 * properties, so all children exist once it has run and later calls only update them. SetAward and
 * SetLost position their rows from measured text widths after assigning values, and
 * SetEnablePropItems packs whichever props are enabled into consecutive slots.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

public class PVPOpponentInfoPanelView : MonoBehaviour
{
    [SerializeField]
    private GameObject _awardLostBar;
    [SerializeField]
    private GameObject _awardBar;
    [SerializeField]
    private NativeTextSprite _awardLabel;
    [SerializeField]
    private AwardView _awardCurrency;
    [SerializeField]
    private AwardView _awardPoint;
	
    [SerializeField]
    private GameObject _lostBar;
    [SerializeField]
    private NativeTextSprite _lostLabel;
    [SerializeField]
    private AwardView _lostCurrency;
    [SerializeField]
    private AwardView _lostPoint;
	
    [SerializeField]
    private GameObject _carInfoBar;
	[SerializeField]
	private GameObject _carLogoBar;
    [SerializeField]
    private BrandLogoView _carLogo;
    [SerializeField]
    private NativeTextSprite _carName;
	[SerializeField]
    private GameObject _carAttributeBar;
    [SerializeField]
    private GameObject PrefabAttributeItem;
    private CarAttributeItem _powerItem;
    private CarAttributeItem _weightItem;
    private CarAttributeItem _gripItem;
    private CarAttributeItem _gearItem;
    private CarAttributeItem _maxSpeedItem;
	
    [SerializeField]
    private GameObject _propsBar;
    [SerializeField]
    private GameObject PrefabPropItem;
    [SerializeField]
    private TextureRegion[] TexturePropIcons;
    private PVPOpponentInfoPropItemView _propECUItem;
    private PVPOpponentInfoPropItemView _propNitroCapacityItem;
    private PVPOpponentInfoPropItemView _propNitroCountItem;
    private PVPOpponentInfoPropItemView _propWheelItem;
    private PVPOpponentInfoPropItemView _propFuelItem;
	
	[SerializeField]
    private GameObject _leftInfoBar;
    [SerializeField]
    private GameObject _fourDatasBar;
    [SerializeField]
    private GameObject PrefabDataItem;
    private PVPOpponentInfoDataItemView _dataTotalItem;
    private PVPOpponentInfoDataItemView _dataChallengeItem;
    private PVPOpponentInfoDataItemView _dataDefenseItem;
    private PVPOpponentInfoDataItemView _dataWinRateItem;
	
	[SerializeField]
    private GameObject _avatarBar;
    [SerializeField]
    private GameObject PrefabAvatarView;
    private AvatarView _avatarSprite;
    [SerializeField]
    private NativeTextSprite _playerName;
    [SerializeField]
    private NativeTextSprite _playerLevel;
    [SerializeField]
    private GameObject PrefabGloryView;
    private GloryView _gloryView;
    [SerializeField]
    private NativeTextSprite _gloryValue;
	
	[SerializeField]
	private TPanelView _tPanelView;
	
	/// <summary>
	/// Holds only the prop items enabled by the latest SetEnablePropItems call, in ECU, nitro
	/// capacity, nitro count, wheel, fuel order. It is rebuilt on every call and drives their
	/// packed positions.
	/// </summary>
	private List<PVPOpponentInfoPropItemView> _enablePropItems = new List<PVPOpponentInfoPropItemView>();
	
    /// <summary>
    /// Puts the panel into a neutral state: zero award and loss, fixed default text for car and
    /// player, zeroed attributes and records, all props hidden and a default reputation. Because
    /// each line goes through a lazy property, this is also where every child view is first
    /// instantiated. The reputation text then gets a fixed position and a two-color gradient from
    /// GameConstant.ReputationColorGraduation. ApplyGradient comes last so that it uses both colors
    /// just set.
    /// </summary>
    private void Awake()
    {
        SetAward(AwardType.Dollor, 0, 0);
        SetLost(AwardType.Dollor, 0, 0);
		
        carLogoName = "BMW";
        carName = "BMW";
		
        powerItem.SetValue(0, 2, false);
        weightItem.SetValue(0, 2, false);
        gripItem.SetValue(0, 2, false);
        gearItem.SetValue(0, 2, false);
        maxSpeedItem.SetValue(0, 2, false);
		
        SetEnablePropItems(false, false, false, false, false);
		
        dataTotalItem.dataScore = 0;
        dataChallengeItem.dataScore = 0;
        dataDefenseItem.dataScore = 0;
        dataWinRateItem.dataScore = 0;
		
        avatar.isGray = false;
        playerName = "BBD";
        playerLevel = 1;
        SetReputation(new Lantevan.JallaBex.Protocol.Common.ReputationLevel(), 0);
		
        _gloryValue.transform.localPosition = new Vector3(-193.63f, 82.5f, -1.0f);
        _gloryValue.textMesh.isColorGradual = true;
        _gloryValue.textMesh.gradientColorStart = GameConstant.ReputationColorGraduation[0];
        _gloryValue.textMesh.gradientColorEnd = GameConstant.ReputationColorGraduation[1];
        _gloryValue.textMesh.ApplyGradient();
    }
    /// <summary>
    /// Hides all five prop items and empties the enabled list. Awards, car, records and player
    /// fields keep their current values.
    /// </summary>
    public void Reset()
    {
		SetEnablePropItems(false, false, false, false, false);
    }
	
    /// <summary>
    /// Lays the win row out right to left from a fixed right edge at x = -18: point value, point
    /// icon, currency value, currency icon, label. Values are assigned first because the positions
    /// come from the rendered widths of the value texts.
    /// </summary>
    public void SetAward(AwardType awardCurrencyType, int awardCurrency, int awardPoint)
    {
        _awardLabel.text = StringConfig.GetString("PVPWon");
		
        _awardCurrency.awardType = awardCurrencyType;
        _awardCurrency.awardValue = awardCurrency;
        _awardPoint.awardType = AwardType.Point;
        _awardPoint.awardValue = awardPoint;
		
        float width;
        float height;
        // Scaled width of the point text. Example: a width of 40 puts the point icon at -18-40-15
        // = -73 and the currency text 25 further left at -98.
        width = _awardPoint.textValue.textMesh.LocalSize.x*_awardPoint.textValue.transform.localScale.x;
        _awardPoint.icon.transform.localPosition = new Vector3(-18f-width-15f, 0f,0f);
        _awardCurrency.textValue.transform.localPosition = new Vector3(-18f-width-15f-25f,0f, 0f);
        // height holds the scaled x extent of the currency text. Example: with 60, the currency
        // icon goes to -98-60-15 = -173 and the label 30 further left to -203.
        height = _awardCurrency.textValue.textMesh.LocalSize.x*_awardCurrency.textValue.transform.localScale.x;
        // The currency icon sits 0.8 units higher than the rest of the row, the same offset
        // SetLost uses.
        _awardCurrency.icon.transform.localPosition = new Vector3(-18f-width-15f-25f-height-15f, 0.8f, 0f);
        _awardLabel.transform.localPosition = new Vector3(-18f-width-15f-25f-height-15f-30f, 0f,0f);
    }
    /// <summary>
    /// Mirrors SetAward but runs left to right from x = 18: label, currency icon, currency value,
    /// point icon, point value. Each element is placed after the measured width of the text before
    /// it.
    /// </summary>
    public void SetLost(AwardType lostCurrencyType, int lostCurrency, int lostPoint)
    {
        _lostLabel.text = StringConfig.GetString("PVPLost");
		
        _lostCurrency.awardType = lostCurrencyType;
        _lostCurrency.awardValue = lostCurrency;
        _lostPoint.awardType = AwardType.Point;
        _lostPoint.awardValue = lostPoint;
		
        float width;
        float height;
        // Here the first gap comes from the label's scaled width. Example: a label width of 50
        // places the currency icon at 18+50+30 = 98 and its text at 113. A currency text width of
        // 30 then puts the point icon at 113+30+25 = 168 and the point text at 183.
        width = _lostLabel.textMesh.LocalSize.x*_lostLabel.transform.localScale.x;
        _lostCurrency.icon.transform.localPosition = new Vector3(18f+width+30f, 0.8f, 0f);
        _lostCurrency.textValue.transform.localPosition = new Vector3(18f+width+30f+15f, 0f, 0f);
        height = _lostCurrency.textValue.textMesh.LocalSize.x*_lostCurrency.textValue.transform.localScale.x;
        _lostPoint.icon.transform.localPosition = new Vector3(18f+width+30f+15f+height+25f, 0f,0f);
        _lostPoint.textValue.transform.localPosition = new Vector3(18f+width+30f+15f+height+25f+15f, 0f, 0f);
    }
	
    public string carLogoName
    {
        set
        {
            _carLogo.logoName = value;
        }
    }
    /// <summary>
    /// Write-only; the name is passed to SetClipTextWithLimitWidth along with a 300-unit width
    /// limit.
    /// </summary>
    public string carName
    {
        set
        {
            _carName.SetClipTextWithLimitWidth(value, 300f);
        }
    }
	
    /// <summary>
    /// Instantiates the attribute prefab under _carAttributeBar, sets its label and local position,
    /// and returns its CarAttributeItem component. The prefab must carry that component for SetName
    /// to succeed.
    /// </summary>
    private CarAttributeItem CreateCarAttributeItem(string name, int value, Vector3 localPos)
    {
        GameObject item = Instantiate(PrefabAttributeItem) as GameObject;
        item.transform.parent = _carAttributeBar.transform;
        CarAttributeItem carAttributeItem = item.GetComponent<CarAttributeItem>();
        carAttributeItem.SetName(name);
        carAttributeItem.transform.localPosition = localPos;
        return carAttributeItem;
    }
    /// <summary>
    /// Each attribute property creates its item on first read and caches it in the backing field.
    /// The five items form two columns at x = -100 and 100, with rows at y = -2, -35.8 and -69.6;
    /// max speed sits alone in the third row. Power and grip use UpGreenDownRed trending, while
    /// weight, gearbox and max speed use UpRedDownGreen. Trending starts at 0, 0.
    /// </summary>
    public CarAttributeItem powerItem
    {
        get
        {
            if (_powerItem == null)
            {
                _powerItem = CreateCarAttributeItem(StringConfig.GetString("LabelPower"), 0, new Vector3(-100f, -2f, -1f));
                _powerItem.SetTrendingType(CarAttributeItem.TrendingType.UpGreenDownRed);
                _powerItem.SetTrending(0, 0);
                _powerItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Power;
            }
            return _powerItem;
        }
    }
    public CarAttributeItem weightItem
    {
        get
        {
            if (_weightItem == null)
            {
                _weightItem = CreateCarAttributeItem(StringConfig.GetString("LabelWeight"), 0, new Vector3(100f, -2f, -1f));
                _weightItem.SetTrendingType(CarAttributeItem.TrendingType.UpRedDownGreen);
                _weightItem.SetTrending(0, 0);
                _weightItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Weight;
            }
            return _weightItem;
        }
    }
    public CarAttributeItem gripItem
    {
        get
        {
            if (_gripItem == null)
            {
                _gripItem = CreateCarAttributeItem(StringConfig.GetString("LabelGrip"), 0, new Vector3(-100f, -35.8f, -1f));
                _gripItem.SetTrendingType(CarAttributeItem.TrendingType.UpGreenDownRed);
                _gripItem.SetTrending(0, 0);
                _gripItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.Grip;
            }
            return _gripItem;
        }
    }
    public CarAttributeItem gearItem
    {
        get
        {
            if (_gearItem == null)
            {
                _gearItem = CreateCarAttributeItem(StringConfig.GetString("LabelGearbox"), 0, new Vector3(100f, -35.8f, -1f));
                _gearItem.SetTrendingType(CarAttributeItem.TrendingType.UpRedDownGreen);
                _gearItem.SetTrending(0, 0);
                _gearItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.GearBox;
            }
            return _gearItem;
        }
    }
    public CarAttributeItem maxSpeedItem
    {
        get
        {
            if (_maxSpeedItem == null)
            {
                _maxSpeedItem = CreateCarAttributeItem(StringConfig.GetString("ComponentPropertyMaxSpeed"), 0, new Vector3(-100f, -69.6f, -1f));
                _maxSpeedItem.SetTrendingType(CarAttributeItem.TrendingType.UpRedDownGreen);
                _maxSpeedItem.SetTrending(0, 0);
                _maxSpeedItem.attributeType = MaterialUpgradeAttrChangeItemView.AttributeType.MaxSpeed;
            }
            return _maxSpeedItem;
        }
    }
	
	/// <summary>
	/// Instantiates a prop item under _propsBar with icon TexturePropIcons[index] and starts it
	/// hidden. Index runs 0 to 4 across the five prop properties, so the array needs at least five
	/// entries.
	/// </summary>
	private PVPOpponentInfoPropItemView CreatePropItem(int index, Vector3 localPos)
	{
        GameObject item = Instantiate(PrefabPropItem) as GameObject;
        item.transform.parent = _propsBar.transform;
        PVPOpponentInfoPropItemView propItemView = item.GetComponent<PVPOpponentInfoPropItemView>();
        propItemView.icon = TexturePropIcons[index];
        propItemView.isEnable = false;
        propItemView.transform.localPosition = localPos;
		return propItemView;
	}
    /// <summary>
    /// Shows or hides each prop item, then collects the shown ones in fixed order and packs them
    /// into slots 82.5 apart starting at x = -165, so gaps left by hidden items close up. Example:
    /// with only ECU and wheel enabled, ECU sits at -165 and wheel at -82.5 instead of 82.5. Hidden
    /// items keep their last position. Reading the properties here also creates any items not yet
    /// made.
    /// </summary>
    public void SetEnablePropItems(bool isECU, bool isNitroCapacity, bool isNitroCount, bool isWheel, bool isFuel)
    {
		propECUItem.isEnable = isECU;
		propNitroCapacityItem.isEnable = isNitroCapacity;
		propNitroCountItem.isEnable = isNitroCount;
		propWheelItem.isEnable = isWheel;
		propFuelItem.isEnable = isFuel;
		
		_enablePropItems.Clear();
		if(isECU)
			_enablePropItems.Add(propECUItem);
		if(isNitroCapacity)
			_enablePropItems.Add(propNitroCapacityItem);
		if(isNitroCount)
			_enablePropItems.Add(propNitroCountItem);
		if(isWheel)
			_enablePropItems.Add(propWheelItem);
		if(isFuel)
			_enablePropItems.Add(propFuelItem);
		
		for (int i=0; i<_enablePropItems.Count; ++i)
		{
			_enablePropItems[i].transform.localPosition = new Vector3(-165f+82.5f*i, 0f, -1f);
		}
	}
    /// <summary>
    /// The five prop properties create their item lazily at its full-row slot: -165, -82.5, 0, 82.5
    /// and 165. These match the packed layout when all five are enabled.
    /// </summary>
    public PVPOpponentInfoPropItemView propECUItem
    {
        get
        {
            if(_propECUItem==null)
			{
				_propECUItem = CreatePropItem(0,new Vector3(-165f, 0f, -1f));
			}
            return _propECUItem;
        }
    }
    public PVPOpponentInfoPropItemView propNitroCapacityItem
    {
        get
        {
            if(_propNitroCapacityItem==null)
			{
				_propNitroCapacityItem = CreatePropItem(1,new Vector3(-82.5f, 0f, -1f));
			}
            return _propNitroCapacityItem;
        }
    }
    public PVPOpponentInfoPropItemView propNitroCountItem
    {
        get
        {
            if(_propNitroCountItem==null)
			{
				_propNitroCountItem = CreatePropItem(2,new Vector3(0f, 0f, -1f));
			}
            return _propNitroCountItem;
        }
    }
    public PVPOpponentInfoPropItemView propWheelItem
    {
        get
        {
            if(_propWheelItem==null)
			{
				_propWheelItem = CreatePropItem(3,new Vector3(82.5f, 0f, -1f));
			}
            return _propWheelItem;
        }
    }
    public PVPOpponentInfoPropItemView propFuelItem
    {
        get
        {
            if(_propFuelItem==null)
			{
				_propFuelItem = CreatePropItem(4,new Vector3(165f, 0f, -1f));
			}
            return _propFuelItem;
        }
    }
	
    /// <summary>
    /// Instantiates a record item under _fourDatasBar with the given label. isRate starts false,
    /// and only the win-rate item switches it on.
    /// </summary>
    private PVPOpponentInfoDataItemView CreateDataItem(string dataName, Vector3 localPos)
    {
        GameObject item = Instantiate(PrefabDataItem) as GameObject;
        item.transform.parent = _fourDatasBar.transform;
        PVPOpponentInfoDataItemView dataItemView = item.GetComponent<PVPOpponentInfoDataItemView>();
        dataItemView.dataName = dataName;
        dataItemView.isRate = false;
        dataItemView.transform.localPosition = localPos;
        return dataItemView;
    }
    /// <summary>
    /// The four record properties stack their items in one column at x = -175, 33 units apart from
    /// y = 32 down to -67. They are labelled by string keys PVPOpponentInfo1 through
    /// PVPOpponentInfo4.
    /// </summary>
    public PVPOpponentInfoDataItemView dataTotalItem
    {
        get
        {
            if(_dataTotalItem == null)
            {
                _dataTotalItem = CreateDataItem(StringConfig.GetString("PVPOpponentInfo1"), 
                    new Vector3(-175f, 32f, -1f));
                _dataTotalItem.isRate = false;
            }
            return _dataTotalItem;
        }
    }
    public PVPOpponentInfoDataItemView dataChallengeItem
    {
        get
        {
            if (_dataChallengeItem == null)
            {
                _dataChallengeItem = CreateDataItem(StringConfig.GetString("PVPOpponentInfo2"),
                    new Vector3(-175f, -1f, -1f));
                _dataChallengeItem.isRate = false;
            }
            return _dataChallengeItem;
        }
    }
    public PVPOpponentInfoDataItemView dataDefenseItem
    {
        get
        {
            if (_dataDefenseItem == null)
            {
                _dataDefenseItem = CreateDataItem(StringConfig.GetString("PVPOpponentInfo3"), 
                    new Vector3(-175f, -34f, -1f));
                _dataDefenseItem.isRate = false;
            }
            return _dataDefenseItem;
        }
    }
    public PVPOpponentInfoDataItemView dataWinRateItem
    {
        get
        {
            if (_dataWinRateItem == null)
            {
                _dataWinRateItem = CreateDataItem(StringConfig.GetString("PVPOpponentInfo4"), 
                    new Vector3(-175f, -67f, -1f));
                _dataWinRateItem.isRate = true;				
            }
            return _dataWinRateItem;
        }
    }
	
    /// <summary>
    /// Created once at 0.7 scale and placed at (-275, 95) inside _avatarBar, with clipping off and
    /// a frame shown.
    /// </summary>
    public AvatarView avatar
    {
        get
        {
            if(_avatarSprite == null)
            {
                _avatarSprite = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
                _avatarSprite.transform.parent = _avatarBar.transform;
                _avatarSprite.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
                _avatarSprite.transform.localPosition = new Vector3(-275f, 95f, -1f);
                _avatarSprite.clip = false;
                _avatarSprite.hasFrame = true;
            }
            return _avatarSprite;
        }
    }
    /// <summary>
    /// Write-only; the name is clipped with a 125-unit width limit.
    /// </summary>
    public string playerName
    {
        set
        {
            _playerName.SetClipTextWithLimitWidth(value, 125f);
        }
    }
    /// <summary>
    /// Write-only; a value of 12 is shown as LV12.
    /// </summary>
    public int playerLevel
    {
        set
        {
            _playerLevel.text = "LV"+value;
        }
    }
    /// <summary>
    /// Private badge created lazily under _avatarBar at 0.8 scale; only SetReputation reads it.
    /// </summary>
    private GloryView gloryView
    {
        get
        {
            if(_gloryView == null)
            {
                _gloryView = (Instantiate(PrefabGloryView) as GameObject).GetComponent<GloryView>();
                _gloryView.transform.parent = _avatarBar.transform;
                _gloryView.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
                _gloryView.transform.localPosition = new Vector3(-214.25f, 74.5f, -1.0f);
            }
            return _gloryView;
        }
    }
    /// <summary>
    /// Sets the badge's level and writes the reputation number into _gloryValue, the gradient text
    /// styled in Awake.
    /// </summary>
    public void SetReputation(ReputationLevel reputationLevel, int reputation)
    {
        gloryView.reputationLevel = reputationLevel;
        _gloryValue.text = reputation.ToString();
    }
	
	/// <summary>
	/// Exposes the serialized TPanelView as it is; nothing in this class writes to it.
	/// </summary>
	public TPanelView tPanel
	{
		get
		{
			return _tPanelView;
		}
	}
}
