/*
 * Drives the material upgrade panel. Awake builds five star markers, five material slots and six
 * attribute-change items from prefabs, sets a default look and then deactivates the object, so
 * callers bring the panel in with Show and slide it out with Hide. The tree-status setter picks
 * which three, four or five slots, animation bars and line bar are visible, and MoveAniIcons and
 * CheckAllMaterialAvailable later read that stored status. SetAssemblyStars pushes one level into
 * the stars, the slots and the halogen tint, while SetAttributeChange shows and lays out only the
 * positive attribute deltas. Animations run through iTween, whose per-frame callbacks are found by
 * method name on this object.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class MaterialUpgradeMainPanelView : MonoBehaviour {

    /// <summary>
    /// Each value equals the number of material slots shown, and CheckAllMaterialAvailable casts it
    /// to int as its loop count.
    /// </summary>
    public enum MaterialTreeStatus{
        Three = 3,
        Four = 4,
        Five = 5
    };

    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject _totalBar;
    [SerializeField]
    private GameObject _starBar;
    [SerializeField]
    private GameObject PrefabStar;
    [SerializeField]
    private GameObject _materialBar;
    [SerializeField]
    private GameObject PrefabMaterial;
    [SerializeField]
    private GameObject _lineBar3;
    [SerializeField]
    private GameObject _lineBar4;
    [SerializeField]
    private GameObject _lineBar5;
    [SerializeField]
    private Sprite _assemblyIcon;
    [SerializeField]
    private GameObject _assemblyNameBar;
    [SerializeField]
    private NativeTextSprite _assemblyName;
    [SerializeField]
    private GameObject _attributeChangeBar;
    [SerializeField]
    private GameObject PrefabAttributeChangeItem;
    [SerializeField]
    private Halogen _halogen;
    [SerializeField]
    private GameObject[] _aniIconBars;
    [SerializeField]
    private Sprite[] _aniIcons;
    [SerializeField]
    private GameObject _blackShopEntry;
    [SerializeField]
    private TouchableObject _touch;
    [SerializeField]
    private TouchableObject _helpBtn;
    [SerializeField]
    private Sprite _new;


    /// <summary>
    /// Filled in Awake in index order, so list position matches each star's x offset;
    /// SetAssemblyStars walks it by index.
    /// </summary>
    private List<MaterialUpgradeStar> _stars = new List<MaterialUpgradeStar>();
    /// <summary>
    /// Slot views in creation order: index i sits at _materialsPos[i], and the tree-status setter,
    /// CheckAllMaterialAvailable and GetMaterialAt all rely on that order.
    /// </summary>
    private List<MaterialUpgradeMaterialItemView> _materials = new List<MaterialUpgradeMaterialItemView>();
    /// <summary>
    /// Six items whose positions 0 to 5 map one-to-one onto the arguments of SetAttributeChange.
    /// </summary>
    private List<MaterialUpgradeAttrChangeItemView> _attributeChangeItems = new List<MaterialUpgradeAttrChangeItemView>();

    //level 颜色
    private Color[] _halogenColors = new Color[]
    {
        new Color(0xb6 / 255f, 0xb6 / 255f, 0xb6 / 255f, 1f),
        new Color(0xc7 / 255f, 0xff / 255f, 0xe4 / 255f, 1f),
        new Color(0x73 / 255f, 0xcc / 255f, 0xff / 255f, 1f),
        new Color(0xff / 255f, 0xbc / 255f, 0xf6 / 255f, 1f),
        new Color(0xff / 255f, 0xbc / 255f, 0xa1 / 255f, 1f),
        new Color(0xff / 255f, 0xf6 / 255f, 0xb7 / 255f, 1f)
    };

    /// <summary>
    /// Local positions for slots 0 to 4 inside _materialBar: slots 0 to 2 form a column at x 0, and
    /// slots 3 and 4 form a column at x -420.
    /// </summary>
    private Vector3[] _materialsPos = new Vector3[]
    {
        new Vector3(0f, 110f, -1f),
        new Vector3(0f, 0f, -1f),
        new Vector3(0f, -110f, -1f),
        new Vector3(-420f, 0f, -1f),
        new Vector3(-420f, -110f, -1f)
    };

    /// <summary>
    /// Holds the last value given to materialTreeStatus. MoveAniIcons and CheckAllMaterialAvailable
    /// read it, so set the status before calling either of them.
    /// </summary>
    private MaterialTreeStatus _currentTreeStatus = MaterialTreeStatus.Five;

    /// <summary>
    /// Label keys looked up through StringConfig, indexed by the integer value of a CarAssembly in
    /// the carAssembly setter.
    /// </summary>
    private string[] _assemblyNameLabel = new string[]
    {
        "LabelEngine",
        "LabelTurbo",
        "LabelExhaust",
        "LabelNitrous",
        "LabelTires",
        "LabelBody",
        "LabelGearbox"
    };

    /// <summary>
    /// Scratch list, rebuilt on each SetAttributeChange call, that holds the visible items in
    /// argument order for layout.
    /// </summary>
    private List<GameObject> _attributeChangeGos = new List<GameObject>();

    // 动画效果时间
    private float _aniTime = 0.5f;

    /// <summary>
    /// Order matters here: the slots must exist before the materialTreeStatus setter indexes
    /// _materials, and the stars, slots and items must all exist before SetAssemblyStars and
    /// SetAttributeChange touch them.
    /// </summary>
    void Awake()
    {
        // The touch area is a 36 by 36 rectangle centred on the help button's origin.
        _helpBtn.isCustomTouchBounds = true;
        _helpBtn.customBounds = new Rect(-18f, -18f, 36f, 36f);
        // Pressing cancels any running bounce and snaps the button to 0.3 scale; releasing springs
        // it back to 0.6 with an elastic ease over one second.
        _helpBtn.SetDownEvent( () =>
        {
            iTween.Stop(_helpBtn.gameObject);
            _helpBtn.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        });
        _helpBtn.SetUpEvent( () =>
        {
            iTween.ScaleTo(_helpBtn.gameObject, iTween.Hash(
                "scale", new Vector3(0.6f, 0.6f, 1f),
                "time", 1f,
                "easetype", iTween.EaseType.easeOutElastic
            ));
        });
        // The black shop entry grows to 1.2 scale while held and returns to unit scale on release.
        _touch.SetDownEvent( () =>
        {
            _blackShopEntry.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            return true;
        });
        _touch.SetUpEvent( () =>
        {
            _blackShopEntry.transform.localScale = Vector3.one;
        });

        // The mask starts fully transparent, so the first Show fades it in from alpha 0.
        _mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
        for (int i = 0; i < 5; i++)
        {
            AddStar(i);
        }
        for (int i = 0; i < 5; i++)
        {
            AddMaterial(i);
        }
        for (int i = 0; i < 6; i++)
        {
            AddAttributeChangeItem(i);
        }

        // With capacity 0 every star is Locked, every slot gets level 0 and the halogen takes the
        // first colour.
        SetAssemblyStars(0, 0);
        materialTreeStatus = MaterialTreeStatus.Five;
        SetAttributeChange(0f,0f,0f,0f,0f,0f);

        _starBar.transform.localPosition = new Vector3(174.25f, -135f, -1f);

        isNew = false;

        // The panel starts hidden; Show is what activates it.
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Marks the shop as new once the next refresh time has passed. The check is repeated each
        // time the panel is enabled.
        isNew = BlackShopController.nextRefreshTargetTime < System.DateTime.Now;
    }

    /// <summary>
    /// Write-only property that toggles the new-marker sprite.
    /// </summary>
    public bool isNew
    {
        set
        {
            _new.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// A null action is accepted, and the click then does nothing.
    /// </summary>
    public void SetHelpEvent(System.Action action)
    {
        _helpBtn.SetClickEvent( () =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public bool showBlackShopEntry
    {
        set
        {
            _blackShopEntry.SetActive(value);
        }
    }

    public void SetBlackShopEvent(System.Action action)
    {
        _touch.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    /// <summary>
    /// Puts every icon back in its bar, opaque and hidden, and stops any flight in progress.
    /// </summary>
    public void ResetAniIcons()
    {
        for ( int i = 0; i < _aniIcons.Length; i++ )
        {
            ResetAniIcon(i);
        }
    }

    /// <summary>
    /// Restores everything MoveAniIcon changes: parent, local position, colour and visibility.
    /// </summary>
    private void ResetAniIcon(int index)
    {
        var icon = _aniIcons[index];
        iTween.Stop(icon.gameObject);
        icon.transform.parent = _aniIconBars[index].transform;
        icon.transform.localPosition = new Vector3(0f, 0f, -4.5f);
        icon.meshWrapper.Color = new Color(1f, 1f, 1f, 1f);
        icon.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only icons whose bars the current tree status shows are launched, and the rest are reset so
    /// no stale icon stays visible. In Four, slot 0 is the hidden one, so icons 1 to 4 fly.
    /// </summary>
    public void MoveAniIcons()
    {
        switch (_currentTreeStatus)
        {
            case MaterialTreeStatus.Three:
                MoveAniIcon(0);
                MoveAniIcon(1);
                MoveAniIcon(2);
                ResetAniIcon(3);
                ResetAniIcon(4);
                break;
            case MaterialTreeStatus.Four:
                ResetAniIcon(0);
                MoveAniIcon(1);
                MoveAniIcon(2);
                MoveAniIcon(3);
                MoveAniIcon(4);
                break;
            case MaterialTreeStatus.Five:
                MoveAniIcon(0);
                MoveAniIcon(1);
                MoveAniIcon(2);
                MoveAniIcon(3);
                MoveAniIcon(4);
                break;
        }
    }

    private void MoveAniIcon(int index)
    {
        // Resetting first restarts the flight from the bar, even if a previous flight is still
        // running.
        ResetAniIcon(index);
        var icon = _aniIcons[index];
        // Reparenting to _totalBar lets every icon's target position below be given in that bar's
        // shared local space.
        icon.transform.parent = _totalBar.transform;
        icon.gameObject.SetActive(true);
        // Staggers the icons by 0.1 s each: icon 4 starts at 0.4 s and, with a 0.3 s tween, lands
        // at 0.7 s.
        float delay = 0.1f * index;
        iTween.MoveTo(icon.gameObject, iTween.Hash(
            "position", new Vector3(160f, -16.5f, -6.5f),
            "islocal", true,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeInQuad,
            "delay", delay
        ));
        // Fades alpha from 1 to 0 alongside the move. iTween calls the update method by name on
        // this panel, so the index is appended to reach one of the five handlers below; a new slot
        // index would need its own handler.
        iTween.ValueTo(icon.gameObject, iTween.Hash(
            "from", 1f,
            "to", 0f,
            "time", 0.3f,
            "onupdate", "OnAniIconAlphaUpdate" + index,
            "onupdatetarget", gameObject,
            "easetype", iTween.EaseType.easeInQuad,
            "delay", delay
        ));
    }

    /// <summary>
    /// One of five per-index alpha callbacks; each only tints its own icon white at the given
    /// alpha.
    /// </summary>
    private void OnAniIconAlphaUpdate0(float alpha)
    {
        _aniIcons[0].meshWrapper.Color = new Color(1f, 1f, 1f, alpha);
    }

    private void OnAniIconAlphaUpdate1(float alpha)
    {
        _aniIcons[1].meshWrapper.Color = new Color(1f, 1f, 1f, alpha);
    }

    private void OnAniIconAlphaUpdate2(float alpha)
    {
        _aniIcons[2].meshWrapper.Color = new Color(1f, 1f, 1f, alpha);
    }

    private void OnAniIconAlphaUpdate3(float alpha)
    {
        _aniIcons[3].meshWrapper.Color = new Color(1f, 1f, 1f, alpha);
    }

    private void OnAniIconAlphaUpdate4(float alpha)
    {
        _aniIcons[4].meshWrapper.Color = new Color(1f, 1f, 1f, alpha);
    }

    private void AddStar(int index)
    {
        GameObject go = GameObject.Instantiate(PrefabStar) as GameObject;
        MaterialUpgradeStar star = go.GetComponent<MaterialUpgradeStar>();
        star.transform.parent = _starBar.transform;
        // Stars step 28.5 apart from -71.25: index 0 sits at -71.25 and index 4 at 42.75.
        star.transform.localPosition = new Vector3(-71.25f + 28.5f * index, 0f, -1f);
        star.status = MaterialUpgradeStar.Status.Locked;
        star.level = 1;
        _stars.Add(star);
    }

    /// <summary>
    /// 设置Star
    /// </summary>
    /// <param name="capacity">总槽数</param>
    /// <param name="level">已开启槽数</param>
    public void SetAssemblyStars(int capacity , int level)
    {
        // A star below level is Full and shows the level, a star below capacity but not below
        // level is Empty, and the rest are Locked. Example: capacity 4 and level 2 give Full,
        // Full, Empty, Empty, Locked.
        for (int i = 0; i < _stars.Count; i++)
        {
            if (i < capacity)
            {
                if (i < level)
                {
                    _stars[i].status = MaterialUpgradeStar.Status.Full;
                    _stars[i].level = level;
                }
                else
                {
                    _stars[i].status = MaterialUpgradeStar.Status.Empty;
                }
            }
            else
            {
                _stars[i].status = MaterialUpgradeStar.Status.Locked;
            }
        }
        // Slots receive the raw level, and their own setter clamps it to 0..4.
        foreach ( MaterialUpgradeMaterialItemView material in _materials )
        {
            material.level = level;
        }
        // At level 5 or above the material bar is hidden.
        if (level >= 5)
        {
            _materialBar.SetActive(false);
        }
        else
        {
            _materialBar.SetActive(true);
        }
        // Clamping happens only here, after the unclamped level was used above, so the halogen
        // index stays within the six colours; for example, level 7 uses colour 5.
        if (level < 0)
        {
            level = 0;
        }else if ( level > 5 )
        {
            level = 5;
        }
        _halogen.color = _halogenColors[level];
    }

    private void AddMaterial(int index)
    {
        GameObject go = GameObject.Instantiate(PrefabMaterial) as GameObject;
        MaterialUpgradeMaterialItemView material = go.GetComponent<MaterialUpgradeMaterialItemView>();
        material.transform.parent = _materialBar.transform;
        material.transform.localPosition = _materialsPos[index];
        material.status = MaterialUpgradeMaterialItemView.Status.CanNotBeEquiped;
        material.level = 1;
        _materials.Add(material);
    }

    /// <summary>
    /// There is no range check, so index must be 0 to 4.
    /// </summary>
    public MaterialUpgradeMaterialItemView GetMaterialAt(int index)
    {
        return _materials[index];
    }

    /// <summary>
    /// Checks only the slots shown for the current tree status.
    /// </summary>
    public bool CheckAllMaterialAvailable()
    {
        // Checks only the visible slots: Three checks 0 to 2, Four skips slot 0 and checks 1 to 4,
        // and Five checks 0 to 4. Any slot in CanNotBeEquiped makes the result false, while
        // CanBeEquiped and Equiped both pass.
        int start = _currentTreeStatus == MaterialTreeStatus.Four ? 1 : 0;
        for (int i = start; i < start + (int)_currentTreeStatus; i++)
        {
            if (_materials[i].status == MaterialUpgradeMaterialItemView.Status.CanNotBeEquiped)
            {
                return false;
            }
        }
        return true;
    }

    public void SetAniIconAt(int index, TextureRegion icon)
    {
        _aniIcons[index].SetImageRegion(icon);
    }

    public MaterialTreeStatus materialTreeStatus
    {
        set
        {
            // MoveAniIcons and CheckAllMaterialAvailable read the stored status later. The switch
            // only toggles visibility of slots and animation bars and turns on one of the three
            // line bars.
            _currentTreeStatus = value;
            switch (value)
            {
                case MaterialTreeStatus.Three:
                    _materials[0].gameObject.SetActive(true);
                    _materials[1].gameObject.SetActive(true);
                    _materials[2].gameObject.SetActive(true);
                    _materials[3].gameObject.SetActive(false);
                    _materials[4].gameObject.SetActive(false);

                    _aniIconBars[0].SetActive(true);
                    _aniIconBars[1].SetActive(true);
                    _aniIconBars[2].SetActive(true);
                    _aniIconBars[3].SetActive(false);
                    _aniIconBars[4].SetActive(false);

                    _lineBar3.SetActive(true );
                    _lineBar4.SetActive(false);
                    _lineBar5.SetActive(false);
                    break;
                case MaterialTreeStatus.Four:
                    _materials[0].gameObject.SetActive(false);
                    _materials[1].gameObject.SetActive(true);
                    _materials[2].gameObject.SetActive(true);
                    _materials[3].gameObject.SetActive(true);
                    _materials[4].gameObject.SetActive(true);

                    _aniIconBars[0].SetActive(false);
                    _aniIconBars[1].SetActive(true);
                    _aniIconBars[2].SetActive(true);
                    _aniIconBars[3].SetActive(true);
                    _aniIconBars[4].SetActive(true);

                    _lineBar3.SetActive(false);
                    _lineBar4.SetActive(true);
                    _lineBar5.SetActive(false);
                    break;
                case MaterialTreeStatus.Five:
                    _materials[0].gameObject.SetActive(true);
                    _materials[1].gameObject.SetActive(true);
                    _materials[2].gameObject.SetActive(true);
                    _materials[3].gameObject.SetActive(true);
                    _materials[4].gameObject.SetActive(true);

                    _aniIconBars[0].SetActive(true);
                    _aniIconBars[1].SetActive(true);
                    _aniIconBars[2].SetActive(true);
                    _aniIconBars[3].SetActive(true);
                    _aniIconBars[4].SetActive(true);

                    _lineBar3.SetActive(false);
                    _lineBar4.SetActive(false);
                    _lineBar5.SetActive(true);
                    break;
            }
        }
    }

    public TextureRegion assemblyIcon
    {
        set
        {
            _assemblyIcon.SetImageRegion(value);
        }
    }

    public CarAssembly carAssembly
    {
        set
        {
            // The enum value is used directly as an array index, so it must be 0 to 6.
            int index = (int)value;
            _assemblyName.text = StringConfig.GetString(_assemblyNameLabel[index]);
        }
    }

    private void AddAttributeChangeItem(int index)
    {
        GameObject go = GameObject.Instantiate(PrefabAttributeChangeItem) as GameObject;
        MaterialUpgradeAttrChangeItemView attributeChangeItem = go.GetComponent<MaterialUpgradeAttrChangeItemView>();
        attributeChangeItem.transform.parent = _attributeChangeBar.transform;
        attributeChangeItem.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        attributeChangeItem.transform.localPosition = new Vector3(-53f + 63.5f * index, 0f, -1f);
        // The type comes from the creation index, which fixes item i to argument i of
        // SetAttributeChange. The initial value is overwritten by the SetAttributeChange call in
        // Awake.
        attributeChangeItem.attributeType = (MaterialUpgradeAttrChangeItemView.AttributeType)index;
        attributeChangeItem.attributeValue = index;
        _attributeChangeItems.Add(attributeChangeItem);
    }

    public void SetAttributeChange( 
        float maxSpeedChange , 
        float weightChange , 
        float gearBoxChange , 
        float gripChange , 
        float powerChange , 
        float nitrousChange = 0 )
    {
        // Every item starts hidden, and each is shown only for a strictly positive change; zero or
        // negative values leave it hidden.
        foreach ( MaterialUpgradeAttrChangeItemView attributeChangeItem in _attributeChangeItems )
        {
            attributeChangeItem.gameObject.SetActive(false);
        }
        _attributeChangeItems[0].attributeValue = maxSpeedChange;
        _attributeChangeItems[0].gameObject.SetActive(maxSpeedChange > 0f);

        _attributeChangeItems[1].attributeValue = weightChange;
        _attributeChangeItems[1].gameObject.SetActive(weightChange > 0f );

        _attributeChangeItems[2].attributeValue = gearBoxChange;
        _attributeChangeItems[2].gameObject.SetActive(gearBoxChange > 0f);

        _attributeChangeItems[3].attributeValue = gripChange;
        _attributeChangeItems[3].gameObject.SetActive(gripChange > 0f );

        _attributeChangeItems[4].attributeValue = powerChange;
        _attributeChangeItems[4].gameObject.SetActive(powerChange > 0f );

        _attributeChangeItems[5].attributeValue = nitrousChange;
        _attributeChangeItems[5].gameObject.SetActive(nitrousChange > 0f);

        // Visible items are collected in argument order, so layout follows that order whichever
        // ones are present.
        _attributeChangeGos.Clear();
        if (maxSpeedChange > 0f)
        {
            _attributeChangeGos.Add(_attributeChangeItems[0].gameObject);
        }
        if (weightChange > 0f)
        {
            _attributeChangeGos.Add(_attributeChangeItems[1].gameObject);
        }
        if (gearBoxChange > 0f)
        {
            _attributeChangeGos.Add(_attributeChangeItems[2].gameObject);
        }
        if (gripChange > 0f)
        {
            _attributeChangeGos.Add(_attributeChangeItems[3].gameObject);
        }
        if(powerChange > 0f)
        {
            _attributeChangeGos.Add(_attributeChangeItems[4].gameObject);
        }
        if (nitrousChange > 0f)
        {
            _attributeChangeGos.Add(_attributeChangeItems[5].gameObject);
        }
        // With nothing visible, positions are left as they were.
        if (_attributeChangeGos.Count <= 0)
        {
            return;
        }
        //一个属性只能显示一种
        if (_attributeChangeGos.Count == 1)
        {
            // A single visible item sits at x -28.
            _attributeChangeGos[0].transform.localPosition = new Vector3(-28f * 1f, 0f, -1f);
        }
        else
        {
            for (int i = 0; i < _attributeChangeGos.Count; i++)
            {
                // Several items start at x -66.3 and step by 95, so two visible items land at
                // -66.3 and 28.7.
                _attributeChangeGos[i].transform.localPosition = new Vector3(-66.3f + 95 * i, 0f, -1f);
            }
        }
    }

    public void Show()
    {

        // The bar is placed 650 to the right before activation, so it always slides in from
        // off-screen.
        _totalBar.transform.localPosition = new Vector3(650f, 20f, -1f);
        gameObject.SetActive( true);
        // Stopping the tweens on this object cancels a Hide in progress, including its
        // OnHideComplete deactivation.
        StopAllCoroutines();
        iTween.Stop(gameObject);

        // Fading from the mask's current alpha instead of 0 avoids a jump when Show interrupts a
        // Hide. Both tweens run for _aniTime.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", _mask.meshWrapper.Color.a,
            "to", 0.9f,
            "time", _aniTime,
            "onupdate", "OnMaskUpdate"
        ));
        iTween.MoveTo(_totalBar, iTween.Hash(
            "position", new Vector3(0f, 20f, -1f),
            "islocal", true,
            "time", _aniTime
        ));
    }

    /// <summary>
    /// Update target for both the Show and Hide fades; it keeps the mask black and changes only
    /// alpha.
    /// </summary>
    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
    }

    public void Hide()
    {
        StopAllCoroutines();
        iTween.Stop(gameObject);
        // Mirrors Show: fades the mask from its current alpha to 0 and slides the bar back to x
        // 650. The panel is deactivated only when the fade completes.
        iTween.ValueTo(gameObject, iTween.Hash(
			"from", _mask.meshWrapper.Color.a,
			"to", 0,
			"time", _aniTime,
			"onupdate", "OnMaskUpdate",
			"oncomplete", "OnHideComplete"
        ));
        iTween.MoveTo(_totalBar, iTween.Hash(
            "position", new Vector3(650f, 20f, -1f),
            "islocal", true,
            "time", _aniTime
        ));
    }

    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }

    public GameObject totalBar
    {
        get
        {
            return _totalBar;
        }
    }
}
