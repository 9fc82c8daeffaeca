/*
 * Manages the side panel that offers the tune-up button and a short NPC-style line of text
 * reacting to adjustment progress. AdjustController events move descriptionStatus through Begin,
 * Adjusting and the roll result (Good, Better or Best), and each state maps to one localized line.
 * Show picks between the adjust button, the description bar or the max-score text, then slides in
 * from x 660 to x 325. Hide slides back through a coroutine and deactivates the object after the
 * same duration. A coming-soon flag replaces the button setup with a fixed message.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using System.Collections;
using UnityEngine;

public class AdjustEntryPanelView: MonoBehaviour
{
    [SerializeField]
    private CommonButton _adjustBtn;

    [SerializeField]
    private GameObject _desBar;
    [SerializeField]
    private NativeTextSprite _description;
    [SerializeField]
    private NativeRichText _assemblyMaxScore;

    public enum DescriptionStatus : int
    {
        Begin,
        Adjusting,
        Good,
        Better,
        Best,
    }

    public bool showCommingSoon
    {
        // Only true has a visible effect: it hides the button, shows the bar and writes the
        // coming-soon text. False just clears the flag so that the next Show sets up the button
        // again.
        set
        {
            _showCommingSoon = value;
            if(value)
            {
                SetAdjustBtnAndDesBar(false, false);
                description = StringConfig.GetString("FuncComingSoon");
            }
        }
    }
    private bool _showCommingSoon;

    /// <summary>
    /// Indexed by the integer value of CarAssembly in SetAssemblyInfoWhenMax, so the order must
    /// follow that enum.
    /// </summary>
    private string[] AssemblyPrefix = {
        "TuneUpEngineMAX",
        "TuneUpTurboMAX",
        "TuneUpExhaustMAX",
        "TuneUpNitroMAX",
        "TuneUpTireMAX",
        "TuneUpBodyMAX",
        "TuneUpGearboxMAX",
    };

    private float _aniTimeMove = 1f;
    private void Awake()
    {
        AdjustController.onSlotStart += OnSlotStart;
        AdjustController.onSlotEnd += OnSlotEnd;
        AdjustController.onConfirmEnd += OnConfirmEnd;
    }
    private void OnDestroy()
    {
        AdjustController.onSlotStart -= OnSlotStart;
        AdjustController.onSlotEnd -= OnSlotEnd;
        AdjustController.onConfirmEnd -= OnConfirmEnd;
    }

    private void OnSlotStart()
    {
        descriptionStatus = DescriptionStatus.Adjusting;
    }
    private void OnSlotEnd()
    {
        // Item statuses other than these three leave the Adjusting text from OnSlotStart in place.
        switch (AdjustController.currentItemStatus)
        {
            case AdjustRollItemView.Status.Best:
                descriptionStatus = DescriptionStatus.Best;
                break;
            case AdjustRollItemView.Status.Better:
                descriptionStatus = DescriptionStatus.Better;
                break;
            case AdjustRollItemView.Status.Good:
                descriptionStatus = DescriptionStatus.Good;
                break;
        }
    }
    private void OnConfirmEnd()
    {
        descriptionStatus = DescriptionStatus.Begin;
    }
    private void Start()
    {
        // Same x 660 position that _Hide slides back to; the panel starts inactive until Show.
        transform.localPosition = new Vector3(660, -33, -10);
        gameObject.SetActive(false);
    }

    public void SetAdjustEvent(Action onAdjust)
    {
        _adjustBtn.touchableObject.SetClickEvent(()=>{
            if(onAdjust != null)
            {
                // Resets the line to the opening text before handing off. A null callback makes
                // the click do nothing.
                descriptionStatus = DescriptionStatus.Begin;
                onAdjust();
            }
        });
    }

    private void SetAdjustBtnAndDesBar(bool showAdjustBtn, bool isMax)
    {
        // A maxed part always hides the button and fills in the max score, whatever showAdjustBtn
        // says.
        if(isMax)
        {
            showAdjustBtn = false;
            SetAssemblyInfoWhenMax(GarageController.currentAssembly, (int)GarageController.displayCar.GetCurrentAssemblyDisplayValue(GarageController.currentAssembly));
        }
        // The description bar is shown exactly when the button is hidden, and the plain
        // description and the max-score text are mutually exclusive.
        _adjustBtn.gameObject.SetActive(showAdjustBtn);
        _desBar.SetActive(!showAdjustBtn);
        _description.gameObject.SetActive(!isMax);
        _assemblyMaxScore.gameObject.SetActive(isMax);
        _assemblyMaxScore.SetRichTextWidthLimitWidth(_assemblyMaxScore.text, 250f);
    }

    public void SetAssemblyInfoWhenMax(CarAssembly assembly, int assemblyMaxScore)
    {
        int index = (int)assembly;
        // With a max score of 480 this yields the localized label, a space and
        // "<color=#12f488ff>480</color>", so the number is drawn in green.
        string text = string.Format(StringConfig.GetString(AssemblyPrefix[index]) + " <color=#12f488ff>{0}</color>", assemblyMaxScore);
        _assemblyMaxScore.SetRichTextWidthLimitWidth(text, 250f);
    }

    private string description
    {
        set
        {
            _description.SetTextWithLimitWidth(value, 250f);
        }
    }
    public DescriptionStatus descriptionStatus
    {
        set
        {
            switch (value)
            {
                case DescriptionStatus.Begin:
                    description = StringConfig.GetString("TuneUpNpcTalk4");
                    break;
                case DescriptionStatus.Adjusting:
                    description = StringConfig.GetString("TuneUpNpcTalk5");
                    break;
                case DescriptionStatus.Good:
                    description = StringConfig.GetString("TuneUpNpcTalk1");
                    break;
                case DescriptionStatus.Better:
                    description = StringConfig.GetString("TuneUpNpcTalk2");
                    break;
                case DescriptionStatus.Best:
                    description = StringConfig.GetString("TuneUpNpcTalk3");
                    break;
            }
        }
    }

    public bool isAdjustBtnTouchAble
    {
        set
        {
            // Grey shader when locked and the normal shader when unlocked, sent to all children
            // without requiring a receiver.
            _adjustBtn.touchableObject.isTouchAble = value;
            if (value)
            {
                _adjustBtn.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                _adjustBtn.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    private void UpdateUI()
    {
        // Rebuilds the text from the controller's current state when the panel reappears.
        // Contirmed leaves the existing text unchanged.
        switch (AdjustController.status)
        {
            case AdjustStatus.Begin:
                descriptionStatus = DescriptionStatus.Begin;
                break;
            case AdjustStatus.Adjusting:
                descriptionStatus = DescriptionStatus.Adjusting;
                break;
            case AdjustStatus.Selected:
                switch (AdjustController.currentItemStatus)
                {
                    case AdjustRollItemView.Status.Best:
                        descriptionStatus = DescriptionStatus.Best;
                        break;
                    case AdjustRollItemView.Status.Better:
                        descriptionStatus = DescriptionStatus.Better;
                        break;
                    case AdjustRollItemView.Status.Good:
                        descriptionStatus = DescriptionStatus.Good;
                        break;
                }
                break;
            case AdjustStatus.Contirmed:
                break;
        }
    }

    public void Show(bool isAdjustBtnVisible, bool isMax = false)
    {
        if(!_showCommingSoon)
        {
            SetAdjustBtnAndDesBar(isAdjustBtnVisible, isMax);
        }
        // Cancels a pending _Hide so that its delayed SetActive(false) can't close the panel that
        // is being shown again.
        StopAllCoroutines();
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash(new object[] { "position", new Vector3(325, -33, -10), "islocal", true, "time", _aniTimeMove }));
        UpdateUI();
    }

    public void Hide()
    {
        // Unity can't start a coroutine on an inactive object, so an already hidden panel just
        // returns.
        if(!gameObject.activeInHierarchy)
        {
            return;
        }
        StopAllCoroutines();
        StartCoroutine(_Hide());
    }

    private IEnumerator _Hide()
    {
        iTween.MoveTo(gameObject, iTween.Hash(new object[] { "position", new Vector3(660, -33, -10), "islocal", true, "time", _aniTimeMove }));
        // Waits the tween's own duration so deactivation happens once the slide has finished.
        yield return new WaitForSeconds(_aniTimeMove);
        gameObject.SetActive(false);
    }

}
