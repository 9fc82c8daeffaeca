/*
 * Drives a popup panel for one material part. Awake builds five star views under the top-middle
 * anchor and six attribute-change rows under the top-right anchor, wires the outside mask to close
 * the panel, and starts the panel hidden. Callers then fill it through setters for name, count,
 * thumbnail, star level, attribute changes and cost, pick a mode through status, attach button
 * callbacks, and call Show. The status and cost setters find any unassigned child object by a
 * fixed hierarchy path. The Set...Event methods do no such lookup, so their button must already be
 * assigned by the inspector or by an earlier status assignment.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

using Lantevan.JallaBex.Protocol;
using AwardType = Lantevan.JallaBex.Protocol.Common.AwardType;

public class MaterialOperationPanel : MonoBehaviour
{
    #region 变量
    /// <summary>
    /// Selects which tip, which button and whether the cost view the status setter shows; in each
    /// mode exactly one of the three buttons stays active.
    /// </summary>
    public enum Status
    {
        EQUIP,
        CONFIRM,
        DEMOUNT,
    }

    /// <summary>
    /// Cost display, visible only in DEMOUNT mode; when left empty in the inspector, SetCostView
    /// and status find it at PanelBottom/BottomTop/Cost.
    /// </summary>
    [SerializeField]
    private AwardView _costView;

    /// <summary>
    /// Tip objects toggled by status; when unassigned they are found under PanelBottom/BottomTop.
    /// </summary>
    [SerializeField]
    private GameObject _equipObj;
    [SerializeField]
    private GameObject _confirmObj;

    /// <summary>
    /// Parent of the stars made in InitStars; SetAssemblyStars moves it to a fixed local position.
    /// </summary>
    [SerializeField]
    private GameObject _topMiddle;
    [SerializeField] private GameObject PrefabStar;

    /// <summary>
    /// Parent of the six rows made in InitUpgradeAttrs.
    /// </summary>
    [SerializeField] private GameObject _topRight;
    [SerializeField] private GameObject PrefabUpgradeAttr;
    
    /// <summary>
    /// Holds the five stars from Awake, with index 0 placed lowest at local y -20.
    /// </summary>
    private List<MaterialUpgradeStar> _stars = new List<MaterialUpgradeStar>();
    /// <summary>
    /// Row index fixes the attribute: 0 max speed, 1 weight, 2 gearbox, 3 grip, 4 power, 5 nitro,
    /// the order SetAttributeChange writes them in.
    /// </summary>
    private List<MaterialUpgradeAttrChangeItemView> _upgradeAttrs =
        new List<MaterialUpgradeAttrChangeItemView>();

    [SerializeField] private Sprite _materialAttrThumnails;

    [SerializeField] private LoadingCircle _circle;
    [SerializeField] private NativeTextSprite _materialPartName;

    /// <summary>
    /// Touch area around the content; a click on it hides the panel, as wired in Awake.
    /// </summary>
    [SerializeField] private TouchableObject _outMask;

    [SerializeField] private NativeTextSprite _materialCount;

    /// <summary>
    /// Button objects; the status setter finds them under PanelBottom/BottomBottom when unassigned,
    /// and the Set...Event methods read them directly.
    /// </summary>
    [SerializeField] private GameObject _equipBtn;

    [SerializeField] private GameObject _confirmBtn;

    [SerializeField] private GameObject _demountBtn;
    #endregion

    private static Color[] _colors = new Color[]
                                   {
                                       new Color(1, 1, 1, 1),
                                       new Color(0, 1, 0, 1),
                                       new Color(0, 0, 1, 1),
                                       new Color(128/255f, 0,128/255f, 1),
                                       new Color(255/255f, 97/255f, 0, 1),
                                   };
    private static float[] _pos = new float[]
                                   {
                                       18.27f,
                                       14.20f,
                                       9.25f,
                                       4.89f,
                                       -0.27f,
                                   };
    /// <summary>
    /// May still return null until the inspector or the status setter assigns the button.
    /// </summary>
    public GameObject equipBtn
    {
        get { return _equipBtn;}
    }

    public TextureRegion materialAttrThumbnails
    {
        // Applies the region and sets the thumbnail to 0.3 scale on X and Y on every assignment.
        set
        {
            _materialAttrThumnails.SetImageRegion(value);
            _materialAttrThumnails.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        }
    }

    public string materialPartName
    {
        get { return _materialPartName.text; }
        // After the text changes, TextScaleFit refits it to the label; without that component on
        // the label, GetComponent returns null and the Fit call throws.
        set
        {
            _materialPartName.text = value;

            _materialPartName.GetComponent<TextScaleFit>().Fit();
        }
    }

    public int materialCount
    {
        set
        {
            // Prefixes the count with x, so 3 shows as "x3", then refits the text.
            _materialCount.text = "x" + value;
            _materialCount.GetComponent<TextScaleFit>().Fit();
        }
    }

    /// <summary>
    /// Rows and stars exist only after this runs; SetAttributeChange indexes rows 0 to 5 directly
    /// and needs them in place.
    /// </summary>
    private void Awake()
    {
        InitStars();
        InitUpgradeAttrs();

        _outMask.SetClickEvent(() =>
                                   {
                                       this.Hide();
                                   });
        _outMask.SetDownEvent(() =>
                                  {
                                      return false;
                                  });
        // The panel starts inactive, so nothing shows until a caller uses Show.
        this.Hide();

        isInLoading = false;
    }

    private void InitStars()
    {
        // Stars sit at local y -20, -9, 2, 13 and 24, 11 apart, at half scale.
        for (int i = 0, count = 5; i < count; i++)
        {
            MaterialUpgradeStar star =
                (Instantiate(PrefabStar) as GameObject).GetComponent<MaterialUpgradeStar>();
            star.transform.parent = _topMiddle.transform;
            star.transform.localPosition = new Vector3(0, -20 + 11 * i, -1f);
            star.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            // Every star starts Full at level 4 until SetAssemblyStars sets its level and
            // visibility.
            star.status = MaterialUpgradeStar.Status.Full;
            star.level = 4;
            _stars.Add(star);
        }
    }
    public bool isInLoading
    {
        set {}
    }
    /// <summary>
    /// Clamps level to 0..4 and shows level + 1 stars. For example, level 2 activates stars 0, 1
    /// and 2 with level 2 and hides stars 3 and 4; -3 shows one star; 9 shows all five.
    /// </summary>
    public void SetAssemblyStars(int level)
    {
        if (level < 0)
        {
            level = 0;
        }
        else if (level > 4)
        {
            level = 4;
        }

        for (int i = 0; i < _stars.Count; i++)
        {
            if (i < level + 1)
            {
                _stars[i].gameObject.SetActive(true);
                _stars[i].level = level;
            }
            else
            {
                _stars[i].gameObject.SetActive(false);
            }
        }

        // The anchor goes to the same spot whatever the number of visible stars.
        _topMiddle.transform.localPosition = new Vector3(-12.2f, -6.85f, 0);
    }

    private void InitUpgradeAttrs()
    {
        // Rows start at local y -30, -17, -4, 9, 22 and 35, 13 apart, at 0.7 scale, each with its
        // own index as value until SetAttributeChange overwrites it.
        for (int i = 0, count = 6; i < count; i++)
        {
            MaterialUpgradeAttrChangeItemView attr =
                (Instantiate(PrefabUpgradeAttr) as GameObject).GetComponent<MaterialUpgradeAttrChangeItemView>();
            attr.transform.parent = _topRight.transform;
            attr.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            attr.transform.localPosition = new Vector3(0, -30 + 13 * i, -1f);
            // Casting the index ties row order to the order of the AttributeType enum.
            attr.attributeType = (MaterialUpgradeAttrChangeItemView.AttributeType) i;
            attr.attributeValue = i;
            _upgradeAttrs.Add(attr);
        }
    }

    /// <summary>
    /// Only a strictly positive change gets a visible row; a zero or negative change hides its row.
    /// Visible rows stack in fixed attribute order with no gaps.
    /// </summary>
    public void SetAttributeChange(float maxSpeedChange, float weightChange, float gearBoxChange,
                                   float gripChange, float powerChange, float nitroChange)
    {
        // The number of positive changes selects the layout below.
        int count = 0;
        if (maxSpeedChange > 0)
        {
            count++;
        }

        if (weightChange > 0)
        {
            count++;
        }

        if (gearBoxChange > 0)
        {
            count++;
        }

        if (gripChange > 0)
        {
            count++;
        }

        if (powerChange > 0)
        {
            count++;
        }

        if (nitroChange > 0)
        {
            count++;
        }

        // Start y and spacing per visible count: 1 gives 0; 2 gives -7, 9; 3 gives -14, 0, 14; 4
        // gives -20, -7, 6, 19; 5 gives -25 to 19 in steps of 11; 6 gives -30 to 20 in steps of
        // 10. With 0 the defaults stay, but no row is shown.
        int startPos = -20;
        int interval = 10;

        if (count == 1)
        {
            startPos = 0; interval = 10;
        }

        if (count == 2)
        {
            startPos = -7;
            interval = 16;
        }

        if (count == 3)
        {
            startPos = -14;
            interval = 14;
        }

        if (count == 4)
        {
            startPos = -20;
            interval = 13;
        }

        if (count == 5)
        {
            startPos = -25;
            interval = 11;
        }

        if (count == 6)
        {
            startPos = -30;
            interval = 10;
        }

        int changedindex = 0;
        int lenth = _upgradeAttrs.Count;
        // The loop body runs once whenever count is above zero, because each positive change
        // advances i and i reaches count in that pass. When no change is positive it still runs
        // once, so every row is hidden.
        for (int i = 0, len = count; changedindex < lenth && (i < len || changedindex == 0); changedindex++)
        {
            // i is the slot among the visible rows. With only max speed and nitro positive (count
            // 2), max speed takes -7 and nitro takes -7 + 16 = 9.
            if (maxSpeedChange > 0)
            {
                _upgradeAttrs[0].gameObject.SetActive(true);
                _upgradeAttrs[0].attributeValue = maxSpeedChange;
                _upgradeAttrs[0].transform.localPosition = new Vector3(0, startPos + interval * i, -1f);
                i++;
            }
            else
            {
                _upgradeAttrs[0].gameObject.SetActive(false);
            }

            if(weightChange > 0)
            {
                _upgradeAttrs[1].gameObject.SetActive(true);
                _upgradeAttrs[1].attributeValue = weightChange;
                _upgradeAttrs[1].transform.localPosition = new Vector3(0, startPos + interval * i, -1f);
                i++;
            }
            else
            {
                _upgradeAttrs[1].gameObject.SetActive(false);
            }

            if(gearBoxChange > 0)
            {
                _upgradeAttrs[2].gameObject.SetActive(true);
                _upgradeAttrs[2].attributeValue = gearBoxChange;
                _upgradeAttrs[2].transform.localPosition = new Vector3(0, startPos + interval * i, -1f);
                i++;
            }
            else
            {
                _upgradeAttrs[2].gameObject.SetActive(false);
            }

            if (gripChange > 0)
            {
                _upgradeAttrs[3].gameObject.SetActive(true);
                _upgradeAttrs[3].attributeValue = gripChange;
                _upgradeAttrs[3].transform.localPosition = new Vector3(0, startPos + interval * i, -1f);
                i++;
            }
            else
            {
                _upgradeAttrs[3].gameObject.SetActive(false);
            }

            if (powerChange > 0)
            {
                _upgradeAttrs[4].gameObject.SetActive(true);
                _upgradeAttrs[4].attributeValue = powerChange;
                _upgradeAttrs[4].transform.localPosition = new Vector3(0, startPos + interval * i, -1f);
                i++;
            }
            else
            {
                _upgradeAttrs[4].gameObject.SetActive(false);
            }

            if (nitroChange > 0)
            {
                _upgradeAttrs[5].gameObject.SetActive(true);
                _upgradeAttrs[5].attributeValue = nitroChange;
                _upgradeAttrs[5].transform.localPosition = new Vector3(0, startPos + interval * i, -1f);
                i++;
            }
            else
            {
                _upgradeAttrs[5].gameObject.SetActive(false);
            }
        }

        
    }

    /// <summary>
    /// Finds the cost view if needed, then sets type and amount; the values can be set in any mode
    /// but appear only in DEMOUNT.
    /// </summary>
    public void SetCostView(AwardType type, int value)
    {
        if (_costView == null)
        {
            _costView = transform.Find("PanelBottom/BottomTop/Cost").GetComponent<AwardView>();
        }
        _costView.awardType = type;
        _costView.awardValue = value;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Stopping any running tween first keeps an earlier scale tween from fighting the new one
        // when Show is called again quickly.
        iTween.Stop(gameObject);
        // Starting from zero X/Y scale makes the panel grow to full size in 0.2 s with an
        // exponential ease-out.
        transform.localScale = new Vector3(0, 0, 1);
        iTween.ScaleTo(gameObject,
                       iTween.Hash(
                           "scale", new Vector3(1, 1, 1),
                           "time", 0.2f,
                           "easetype", iTween.EaseType.easeOutExpo));
    }
    /// <summary>
    /// Deactivates at once with no animation; a tween cut off here is cleared by the Stop in the
    /// next Show.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Write-only. Each assignment first finds any null reference by path, then switches the
    /// visible set, so it works even with empty inspector fields.
    /// </summary>
    public Status status
    {
        set
        {
            if (_costView == null)
            {
                _costView = transform.Find("PanelBottom/BottomTop/Cost").GetComponent<AwardView>();
            }
            if (_equipObj == null)
            {
                _equipObj = transform.Find("PanelBottom/BottomTop/EquipTip").gameObject;
            }
            if (_confirmObj == null)
            {
                _confirmObj = transform.Find("PanelBottom/BottomTop/ConfirmTip").gameObject;
            }

            if (_equipBtn == null)
            {
                _equipBtn = transform.Find("PanelBottom/BottomBottom/EquipBtn").gameObject;
            }
            if (_confirmBtn == null)
            {
                _confirmBtn = transform.Find("PanelBottom/BottomBottom/ConfirmBtn").gameObject;
            }
            if (_demountBtn == null)
            {
                _demountBtn = transform.Find("PanelBottom/BottomBottom/DemountBtn").gameObject;
            }

            // EQUIP shows the equip tip and button, CONFIRM the confirm tip and button, DEMOUNT
            // the cost view and demount button; every other object is hidden.
            switch (value)
            {
                case Status.EQUIP:
                    _equipObj.SetActive(true);
                    _confirmObj.SetActive(false);
                    _costView.gameObject.SetActive(false);

                    _equipBtn.SetActive(true);
                    _confirmBtn.SetActive(false);
                    _demountBtn.SetActive(false);
                    break;
                case Status.CONFIRM:
                    _equipObj.SetActive(false);
                    _confirmObj.SetActive(true);
                    _costView.gameObject.SetActive(false);

                    _equipBtn.SetActive(false);
                    _confirmBtn.SetActive(true);
                    _demountBtn.SetActive(false);

                    break;
                case Status.DEMOUNT:
                    _equipObj.SetActive(false);
                    _confirmObj.SetActive(false);
                    _costView.gameObject.SetActive(true);

                    _equipBtn.SetActive(false);
                    _confirmBtn.SetActive(false);
                    _demountBtn.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// The wrapper makes a click do nothing when onEquip is null; _equipBtn must be assigned and
    /// carry a CommonButton.
    /// </summary>
    public void SetEquipEvent(Action onEquip)
    {
        _equipBtn.GetComponent<CommonButton>().touchableObject.SetClickEvent(() =>
                                                                   {
                                                                       if (onEquip != null)
                                                                       {
                                                                           onEquip();
                                                                       }
                                                                   });
    }
    
    /// <summary>
    /// Same pattern for the confirm button, which must be assigned first.
    /// </summary>
    public void SetConfirmEvent(Action onConfirm)
    {
        _confirmBtn.GetComponent<CommonButton>().touchableObject.SetClickEvent(() =>
        {
            if (onConfirm != null)
            {
                onConfirm();
            }
        });
    }

    /// <summary>
    /// Same pattern for the demount button, which must be assigned first.
    /// </summary>
    public void SetDemountEvent(Action onDemount)
    {
        _demountBtn.GetComponent<CommonButton>().touchableObject.SetClickEvent(() =>
        {
            if (onDemount != null)
            {
                onDemount();
            }
        });
    }
}
