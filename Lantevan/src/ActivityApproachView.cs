/*
 * Lays out a chooser for two NPCs with a title, an oil cost, a Go button and a help button. Each
 * NPC view is cloned from one prefab on first access and parented under this object at mirrored
 * positions. Selecting a side highlights that NPC and clears the other. It also enables Go only
 * when the chosen NPC's leftCount is above zero. Callers register the Go and help actions through
 * wrapper delegates that ignore null.
 */
using System;
using UnityEngine;

public class ActivityApproachView : MonoBehaviour
{
    [SerializeField]
    private NativeTextSprite _title;

    [SerializeField]
    private NativeTextSprite _oilText;

    [SerializeField]
    private CommonButtonWithMask _goButton;

    [SerializeField]
    private GameObject _approachNPCView;

    [SerializeField]
    private TouchableObject _helpButton;

    private ActivityApproachNpcView _leftItem;

    public ActivityApproachNpcView leftItem
    {
        get
        {
            if (_leftItem == null)
            {
                // The clone is created on the first read, so any use of this getter, including
                // from SelectNpc, spawns the item.
                _leftItem = (Instantiate(_approachNPCView) as GameObject).GetComponent<ActivityApproachNpcView>();
                _leftItem.gameObject.transform.parent = transform;
                _leftItem.gameObject.transform.localPosition = new Vector3(-44f, 35f, -2f);
            }
            return _leftItem;
        }
    }

    private ActivityApproachNpcView _rightItem;

    public ActivityApproachNpcView rightItem
    {
        get
        {
            if (_rightItem == null)
            {
                _rightItem = (Instantiate(_approachNPCView) as GameObject).GetComponent<ActivityApproachNpcView>();
                _rightItem.gameObject.transform.parent = transform;
                // Mirrors the left item's x of -44 on the other side.
                _rightItem.gameObject.transform.localPosition = new Vector3(44f, 35f, -2f);
            }
            return _rightItem;
        }
    }

    public string title
    {
        set
        {
            _title.text = value;
            // The text is refitted after each change so that longer titles scale to fit the label.
            _title.GetComponent<TextScaleFit>().Fit();
        }
    }

    public int oilCost
    {
        set
        {
            // A cost of 5 is shown as "-5".
            _oilText.text = "-" + value;
        }
    }

    public void SelectNpc(bool isLeft)
    {
        // Touching both getters creates both items if they do not exist yet.
        leftItem.isSelected = isLeft;
        rightItem.isSelected = !isLeft;
        if (isLeft)
        {
            // leftCount must be set before this call, or the button reflects the old count; a
            // count of 0 disables Go.
            _goButton.buttonEnabled = leftItem.leftCount > 0;
        }
        else
        {
            _goButton.buttonEnabled = rightItem.leftCount > 0;
        }
    }

    public void SetGoEvent(Action action)
    {
        _goButton.touchableObject.SetClickEvent(delegate ()
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public void SetHelpEvent(Action action)
    {
        _helpButton.SetClickEvent(delegate ()
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public bool buttonEnable
    {
        set
        {
            // Overrides the state SelectNpc last set, until SelectNpc is called again.
            _goButton.buttonEnabled = value;
        }
    }
}
