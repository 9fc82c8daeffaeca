/*
 * Shows the 3v3 tool shop panel. It holds six tool item views, details for the selected tool, and
 * up to three buy buttons. TryCreateTools builds the item views lazily, so SetClickEvent and
 * InitialProData also work before Awake. SelectTool reads the time and price arrays that
 * InitialProData stored on the item. Each buy button reports the selected tool type at the moment
 * it is clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using XLayouts;

public class Race3v3MyToolsInfoPanelView : MonoBehaviour {
	
	/// <summary>
	/// Indexed by Race3v3ToolsType cast to int, the same index used for _toolNames, _descriptions
	/// and _toolsList.
	/// </summary>
	[SerializeField] private TextureRegion[] _toolsIcon = new TextureRegion[6];
	[SerializeField] private GameObject _PrefabToolItemView;
	[SerializeField] private Transform _toolsWrapper;
	
	[SerializeField] private GameObject _selectBg;
	
	[SerializeField] private CommonButtonWithMask _buyButtonFirst;
	[SerializeField] private CommonButtonWithMask _buyButtonSecond;
	[SerializeField] private CommonButtonWithMask _buyButtonThrid;
	[SerializeField] private XPortraitLinearLayout _layout;
	
	[SerializeField] private NativeTextSprite[] _buyTimeText = new NativeTextSprite[3];
	[SerializeField] private NativeTextSprite[] _buyPriceText = new NativeTextSprite[3];
	
	[SerializeField] private Sprite _selectToolImage;
	[SerializeField] private NativeTextSprite _selectToolName;
	[SerializeField] private NativeTextSprite _toolDescription;
    
	private DialogTitleView _dialogTitle;
	
	private List<Race3v3ToolItemView> _toolsList = new List<Race3v3ToolItemView>(); 
	
	private Race3v3ToolsType _selectToolType;
	
	/// <summary>
	/// These initializers run when the component instance is created, before Awake, so the strings
	/// are fetched at that point.
	/// </summary>
	private string[] _descriptions = {
		StringConfig.GetString("3V3DoubleMedalsDes"),
		StringConfig.GetString("PropsEnginePerformence"),
		StringConfig.GetString("PropsNitrousPower"),
		StringConfig.GetString("PropsNitrousCount"),
		StringConfig.GetString("PropsGrip"),
		StringConfig.GetString("PropsEnginePower")
	};
	
	private string[] _toolNames = {
		StringConfig.GetString("3V3DoubleMedals"),
		StringConfig.GetString("PropsEnginePerformence2"),
		StringConfig.GetString("PropsNitrousPower2"),
		StringConfig.GetString("PropsNitrousCount2"),
		StringConfig.GetString("PropsGrip2"),
		StringConfig.GetString("PropsEnginePower2")
	};
	
	/// <summary>
	/// Loads the title view on first access and parents it under this panel. Later reads reuse it.
	/// </summary>
	private DialogTitleView dialogTitle{
		get{
			if(_dialogTitle == null){
				_dialogTitle = DialogTitleView.Load();
				_dialogTitle.transform.parent = transform;
					_dialogTitle.transform.localPosition = new Vector3(0, 48, -2);
			}
			return _dialogTitle;
		}
	}
	
	public event Action onShow;
	
	private void Awake(){
		dialogTitle.SetTitle("3V3Items", true);
		dialogTitle.isGolden = false;
		dialogTitle.scaleFit.limitWidth = 300f;
		dialogTitle.scaleFit.defaultScale= 0.8f;
		dialogTitle.scaleFit.Fit();
		TryCreateTools();
		
	}
	
	private void TryCreateTools(){
		// The empty-list check keeps repeated calls from adding duplicates. Items sit 65 units
		// apart from x -163, so index 5 lands at x 162.
		if(_toolsList.Count == 0){
			for(int i =0; i < 6; i++){
				Race3v3ToolItemView toolItem = ((GameObject)Instantiate(_PrefabToolItemView)).GetComponent<Race3v3ToolItemView>();
				toolItem.transform.parent = _toolsWrapper;
				toolItem.transform.localPosition = new Vector3(-163 + 65 * i, 6, -1);
				toolItem.icon = _toolsIcon[i];
				_toolsList.Add(toolItem);
			}
		}
	}
	
	public void SetClickEvent(int index, Action action){
		TryCreateTools();
		// index selects the tool item, 0 to 5.
		Race3v3ToolItemView panel = _toolsList[index];
		panel.SetClickEvent(() =>{
			if(action != null) action();
		});
	}
	
	public int buyItemCount{
		set{
			// For example, a value of 2 shows the first two buttons, hides the third and lays out
			// only the two shown.
			_buyButtonFirst.gameObject.SetActive(value >= 1);
			_buyButtonSecond.gameObject.SetActive(value >= 2);
			_buyButtonThrid.gameObject.SetActive(value >= 3);

			_layout.Clear();
			if(value >= 1) _layout.AddItem(_buyButtonFirst.GetComponent<XItem>());
			if(value >= 2) _layout.AddItem(_buyButtonSecond.GetComponent<XItem>());
			if(value >= 3) _layout.AddItem(_buyButtonThrid.GetComponent<XItem>());
			
			_layout.Layout();
		}
	}
	
	public void  InitialProData(Race3v3ToolsType type, TimeSpan time , float[] timeArray, int[] priceArray){
		TryCreateTools();
		// Stores the remaining time and the per-option hours and prices on that tool's item, where
		// SelectTool reads them.
		_toolsList[(int)type].leftTime = time;
		_toolsList[(int)type].timeList = timeArray;
		_toolsList[(int)type].priceList = priceArray;
	}
	
	public void SetBuyItemsEvent(int index, Action<Race3v3ToolsType> action){
		
		// index is 1-based (1, 2, 3); any other value falls back to the first button.
		CommonButtonWithMask button = _buyButtonFirst;
		switch(index){
		case 1:
			button = _buyButtonFirst;
			break;
		case 2:
			button = _buyButtonSecond;
			break;
		case 3:
			button = _buyButtonThrid;
			break;
		}
		
		button.touchableObject.SetClickEvent(() =>{
			// _selectToolType is read when the button is clicked, so the action gets the latest
			// selection.
			if(action != null) action(_selectToolType);
		});
	}
	
	public void SelectTool(Race3v3ToolsType type) {
		_selectToolType=type;
		Race3v3ToolItemView panel = _toolsList[(int)type];
		_selectToolImage.SetImageRegion(_toolsIcon[(int)type]);
		_selectToolName.text = _toolNames[(int)type].ToUpperInvariant();
		_selectToolName.GetComponent<TextScaleFit>().Fit();
		_toolDescription.SetTextWithLimitWidth(_descriptions[(int)type], 325);
		// Reparenting the highlight under the chosen item makes it follow that item, placed
		// slightly in front at z -1.5.
		_selectBg.transform.parent = panel.transform; 
		_selectBg.SetActive(true);
		_selectBg.transform.localPosition =new Vector3(0, 0, -1.5f);
		
		// The loop runs over timeList's length and uses the same index for priceList and both text
		// arrays. For example, timeList {1, 24} writes "1h" and "24h".
		for(int i = 0; i < panel.timeList.Length; i++){
			_buyTimeText[i].text = panel.timeList[i] + "h";
			_buyPriceText[i].text = panel.priceList[i] + string.Empty;
		}
	}
	
	public void Show(){
		
		gameObject.SetActive(true);
		if(onShow != null) onShow();
		// Snaps the panel to y -611, then moves it to y 11 over 0.47 seconds.
		transform.localPosition = new Vector3(0, -611, -1);
		iTween.MoveTo(gameObject, iTween.Hash(
			"islocal", true, 
			"position", new Vector3(0, 11, -1),
			"time", 0.47f
		));
	}
	
	public void Hide(){
		// Hide and QuickHide both only deactivate the panel.
		gameObject.SetActive(false);
	}
	
	public void QuickHide(){
		gameObject.SetActive(false);
	}
    
}
