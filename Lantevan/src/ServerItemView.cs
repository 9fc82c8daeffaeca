/*
 * Shows one row of a server list. Setters push server data into child text, icon and toggle
 * objects. The icon is read from the local image cache, or downloaded when it is not cached. The
 * dialog that creates rows sends NotifyTouchUp as a message while the list scrolls. The down and
 * up handlers set in Awake decide whether that message is passed on.
 */
using UnityEngine;
using XLayouts;
using System;

public enum ServerLoadState
{
	Low,
	Pleasant,
	High
}

public class ServerItemView : BaseMonoBehaviour {

	[SerializeField]
	private
	Sprite _image;
	[SerializeField]
	private 
	NativeRichText _serverName;
	[SerializeField]
	private 
	NativeRichText _loadLevel;
	[SerializeField]
	private
	NativeRichText _openTime;
	[SerializeField]
	private
	NativeTextSprite _currentServer;
	[SerializeField]
	private
	GameObject _newTag;
	[SerializeField]
	private
	GameObject _selectBg;
	[SerializeField]
	private
	GameObject _unSelectMask;


	#region Interfaces
	public int serverID{get;set;}

	public bool isCurrent{
		set{ _currentServer.gameObject.SetActive(value); }
	}

	/// <summary>
	/// Selected shows the highlight background and hides the dimming mask; deselected does the
	/// reverse.
	/// </summary>
	public bool isSelect {
		set{ 
			_selectBg.SetActive(value);
			_unSelectMask.SetActive(!value);
		}
	}

	public bool isnew {
		set{ _newTag.SetActive(value); }
	}

	public TextureRegion serverIcon {
		set{ _image.SetImageRegion(value); }
	}

	public string serverIconURL {
		set{ LoadIcon(value);}
	}
	#endregion

	/// <summary>
	/// The cache name is derived from the URL. A cached image is loaded from storage, otherwise the
	/// URL is downloaded, and both paths end in OnImageLoad.
	/// </summary>
	void LoadIcon(string url) {
		var name = StorageManager.GetNameFromURL(url);
		if(!StorageManager.ExistImage(name))
		{
			StorageManager.DownImageFromServer(url, (tex)=>{
				OnImageLoad(tex);
			});
		}
		else
		{
			// Load Icon From File
			StorageManager.LoadImageFromCache(name, (tex)=>{
				OnImageLoad(tex);
			});
		}
		
		
	}
	
	void OnImageLoad(Texture2D tex) {
		// Unity's overloaded equality makes a destroyed component compare equal to null, so a load
		// that finishes after the row is gone does nothing.
		if(this == null) return;
		if(tex == null) return;
		
		var texRegion = TextureRegion.CreateInstance<TextureRegion>();
		texRegion.Init(tex, Shader.Find("Lantevan2D/TransColorZGreater"));
		serverIcon = texRegion;
	}

	public string serverName {
		set{ 
			// The prefix is formatted with serverID, so serverID must be set before serverName.
			// With ID 12 and name Alpha, 12 goes into the configured pattern and Alpha follows in
			// white.
			var prefix = string.Format(StringConfig.GetString("ServerList"), serverID.ToString());
			_serverName.text = prefix + "<color=#ffffffff>"+value+"</color>"; 
			_serverName.GetComponent<TextScaleFitForRichText>().Fit();
		}
	}

	public ServerLoadState serverLoadState{
		set{ 
			var level = StringConfig.GetString("ServerSituation1");
			
			// High appends the first situation text in red and Low appends the second in green,
			// each after the shared load label.
			switch(value){
			case ServerLoadState.High:
				level = StringConfig.GetString("ServerSituation1");
				_loadLevel.text = StringConfig.GetString("ServerLoad")+"<color=#ad3737ff>"+level+"</color>";
				break;
			case ServerLoadState.Low:
				level = StringConfig.GetString("ServerSituation2");
				_loadLevel.text = StringConfig.GetString("ServerLoad")+"<color=#6ece5eff>"+level+"</color>";
				break;
			}
			
			_loadLevel.GetComponent<TextScaleFitForRichText>().Fit();
		}
	}

	public string serverOpenTime {
		set {
			_openTime.text = string.Format(StringConfig.GetString("ServerOpened")+" ", value); 
			_openTime.GetComponent<TextScaleFitForRichText>().Fit();
		}
	}

	#region OnClick
	public void SetClickEvent(Action action)
	{
		touchableObject.SetClickEvent(()=>{
			AudioController.PlayButtonClick();
			if(action != null) action();
		});
	}
	#endregion

	/// <summary>
	/// True between a down and an up on this row, so NotifyTouchUp forwards an up only while the
	/// row is pressed.
	/// </summary>
	private bool _isDown;
	void Awake()
	{
		touchableObject.SetDownEvent(()=>{
			_isDown = true;
		});
		
		touchableObject.SetUpEvent(()=>{
			_isDown = false;
		});
	}

	private void NotifyTouchUp(TouchWrapper w)
	{
		if(_isDown){
			touchableObject.NotifyUp(w);
		}
	}
}
