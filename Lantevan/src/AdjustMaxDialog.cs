/*
 * Shows a popup for one car assembly part. Setup looks up the part's title and description text,
 * shows its score and wires the OK button, and OnShow pops the dialog open over a darkening mask.
 */
using UnityEngine;
using System;

public class AdjustMaxDialogSetting
{
    public Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly carAssembly;
    public int assemblyScore;
    public Action onOK = null;
}
public class AdjustMaxDialog : IDialog
{
    [SerializeField] private RGBARectangle _mask;
    [SerializeField] private GameObject _dialog;
    [SerializeField] private NativeTextSprite _title;
    [SerializeField] private NativeTextSprite _description;
    [SerializeField] private NativeTextSprite _assemblyScore;
    [SerializeField] private CommonButton _okButton;

    /// <summary>
    /// Indexed by the int value of CarAssembly, so values outside 0 to 6 throw.
    /// </summary>
    private string[] AssemblyPrefix = { "TuneUpEngineMAX", "TuneUpTurboMAX", "TuneUpExhaustMAX",
                                        "TuneUpNitroMAX", "TuneUpTireMAX", "TuneUpBodyMAX", "TuneUpGearboxMAX"};

    private void Awake()
    {
        _mask.touchableObject.SetDownEvent(() =>
        {
            return true;
        });
    }

    private Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly carAssembly
    {
        set
        {
            int assembly = (int)value;
            // Keys are the prefix plus a suffix, so value 0 gives "TuneUpEngineMAXTitle" and
            // "TuneUpEngineMAXDes". The title is clipped to a width of 240 and the description
            // laid out within 275.
            _title.SetClipTextWithLimitWidth(StringConfig.GetString(AssemblyPrefix[assembly] + "Title"), 240);
            _description.SetTextWithLimitWidth(StringConfig.GetString(AssemblyPrefix[assembly] + "Des"), 275);
        }
    }
    private int assemblyScore
    {
        set { _assemblyScore.text = value.ToString(); }
    }
    private void SetOkEvent(Action onOK)
    {
        _okButton.touchableObject.SetClickEvent(() =>
        {
            if (onOK != null)
            {
                onOK();
            }
            Hide();
        });
    }
    /// <summary>
    /// Call before Show so the texts and OK action are in place. A null onOK makes OK only hide.
    /// </summary>
    public void Setup(AdjustMaxDialogSetting setting)
    {
        carAssembly = setting.carAssembly;
        assemblyScore = setting.assemblyScore;
        SetOkEvent(setting.onOK);
    }
    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_dialog);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        // The dialog scales from zero to full in 0.2 s while iTween calls OnMaskUpdate by name to
        // raise the mask alpha to 0.7.
        iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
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
}
