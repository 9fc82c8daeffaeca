/*
 * Shows one side of the versus header: rank, score, name and a row of six tool icons, tinted blue
 * for the local player and yellow for the opponent. The isSelf setter applies the colour scheme
 * and mirrors the background for the opponent side. The tool items are created on the first
 * SetToolsAvailable or SetToolsClickEvent call, and their spacing depends on isSelf at that
 * moment, so isSelf should be set before any tool call. Tool items are indexed by the integer
 * value of Race3v3ToolsType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Race3v3PlayerVSInfoPanelView : MonoBehaviour
{
    [SerializeField]
    private GameObject _PrefabToolItem;
    [SerializeField]
    private NativeTextSprite _rankNum;
    [SerializeField]
    private NativeTextSprite _currScore;
    [SerializeField]
    private NativeTextSprite _name;
    [SerializeField]
    private Sprite9 _bg;
    [SerializeField]
    private Sprite _light;
    [SerializeField]
    private TextureRegion[] _toolsTex = new TextureRegion[6];
    [SerializeField]
    private GameObject _toolsWrapper;

    private bool _isSelf;

    public bool isSelf
    {
        set 
        {
            _isSelf = value;
            if (value == true)
            {
                // The self side keeps the normal orientation, while the opponent branch sets the x
                // scale to -1 to mirror the background.
                _bg.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                _bg.meshWrapper.Color = _blueColor;
                _light.meshWrapper.Color = _blueColor;
                _rankNum.textMesh.Color = _textColorBlue;
                _name.textMesh.Color = _textColorBlue;
                _currScore.textMesh.Color = _textColorBlue;
                _toolsWrapper.transform.localPosition = new Vector3(10.0f, 0.0f, -1.0f);
            }
            else 
            {
                _bg.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                _bg.meshWrapper.Color = _yellowColor;
                _light.meshWrapper.Color = _yellowColor;
                _rankNum.textMesh.Color = _textColorYellow;
                _name.textMesh.Color = _textColorYellow;
                _currScore.textMesh.Color = _textColorYellow;
                _toolsWrapper.transform.localPosition = new Vector3(-20.0f, 0.0f, -1.0f);
            }
        }
    }

    private void CreateTools()
    {
        // The six items are built only once and reused afterwards, so changing isSelf later does
        // not re-space them.
        if (_tools.Count == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                GameObject go = Instantiate(_PrefabToolItem) as GameObject;
                go.transform.parent = _toolsWrapper.transform;
                if (_isSelf)
                {
                    // Self spacing starts at -190 with steps of 58, giving -190 for i=0 and 100
                    // for i=5. The opponent spacing starts at -160 with steps of 50, giving -160
                    // to 90.
                    go.transform.localPosition = new Vector3(-190 + 58 * i, -25.0f, -1.0f);
                }
                else 
                {
                    go.transform.localPosition = new Vector3(-160 + 50 * i, -25.0f, -1.0f);
                }
                
                _tools.Add(go.GetComponent<Race3v3ToolBuyItem>());
                _tools[i].icon = _toolsTex[i];
            }
        }
    }

    public void SetToolsAvailable(Race3v3ToolsType index, bool isOwned)
    {
        CreateTools();
        // Each call also pushes the panel's current side flag to the item.
        _tools[(int)index].isSelf = _isSelf;
        _tools[(int)index].owned = isOwned;
    }

    public void SetToolsClickEvent(Race3v3ToolsType index, Action action)
    {
        CreateTools();
        _tools[(int)index].SetClickEvent(action);
    }

    public int rankNum
    {
        set
        {
            // A rank of zero or below shows "--" instead of a number.
            if (value <= 0)
            {
                _rankNum.text = "--";
            }
            else
            {
                _rankNum.text = value.ToString();
            }
            _rankNum.GetComponent<TextScaleFit>().Fit();
        }
    }

    public int currentScore
    {
        set
        {
            _currScore.text = value.ToString();
            _currScore.GetComponent<TextScaleFit>().Fit();
        }
    }

    public string playerName
    {
        set 
        {
            _name.text = value.ToString();
            _name.GetComponent<TextScaleFit>().Fit();
        }
    }

    public void HighLightToolItem(Race3v3ToolsType type)
    {
        // Expects the tool items to exist already, meaning SetToolsAvailable or SetToolsClickEvent
        // has run first. Each call adds a flashing TutorialBehaviour to the slot.
        TutorialBehaviour behaviour = _tools[(int)type].gameObject.AddComponent<TutorialBehaviour>();
        behaviour.isFlash = true;
    }

    public void RemoveTutorialLight(Race3v3ToolsType type)
    {
        // Removes the flashing component if the slot has one; a slot without it is left unchanged.
        TutorialBehaviour behaviour = _tools[(int)type].gameObject.GetComponent<TutorialBehaviour>();
        if (behaviour != null)
        {
            Destroy(behaviour);
        }

    }

    private List<Race3v3ToolBuyItem> _tools = new List<Race3v3ToolBuyItem> ();

    /// <summary>
    /// Used by the isSelf setter: the blue and yellow pair tints the background and light, and the
    /// text pair tints the labels.
    /// </summary>
    private Color _blueColor = new Color(0.3764706f, 0.7058824f, 1.0f, 1.0f);
    Color _yellowColor = new Color(0.9019608f, 0.6156863f, 0.21960784f, 1.0f);
    Color _textColorBlue = new Color(0.6901961f, 0.79607844f, 0.9098039f, 1.0f);
    Color _textColorYellow = new Color(0.8509804f, 0.78431374f, 0.6392157f, 1.0f);
}
