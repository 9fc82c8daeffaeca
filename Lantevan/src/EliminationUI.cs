/*
 * Runs an elimination-race screen. A single lazily created instance shows the race name between
 * two flags and up to three limit tags, and swaps between a props panel and a replay panel.
 * SetLimit picks which tags show, lines them up, and raises the name bar when any tag is shown.
 * The raceName setter spaces the flags around the measured text. Replay and exit callbacks pass
 * straight to the replay panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class EliminationUI : MonoBehaviour
{
	[SerializeField]
	private GameObject _nameBar;
	
	[SerializeField]
	private NativeTextSprite _raceName;
	
	[SerializeField]
	private Sprite _flagL;
	
	[SerializeField]
	private Sprite _flagR;
	
	[SerializeField]
	private Sprite _noNitro;
	
	[SerializeField]
	private Sprite _halfMile;
	
	[SerializeField]
	private Sprite _noTip;
	
	[SerializeField]
	private GameObject _titleAssembly;

	[SerializeField]
	private EliminationPropsPanelView _propsPanel;
	
	[SerializeField]
	private EliminationTreeView _treePanel;
	
	[SerializeField]
	private EliminationReplayPanelView _replayPanel;
	
	private static EliminationUI _instance;
	
	private List<Sprite> _tags = new List<Sprite>();
	
	private void Awake()
	{
		
	}
	
	public void Setup(int tier, bool canUseNitro)
	{
		_propsPanel.Setup(tier, canUseNitro);
	}
	
	public EliminationPropsPanelView propsPanel {
		get{ return _propsPanel; }
	}
	
	public EliminationReplayPanelView replayPanelView {
		get{ return _replayPanel; }
	}
	
	public EliminationTreeView treePanelView {
		get{ return _treePanel; }
	}
	
	public bool isReplayPanelVisible
	{
		// After any assignment exactly one of the two panels is shown. The property has no getter.
		set { 
			if (value)
			{
				_replayPanel.Show();
				_propsPanel.Hide();
			}
			else
			{
				_replayPanel.Hide();
				_propsPanel.Show();
			}
		}
	}
	
	public void SetReplayEvent(System.Action onAction)
	{
		_replayPanel.SetReplayEvent(onAction);
	}
	
	public void SetExitEvent(System.Action onAction)
	{
		_replayPanel.SetExitEvent(onAction);
	}
	
	public void SetLimit(bool isNoNitro, bool isHalfMile, bool isNoTip)
	{
		hasLimit = isNoNitro || isHalfMile || isNoTip;
		
		_noNitro.gameObject.SetActive(isNoNitro);
		_halfMile.gameObject.SetActive(isHalfMile);
		_noTip.gameObject.SetActive(isNoTip);
		
		_tags.Clear();
		
		if (isNoNitro)
			_tags.Add(_noNitro);
		
		if (isHalfMile)
			_tags.Add(_halfMile);
		
		if (isNoTip)
			_tags.Add(_noTip);
		
		// Centers the tags 29 units apart. With three tags startX is -29, giving -29, 0 and 29.
		// With one tag it is 0. With none the loop does nothing.
		float startX = -14.5f * (_tags.Count - 1);
		
		for (int i=0; i<_tags.Count; i++)
			_tags[i].transform.localPosition = new Vector3(startX + 29 * i, 0, -1);
	}
	
	private bool hasLimit
	{
		set {
			// The name bar sits at y 6 when tags are shown and at -2 otherwise.
			if (value)
			{
				_nameBar.transform.localPosition = new Vector3(0, 6, -1);
			}
			else
			{
				_nameBar.transform.localPosition = new Vector3(0, -2, -1);
			}
		}
	}
	
	public string raceName {
		set {
			_raceName.text = value;
			
			// Converts the text width to parent units by applying the x scale.
			float measure = _raceName.MeasureWidth(value) * _raceName.transform.localScale.x;
			float flagWidth = _flagL.rectangle.Size.x;
			
			// Each flag sits half a flag width plus 7 units beyond the text edge. For text 100
			// wide and a flag 20 wide, the flags land at -67 and 67.
			_flagL.transform.localPosition = new Vector3(-(measure + flagWidth)/2f - 7, -2, -1);
			_flagR.transform.localPosition = new Vector3((measure + flagWidth)/2f + 7, -2, -1);
		}
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public static EliminationUI Load()
	{
		// Only the first call instantiates the prefab. Later calls return the cached instance.
		if (_instance == null)
		{
			_instance = (Instantiate(UIPrefabManager.Load("Elimination/EliminationUI", false, false)) as GameObject).GetComponent<EliminationUI>();
			_instance.transform.localPosition = new Vector3(0, 0, -10);
		}
		
		return _instance;
	}
}
