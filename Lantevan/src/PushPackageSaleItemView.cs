/*
 * A package-sale page that shows gold and cash amounts, a countdown, a downloaded background, and
 * close and buy buttons whose actions the owner supplies. The countdown is kept as an absolute
 * _targetTime. OnEnable and ReStartTimeCount work out the time left from it and restart the
 * coroutine, which updates saleTimeRemain each second and calls _onDone when time runs out.
 * isInShop switches between the shop layout, with no close button and a smaller size, and the
 * pushed layout.
 */
using UnityEngine;
using System.Collections;
using System;

public class PushPackageSaleItemView : UIContainerItem {
	[SerializeField]private CommonButton _closeBtn;
	[SerializeField]private NativeTextSprite _saleTime;
	[SerializeField]private NativeTextSprite _gold;
	[SerializeField]private NativeTextSprite _cash;
	[SerializeField]private CommonButton _buyBtn;
	[SerializeField]private Sprite _bg;
	[SerializeField]private LoadingCircle _loadingCircle;
	private TextureDownloader _texDownloader;
	private bool _isDown = false;
	private Action _onDone;
	[SerializeField]private GameObject _bgInShop;
	private DateTime _targetTime;
	private TimeSpan _saleTimeRemain;
	private string _saleTimeText;
	private bool _isInShop;
	
	private void Awake(){
		isInShop = false;
		_texDownloader = gameObject.AddComponent<TextureDownloader>();
		_closeBtn.delegateOnDown += delegate() {
			_closeBtn.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			_isDown = true;			
			_closeBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1);
		};
		_closeBtn.delegateOnUp += delegate() {
			_closeBtn.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			_isDown = false;
			_closeBtn.transform.localScale = new Vector3(1f, 1f, 1);
		};
		_buyBtn.delegateOnDown += delegate() {
			_buyBtn.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			_isDown = true;
		};
		_buyBtn.delegateOnUp += delegate() {
			_buyBtn.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			_isDown = false;
		};
		// If OnEnable runs before any StartTimeCount, the span is not positive, the text shows
		// 00:00:00, and no callback runs because _onDone is still null.
		_targetTime = DateTime.Now;
	}
	
	private void OnEnable(){
		ReStartTimeCount();
	}
	
	public void NotifyTouchUp(TouchWrapper w){		
		if(_isDown){
			_closeBtn.touchableObject.NotifyUp(w);
			_buyBtn.touchableObject.NotifyUp(w);
		}
	}
	
	public void SetCloseEvent(Action onClose){
		_closeBtn.touchableObject.SetClickEvent(delegate() {
			if(onClose != null)
				onClose();
		});
	}
	
	/// <summary>
	/// The target and callback are stored first so ReStartTimeCount can resume later. A
	/// non-positive time ends at once and calls onDone. The coroutine starts only when the object
	/// is active, because an inactive object cannot run one.
	/// </summary>
	public void StartTimeCount(TimeSpan time, Action onDone){
		_targetTime = DateTime.Now.Add(time);
		_onDone = onDone;
		if(time <= TimeSpan.Zero){
			StopAllCoroutines();
			saleTimeRemain = TimeSpan.Zero;
			if(onDone != null)
				onDone();
			return;
		}
		if(!gameObject.activeInHierarchy) return;
		StopAllCoroutines();
		if(!gameObject.activeSelf) return;
		StartCoroutine(RoutineTimeCount(time, onDone));
	}
	
	public void ReStartTimeCount(){
		_saleTimeRemain = _targetTime - DateTime.Now;
		StartTimeCount(_saleTimeRemain, _onDone);
	}
	
	private IEnumerator RoutineTimeCount(TimeSpan restTime, Action onDone){
		// The coroutine keeps its own target from restTime, and on expiry it calls the _onDone
		// field rather than its parameter.
		DateTime targetTime = DateTime.Now + restTime;
		TimeSpan span = restTime;
		while(true){
			span = targetTime - DateTime.Now;
			if(span <= TimeSpan.Zero){
				saleTimeRemain = TimeSpan.Zero;
				if(_onDone != null)
					_onDone();
				yield break;
			}
			saleTimeRemain = span;
			yield return new WaitForSeconds(1f);
		}
	}
	
	public TimeSpan saleTimeRemain{
		get{
			return _saleTimeRemain;
		}
		// Builds HH:MM:SS with two-digit padding from Hours, Minutes and Seconds. Days are not
		// shown, so 1 day 2 h 5 m 9 s reads "02:05:09".
		set{
			_saleTimeRemain = value;
			if(value.Hours < 10)
				_saleTimeText = "0" + value.Hours + ":";
			else 
				_saleTimeText = value.Hours + ":";
			if(value.Minutes < 10)
				_saleTimeText += "0" + value.Minutes + ":";
			else 
				_saleTimeText += value.Minutes + ":";
			if(value.Seconds < 10)
				_saleTimeText += "0" + value.Seconds;
			else 
				_saleTimeText += value.Seconds;
			_saleTime.text = _saleTimeText;
		}
	}
	
	public void SetCurrencyGetValue(int gold, int cash){
		_gold.text = gold.ToString();
		_cash.text = cash.ToString();
	}
	
	public void SetBuyEvent(Action onBuy){
		_buyBtn.touchableObject.SetClickEvent(delegate() {
			if(onBuy != null)
				onBuy();
		});
	}
	
	public string url{
		set;
		get;
	}
	
	public void LoadBG(){
		// Downloads only when no image is set; UnloadBG clears the image, so the next LoadBG
		// fetches it again.
		if(_bg.imageRegion == null)
			LoadBG(url);
	}
	
	public void UnloadBG(){
		_bg.SetImageRegionToNull();
	}
	
	public Coroutine LoadBG (string url)
	{
		// The new TextureRegion gets this shader list, and the loading circle stays visible until
		// the cache callback sets the image.
		Shader[] shaders = new Shader[]{
			Shader.Find("Lantevan2D/TransColorZGreater")
		};
		_loadingCircle.Show();
		return StorageManager.LoadImageFromCache(StorageManager.GetNameFromURL(url), delegate(Texture2D tex) {
			TextureRegion textureRegion = ScriptableObject.CreateInstance<TextureRegion>();
			textureRegion.Init(tex, shaders);
			this._bg.SetImageRegion(textureRegion);
			this._loadingCircle.Hide();
		});
	}

	public override Vector2 size{
		get{ 
			if(isInShop)
				return new Vector2(640, 360);
			return new Vector2(854, 480);
		}
	}
	
	/// <summary>
	/// In the shop the shop background shows and the close button is hidden; outside the shop the
	/// reverse.
	/// </summary>
	public bool isInShop{	
		set{
			_isInShop = value;
			_bgInShop.SetActive(value);
			if(value){
				_closeBtn.gameObject.SetActive(false);
			}
			else{
				_closeBtn.gameObject.SetActive(true);
			}
		}
		get{
			return _isInShop;
		}
	}
}
