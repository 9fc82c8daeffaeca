/*
 * Builds a horizontally scrollable bar of seven car-part soft keys along the bottom of the garage
 * screen and keeps their selection in step with GarageController. Awake creates the keys and
 * subscribes Select to the controller's assembly-selected delegate, and OnDestroy removes that
 * subscription. A key click goes to GarageController.SelectAssembly, and the description bar is
 * updated from Select. Touch handlers drag all keys sideways, clamped to the bar's edges, while
 * Show and Hide slide the whole bar with iTween.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
public class GarageBottomBar : BaseMonoBehaviour
{
    public GameObject PrefabSoftKey;
    [SerializeField]
    private GarageDescriptionBar _descriptionBar;
    [SerializeField]
    private TextureRegion _iconBody;
    [SerializeField]
    private TextureRegion _iconEngine;
    [SerializeField]
    private TextureRegion _iconTurbo;
    [SerializeField]
    private TextureRegion _iconIntake;
    [SerializeField]
    private TextureRegion _iconNitro;
    [SerializeField]
    private TextureRegion _iconGearBox;
    [SerializeField]
    private TextureRegion _iconTires;
    private bool _hit;
    private bool _moved;

    /// <summary>
    /// Keyed by part, and each key is added once in CreateItem, so Select, MoveChildren and
    /// NotifyUpAll all work over these seven entries.
    /// </summary>
    private Dictionary<CarAssembly, GarageSoftKey> _buttonMap = new Dictionary<CarAssembly, GarageSoftKey>();

    /// <summary>
    /// Seconds used by both the Show and Hide tweens.
    /// </summary>
    private float _aniTimeMove = 0.5f;
	/// <summary>
	/// Indexed by the index argument passed to CreateItem, 0 to 6 in Awake's order.
	/// </summary>
	private string[] _label = new string[] { "LabelBody","LabelEngine", "LabelTurbo", "LabelExhaust", "LabelNitrous", "LabelGearbox", "LabelTires" };
    /// <summary>
    /// Indexed by the integer value of the CarAssembly enum in Select, not by Awake's order.
    /// </summary>
    private string[] _des = new string[] { "DescribeEngine", "DescribeTurbo", "DescribeExhaust", "DescribeNitrous", "DescribeTires", "DescribeBody", "DescribeGearbox" };
    public Dictionary<CarAssembly, GarageSoftKey> buttonMap
    {
        get { return _buttonMap; }
    }

    private void Awake()
    {
        int slot = 0;
        int interval = 135;
        int startX = -365;

        // slot++ in z runs after x has read slot, so each button takes the same step for both. Body
        // sits at x=-365, z=-2, and Tires at x=-365+6*135=445, z=-1.4.
        CreateItem(CarAssembly.Body, _iconBody, 0).transform.localPosition = new Vector3(startX + interval * slot, 48f, -2f + 0.1f * slot++);
        CreateItem(CarAssembly.Engine, _iconEngine, 1).transform.localPosition = new Vector3(startX + interval * slot, 48f, -2f + 0.1f * slot++);
        CreateItem(CarAssembly.Turbo, _iconTurbo, 2).transform.localPosition = new Vector3(startX + interval * slot, 48f, -2f + 0.1f * slot++);
        CreateItem(CarAssembly.Intake, _iconIntake, 3).transform.localPosition = new Vector3(startX + interval * slot, 48f, -2f + 0.1f * slot++);
        CreateItem(CarAssembly.Nitro, _iconNitro, 4).transform.localPosition = new Vector3(startX + interval * slot, 48f, -2f + 0.1f * slot++);
        CreateItem(CarAssembly.GearBox, _iconGearBox, 5).transform.localPosition = new Vector3(startX + interval * slot, 48f, -2f + 0.1f * slot++);
        CreateItem(CarAssembly.Tires, _iconTires, 6).transform.localPosition = new Vector3(startX + interval * slot, 48f, -2f + 0.1f * slot++);

        OperatorUtil.SetLayer(transform, LayerMask.NameToLayer("GameUI"));
        GarageController.delegateOnAssemblySelected += Select;
        InitTouch();
    }

    void OnDestroy()
    {
        GarageController.delegateOnAssemblySelected -= Select;
    }

    void Start()
    {
        // Starts hidden even though Awake has already built the keys; Show reactivates it.
        gameObject.SetActive(false);
    }
    private void Select(CarAssembly assembly)
    {
        // Exactly one key is selected and all others are unselected, so the description is set
        // once per call.
        foreach (CarAssembly asb in _buttonMap.Keys)
        {
            if (asb != assembly)
            {
                _buttonMap[asb].UnSelect();
            }
            else
            {
                _buttonMap[asb].Select();
                // A part already at its maximum shows the shared TuneUpDes text, and isAssemblyMax
                // is true only for that case.
                if (GarageController.myCar.isReachedMax(assembly))
                {
                    SetDescription(StringConfig.GetString("TuneUpDes"), true);   
                }
                else 
                {
                    SetDescription(StringConfig.GetString(_des[(int)assembly]),false);
                }
            }
        }
        // Any selection removes the tutorial component from the Nitro key's icon, so the hint
        // disappears after the first pick.
        var tutorial = _buttonMap[CarAssembly.Nitro].icon.GetComponent<TutorialBehaviour>();
        if (tutorial != null)
        {
            Destroy(tutorial);
        }
    }

    private void NotifyUpAll(TouchWrapper w)
    {
        foreach(GarageSoftKey key in _buttonMap.Values)
        {
            key.touchableObject.NotifyUp(w);
        }
    }

    private GarageSoftKey CreateItem(CarAssembly assembly, TextureRegion icon, int index)
    {
        GarageSoftKey item = (Instantiate(PrefabSoftKey) as GameObject).GetComponent<GarageSoftKey>();
        item.Initialize(icon);
        // Parent order matters: firstItem and lastItem read children by sibling index, so Body is
        // first and Tires last.
        item.transform.parent = transform;
        item.label = StringConfig.GetString(_label[index]);
        // The lambda captures this call's assembly, so each key reports its own part when clicked.
        item.onClick += delegate
        {
            GarageController.SelectAssembly(assembly);
        };

        // Dictionary.Add throws on a repeated part, so each CarAssembly may be created once.
        _buttonMap.Add(assembly, item);

        return item;
    }

    public void SetDescription(string des, bool isAssemblyMax)
    {
        _descriptionBar.description = des;
        _descriptionBar.isAssemblyMax = isAssemblyMax;
    }

    private void InitTouch()
    {
        touchableObject.SetDownEvent((arg) => 
        {
            Vector2 position = arg.downPosition;
             _hit = true;
            _moved = false;
        });

        // Once the finger has travelled more than 5 units horizontally, every key gets one up
        // notification per drag, which _moved guards.
        touchableObject.SetMoveEvent((obj) => 
        {
            if (_hit)
            {
                if (Mathf.Abs(obj.position.x - obj.downPosition.x) > 5f && !_moved)
                {
                    NotifyUpAll(obj);
                    _moved = true;
                }
                if (obj.deltaPosition.x > 0)
                {
                    // dx is how far the first key may still move right before its left edge sits 5
                    // units beyond the bar's left edge. With bar xMin -400 and first key xMin
                    // -420, dx is 15. A drag delta of 20 then moves by only 15.
                    float dx = rectangle.LossyBounds.xMin - 5f - firstItem.rectangle.LossyBounds.xMin;
                    if (dx > obj.deltaPosition.x)
                    {
                        MoveChildren(obj.deltaPosition.x);
                    }
                    else
                    {
                        MoveChildren(dx);
                    }
                }
                else if (obj.deltaPosition.x < 0)
                {
                    // Mirror of the rightward clamp. dx is the negative limit that keeps the last
                    // key's right edge 5 units past the bar's right edge, and the larger of delta
                    // and dx is applied.
                    float dx = rectangle.LossyBounds.xMax + 5f - lastItem.rectangle.LossyBounds.xMax;
                    if (dx < obj.deltaPosition.x)
                    {
                        MoveChildren(obj.deltaPosition.x);
                    }
                    else
                    {
                        MoveChildren(dx);
                    }
                }
            }
        });

        touchableObject.SetUpEvent(() =>
            {
                _hit = false;
            });
    }
    public bool isBottomTouchable
    {
        set
        {
            touchableObject.isTouchAble = value;
        }
    }
    public void Show(CarAssembly assembly = CarAssembly.Body)
    {
        _descriptionBar.Show();
        gameObject.SetActive(true);
        // Target is fitted to the 2D camera, so the final on-screen place follows Camera2D rather
        // than the raw y of -240.
        Vector3 position = Camera2D.instance.FitPosition(new Vector3(0, -240f, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", position, "time", _aniTimeMove));
        // Selecting after activation lets Select update keys and the description bar while the bar
        // is active; Body is chosen when no argument is given.
        GarageController.SelectAssembly(assembly);
    }

    private void MoveChildren(float dx)
    {
        foreach (GarageSoftKey key in _buttonMap.Values)
        {
            key.transform.localPosition += new Vector3(dx, 0, 0);
        }
    }

    private GarageSoftKey lastItem
    {
        get 
        {
            // Relies on the keys being the children in creation order, so this is the Tires key.
            return transform.GetChild(transform.childCount - 1).GetComponent<GarageSoftKey>();
        }
    }

    private GarageSoftKey firstItem
    {
        get
        {
            return transform.GetChild(0).GetComponent<GarageSoftKey>();
        }
    }
    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }
    public void Hide()
    {
        _descriptionBar.Hide();
        Vector3 position = Camera2D.instance.FitPosition(new Vector3(0, - 348f, -1));
        // iTween calls OnHideComplete by name on this GameObject when the tween ends, so renaming
        // that method would leave the bar active after hiding.
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", position, "time", _aniTimeMove, "oncomplete", "OnHideComplete"));
    }

}
