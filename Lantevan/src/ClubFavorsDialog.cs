/*
 * Shows the club-help screen: a scrolling list of the player's own help requests and a fixed grid
 * of four clubmate request slots. Awake fills in the description texts and spawns the four slots,
 * and Start spreads them and the divider lines to fit the height left on screen. Callers toggle
 * the empty-state texts and call SetAward to enable the help button. They fill my-needs rows with
 * AddMyNeedsItem and the slots through GetClubmateNeedsItemAtIndex. OnShow slides the panel down
 * into place and fades the mask, then refreshes the list's touch clipping when the slide ends.
 */
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.GuildHelp;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ClubFavorsDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject _dialog;
    [SerializeField]
    private NativeTextSprite _myNeedsNoRecordDes;
    [SerializeField]
    private NativeTextSprite _myNeedsInfoDes;
    [SerializeField]
    private NativeTextSprite _clubmateNeedsNoRecordDes;
    [SerializeField]
    private NativeTextSprite _clubmateNeedsInfoDes;
    [SerializeField]
    private AwardView _awardView;
    [SerializeField]
    private CommonButton _helpBtn;
    [SerializeField]
    private NativeTextSprite _helpBtnLabel;
    [SerializeField]
    private GameObject PrefabClubmateNeedsItem;
    [SerializeField]
    private GameObject _clubmateNeedsListBar;
    [SerializeField]
    private GameObject PrefabMyNeedsItem;
    [SerializeField]
    private UIPortraitListDefaultController _myNeedsList;
    [SerializeField]
    private NativeTextSprite _awardValue;
    [SerializeField]
    private Sprite[] _divideLines;
    [SerializeField]
    private Sprite _clubmateBG;

    private List<ClubmateNeedsItemView> _clubmateNeedsItems = new List<ClubmateNeedsItemView>();

    private void Awake()
    {
        _mask.touchableObject.SetDownEvent(() => true);

        _myNeedsInfoDes.SetTextWithLimitWidth(StringConfig.GetString("HelpDescribe1"), 400);
        _clubmateNeedsInfoDes.SetTextWithLimitWidth(StringConfig.GetString("HelpDescribe2"), 600);

        // The starting positions 72 apart are replaced in Start by LayoutClubmateNeedsListBar.
        for (int i = 0; i < 4; i++)
        {
            ClubmateNeedsItemView item = (Instantiate(PrefabClubmateNeedsItem) as GameObject).GetComponent<ClubmateNeedsItemView>();
            item.transform.parent = _clubmateNeedsListBar.transform;
            item.transform.localPosition = new Vector3(0, 108.5f - 72 * i, -1);
            _clubmateNeedsItems.Add(item);
        }
    }

    private void Start()
    {
        LayoutClubmateNeedsListBar();
    }

    private void LayoutClubmateNeedsListBar()
    {
        // Screen height is twice the orthographic size, minus the height taken by the other parts
        // of the layout. Scaling the background to fill the rest gives occupySizeY equal to that
        // remaining height. For example, 320 left over gives an itemHeight of 80. The dividers
        // then sit at 85.3, 5.3 and -74.7, and the four slots at 120, 40, -40 and -120.
        float screenY = Camera2D.instance.camera.orthographicSize * 2 - _clubmateBG.GetComponent<UIBackgroundFitForList>().occupySizeY;
        float spriteY = _clubmateBG.rectangle.Size.y;

        float scale = 1f * screenY / spriteY;
        float occupySizeY = 1f * scale * _clubmateBG.rectangle.Size.y;
        int itemHeight = (int)(occupySizeY / 4);

        for(int i = 0; i < _divideLines.Length; i += 1)
        {
            _divideLines[i].transform.localPosition = new Vector3(0, 5.3f - itemHeight * (i - 1), -1);
        }

        int itemNum = _clubmateNeedsItems.Count;
        for (int i = 0; i < itemNum; i++)
        {
            // Centres the slots around zero: the offset for slot i is itemNum / 2 - 0.5 - i, which
            // is 1.5, 0.5, -0.5 and -1.5 for four slots.
            _clubmateNeedsItems[i].transform.localPosition = new Vector3(0, itemHeight * (itemNum * 1f / 2 - 0.5f - i), -1);
        }

    }

    public bool myNeedsHasRecord
    {
        set
        {
            _myNeedsNoRecordDes.gameObject.SetActive(!value);
            _myNeedsList.gameObject.SetActive(value);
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

    public void SetAward(AwardType type, int value)
    {
        _awardView.awardType = type;
        _awardView.awardValue = value;
        // A zero or negative award hides the award view, makes the help button untouchable and
        // greys it, and moves its label from 1.5 to 10.5 on y.
        _awardView.gameObject.SetActive(value > 0);

        _helpBtn.touchableObject.isTouchAble = value > 0;
        if (value > 0)
        {
            _helpBtn.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            _helpBtnLabel.transform.localPosition = new Vector3(0, 1.5f, -1);
        }
        else
        {
            _helpBtn.sprite.ChangeShaderTo("DragRacing/GreyScale");
            _helpBtnLabel.transform.localPosition = new Vector3(0, 10.5f, -1);
        }

        _awardValue.textMesh.isColorGradual = false;
        _awardValue.textMesh.Color = Color.white;
    }

	public void SetHelpEvent(System.Action onHelp)
	{
		_helpBtn.touchableObject.SetClickEvent(() =>
		{
			if (onHelp != null)
			{
				onHelp();
			}
		});
	}

    public ClubmateNeedsItemView GetClubmateNeedsItemAtIndex(int index)
    {
        // Valid indices run from 0 to mateNeedsCapacity - 1; anything else makes the List indexer
        // throw.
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
        MyNeedsItemView item = (Instantiate(PrefabMyNeedsItem) as GameObject).GetComponent<MyNeedsItemView>();
        // Parented here only until LayoutItemForAdd moves the row into the list.
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0, 0, 0);

        CarDataObject car = GameConfig.FindCarByID(bean.CarType);
        // Logo and name are left unset when no car matches the bean's car type.
        if (car != null)
        {
            item.carLogoName = car.logoName;
            item.carName = car.name;
        }

        item.carAssembly = bean.SimpleBean.Assembly;
        // The stage shown is one below the bean's destination level.
        item.currentCarAssemblyStage = bean.SimpleBean.DestLevel - 1;
        item.SetCarAssemblyHelpTimes(bean.FinishCnt, bean.TotalCnt);

        LayoutItemForAdd(item);
    }

    public void RemoveMyNeedsItems()
    {
        _myNeedsList.container.RemoveAndDestroyAll();
    }

    private void LayoutItemForAdd(MyNeedsItemView item)
    {
        item.transform.parent = _myNeedsList.transform;
        item.transform.localPosition = new Vector3(0, 0, 9); // for celebrate animation
        // Every child component with a ChangeShaderTo method gets the new shader;
        // DontRequireReceiver keeps children without one from raising an error.
        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
        _myNeedsList.container.AddItem(item);
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);

        iTween.Stop(_dialog);
        // Starts 884 units above its rest position and slides to 0 over 0.5 s. The mask fades to
        // 0.7 in 0.2 s.
        _dialog.transform.localPosition = new Vector3(0, 884, 0);
        iTween.MoveTo(_dialog.gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear,
                                                                            "oncomplete", "OnShowEnd", "oncompletetarget", gameObject));

        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    private void OnShowEnd()
    {
        // Run only after the slide ends, so the list's touch clip bounds are taken at the panel's
        // final position.
        _myNeedsList.container.UpdateChildrensTouchClipBounds();
    }

    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    protected override void OnHide()
    {
        iTween.Stop(_dialog);

        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Each time the object is enabled, its root goes back to this fixed position.
        transform.localPosition = new Vector3(0, -30, -10);
    }
}
