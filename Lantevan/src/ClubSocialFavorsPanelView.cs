/*
 * Shows the club favors screen with two parts: a fixed set of clubmate-request rows, and a
 * scrolling list of the player's own help requests. Awake builds four clubmate rows, and Start
 * spreads them evenly down the screen. Callers fill them through GetClubmateNeedsItemAtIndex, up
 * to mateNeedsCapacity. Own requests are turned into rows from server beans and added to a grid
 * whose removed children are destroyed. SetAward shows or hides the reward and enables the help
 * button, and SetHelpEvent attaches the caller's action to that button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.GuildHelp;
using XLayouts;

public class ClubSocialFavorsPanelView : MonoBehaviour 
{
    [SerializeField]
    private NativeTextSprite _myNeedsNoRecordDes;

    [SerializeField]
    private NativeTextSprite _clubmateNeedsNoRecordDes;

    [SerializeField]
    private AwardView _awardView;

    [SerializeField]
    private CommonButtonWithMask _helpBtn;

    [SerializeField]
    private NativeTextSprite _helpBtnLabel;

    /// <summary>
    /// Raised by Show after the panel is active and its clip bounds are refreshed.
    /// </summary>
    public event Action onShow;

    private List<ClubmateNeedsItemView> _clubmateNeedsItems = new List<ClubmateNeedsItemView>();

    [SerializeField]
    private GameObject PrefabClubmateNeedsItem;

    [SerializeField]
    private GameObject _clubmateNeedsListBar;


    [SerializeField]
    private GameObject PrefabMyNeedsItem;
    
    [SerializeField]
    private XGridLayout _myNeedsLayout;

    [SerializeField]
    private XPortraitScroll _myNeedsScroll;

    [SerializeField]
    private GameObject _myNeedsListBar;

    [SerializeField]
    private GameObject PrefabNetworkCircle;

    private NetworkCircle _networkCircle;

    void Awake()
    {
        _myNeedsLayout.delegateOnChildRemoved += new Action<XItem>(OnChildRemoved);

        // The clubmate list is a fixed pool of four rows created once; they are positioned later,
        // in Start.
        for (int i = 0; i < 4; i++)
        {
            ClubmateNeedsItemView clubmateNeedsItem = (Instantiate(PrefabClubmateNeedsItem) as GameObject).GetComponent<ClubmateNeedsItemView>();
            clubmateNeedsItem.transform.parent = _clubmateNeedsListBar.transform;
            clubmateNeedsItem.transform.localPosition = new Vector3(0, 0, -1);
            _clubmateNeedsItems.Add(clubmateNeedsItem);
        }

        // The network circle is created lazily here on first access and parked at a fixed offset.
        networkCircle.transform.localPosition = new Vector3(377.3f, 0, -20);
	}
	
    void OnDestroy()
    {
        // A new delegate for the same instance method compares equal to the one added in Awake, so
        // this removes the subscription.
        _myNeedsLayout.delegateOnChildRemoved -= new Action<XItem>(OnChildRemoved);
    }

    private void OnChildRemoved(XItem obj)
    {
        Destroy(obj.gameObject);
    }

	// Use this for initialization
	void Start () 
    {
        LayoutClubmateNeedsListBar();
	}

    /// <summary>
    /// Splits the screen height minus 188.5 into four equal blocks and centers the rows around y =
    /// 0. Example: orthographicSize 480 gives 771.5, so blocks of 192 after truncation. The rows
    /// land at 1.5, 0.5, -0.5 and -1.5 blocks, and only the last row hides its divider line.
    /// </summary>
    private void LayoutClubmateNeedsListBar()
    {
        float deviceHeight = Camera2D.instance.camera.orthographicSize * 2f;
        float heightForListBar = deviceHeight - 188.5f;

        int blockHeight = (int)(heightForListBar / 4f);

        for (int i = 0, count = _clubmateNeedsItems.Count; i < count; i++)
        {
            _clubmateNeedsItems[i].transform.localPosition = new Vector3(0, blockHeight * ((float)count * 1 / 2 - 0.5f - i) , -1);

            if (i < count - 1)
            {
                _clubmateNeedsItems[i].showDivideLine = true;
            }
            else
            {
                _clubmateNeedsItems[i].showDivideLine = false;
            }
        }
    }

    /// <summary>
    /// Switches between the list and its empty-state text; exactly one of the two is active.
    /// </summary>
    public bool myNeedsHasRecord
    {
        set 
        {
            _myNeedsNoRecordDes.gameObject.SetActive(!value);
            _myNeedsListBar.gameObject.SetActive(value);

        }
    }

    public bool clubmateNeedsHasRecord
    {
        set
        {
            _clubmateNeedsNoRecordDes.gameObject.SetActive(!value);
            _clubmateNeedsListBar.SetActive(value);

        }
    }

    /// <summary>
    /// Sets up the award display, puts the icon left of the number text, and shows the award only
    /// for positive values. The help button is enabled only when the value is positive.
    /// </summary>
    public void SetAward(AwardType type, int value)
    {
        _awardView.awardType = type;
        _awardView.textValue.textMesh.isColorGradual = false;
        _awardView.textValue.textMesh.Color = Color.white;
        _awardView.awardValue = value;

        // Half of the text width plus 40, negated. Example: text 60 wide at scale 1 gives -50.
        float sumX = (_awardView.textValue.textMesh.LocalSize.x * _awardView.textValue.transform.localScale.x + 40) / (-2);

        _awardView.icon.transform.localPosition = new Vector3(sumX, 2.65f, 0);

        _awardView.transform.localPosition = new Vector3(16.5f, 12.48f, -0.5f);
        _awardView.gameObject.SetActive(value > 0);

        if (value > 0)
        {
            _helpBtn.buttonEnabled = true;
            // With a reward shown, the label moves down to leave room for it. Otherwise it sits
            // near the center.
            _helpBtnLabel.transform.localPosition = new Vector3(0, -15.4f, -0.5f);

        }
        else
        {
            _helpBtn.buttonEnabled = false;
            _helpBtnLabel.transform.localPosition = new Vector3(0, -1.7f, -0.5f);
        }
    }


    public void SetHelpEvent(Action onHelp)
    {
        // A null onHelp is allowed; the click then does nothing.
        _helpBtn.touchableObject.SetClickEvent(delegate () 
        {
            if (onHelp != null)
            {
                onHelp.Invoke();
            }
        });
    }

    public bool helpBtnEnable
    {
        set
        {
            _helpBtn.buttonEnabled = value;
        }
    }

    /// <summary>
    /// Valid indices run from 0 to mateNeedsCapacity - 1; any other index throws.
    /// </summary>
    public ClubmateNeedsItemView GetClubmateNeedsItemAtIndex(int index)
    {
        return _clubmateNeedsItems[index];
    }

    public int mateNeedsCapacity
    {
        get
        {
            return _clubmateNeedsItems.Count;
        }
    }

    public void AddMyNeedsItem(StoreGuildHelpBean bean)
    {
        MyNeedsItemView myNeedsItem = (Instantiate(PrefabMyNeedsItem) as GameObject).GetComponent<MyNeedsItemView>();
        myNeedsItem.transform.parent = this.transform;
        myNeedsItem.transform.localPosition = new Vector3(0, 0, 0);

        // If the car id is not found, the logo and name stay at the prefab's defaults.
        CarDataObject carDataObject = GameConfig.FindCarByID(bean.CarType);

        if (carDataObject != null)
        {
            myNeedsItem.carLogoName = carDataObject.logoName;
            myNeedsItem.carName = carDataObject.shortName;
        }

        myNeedsItem.carAssembly = bean.SimpleBean.Assembly;
        // The bean's DestLevel is one-based here, so DestLevel 3 shows stage 2.
        myNeedsItem.currentCarAssemblyStage = bean.SimpleBean.DestLevel - 1;
        myNeedsItem.SetCarAssemblyHelpTimes(bean.FinishCnt, bean.TotalCnt);

        LayoutItemForAdd(myNeedsItem.GetComponent<XItem>());
    }

    public void RemoveMyNeedsItems()
    {
        _myNeedsLayout.Clear();
    }

    /// <summary>
    /// Same steps as the member list: put the row under the grid, switch shaders, clip to the
    /// scroll rect, add while keeping scroll progress, then force the depth to 9.
    /// </summary>
    private void LayoutItemForAdd(XItem item)
    {
        item.transform.parent = _myNeedsLayout.transform;

        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
        item.BroadcastMessage("EnableClipBoundsAndSetTo", _myNeedsScroll.rect, SendMessageOptions.DontRequireReceiver);

        float progress = _myNeedsScroll.progress;
        _myNeedsLayout.AddItem(item);
        _myNeedsScroll.progress = progress;

        Vector3 localPosition = item.transform.localPosition;
        item.transform.localPosition = new Vector3(localPosition.x, localPosition.y, 9);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        UpdateChildrensTouchClipBounds();

        if (onShow != null)
        {
            onShow();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateChildrensTouchClipBounds()
    {
        _myNeedsLayout.BroadcastMessage("EnableClipBoundsAndSetTo", _myNeedsScroll.rect, SendMessageOptions.DontRequireReceiver);
    }

    public NetworkCircle networkCircle
    {
        get
        {
            if (_networkCircle == null)
            {
                _networkCircle = (Instantiate(PrefabNetworkCircle) as GameObject).GetComponent<NetworkCircle>();
                _networkCircle.transform.parent = transform;
            }
            return _networkCircle;
        }
    }

    public bool myNeedsScrollTouchEnable
    {
        set
        {
            _myNeedsScroll.GetComponent<TouchableObject>().isTouchAble = value;
        }
    }
}
