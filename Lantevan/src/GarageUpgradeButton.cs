/*
 * Runs a slide-in upgrade button. When locked, a press shows an unlock hint and the release hides
 * it. When unlocked, a press swaps to the pressed image and plays a click. Show slides the button
 * to x=325 and Hide slides it out to x=525. _isOnHiding marks a hide in progress so that Show can
 * interrupt it and Hide runs only once. Disable ends each hide by deactivating the object and
 * clearing the flag.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using System.Text;

public class GarageUpgradeButton : BaseMonoBehaviour {
	public TextureRegion normal;
	public TextureRegion press;
	
	[SerializeField]
	GameObject		PrefabCurrencyIcon;
	CurrencyIconView		_currencyIcon;
	
	[SerializeField]
	Sprite			_button;
	[SerializeField]
	TextSprite		_cost;
	
	bool			_isLocked = false;

	public bool		isLocked {
		get {
			return _isLocked;
		} 
		set {
			// Locked is shown through a greyscale shader on the button sprite, and unlocking
			// restores the transparent vertex-colour shader.
			if (value) 
				_button.ChangeShaderTo("DragRacing/GreyScale");
			else
				_button.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			_isLocked = value;
		}
	}
	
	void Awake() {
		touchableObject.SetDownEvent((w) => {
			if (_isLocked) {
                string modeName = StringConfig.GetString("CityName1");
                // The count 2 and the city name fill the placeholders of the "UnlockConditionList"
                // string.
                string hint = string.Format(StringConfig.GetString("UnlockConditionList"), 2, modeName);
                HelpTip.Show(transform, hint, w.position);
            }
            else {
                _button.SetImageRegion(press);
                AudioController.Play("buttonClick");
            }
        });

        touchableObject.SetUpEvent (() => {
			if (_isLocked) HelpTip.Hide();
			// The normal image is restored on every release, whether the button is locked or not.
			_button.SetImageRegion(normal);
		});

		// Starts inactive at x=525, the same point Hide moves to, so the first Show slides in from
		// there.
		gameObject.SetActive(false);
		transform.localPosition = new Vector3(525.0f, -60.0f, -5.0f);
	}
	
	#region public interface	
	public CurrencyIconView currencyIcon {
		get {
			// Created on first access, for example through purchaseType, and parented under the
			// button at a fixed offset.
			if (_currencyIcon == null) { 
				_currencyIcon = (Instantiate(PrefabCurrencyIcon) as GameObject).GetComponent<CurrencyIconView>();
				_currencyIcon.transform.parent = transform;
				_currencyIcon.transform.localPosition = new Vector3(-57.0f, -18.0f, -2.0f);
			}
			return _currencyIcon;
		}
	}

	public int number {
		set {
			_cost.text = value.ToString();
			_cost.transform.localPosition = new Vector3(15.5f, -7.5f, -2.0f);
		}
	}

	public PurchaseType purchaseType {
		set {
			currencyIcon.purchaseType = value;
			Color basicColor = Color.white;
            Color darkColor = Color.white;
            // Gold and Dollar take the first two entries of their colour gradation, and any other
            // type keeps white for both.
            switch (value)
            {
                case PurchaseType.Gold:
                    basicColor = GameConstant.GoldColorGraduation[0];
                    darkColor = GameConstant.GoldColorGraduation[1];
                    break;
                case PurchaseType.Dollar:
                    basicColor = GameConstant.DollorColorGraduation[0];
                    darkColor = GameConstant.DollorColorGraduation[1];
                    break;
            }
		 }
	}
	#endregion

	#region public func interface
	float _aniTimeMove = 0.2f;
	float _delayTimeMove = 0.2f;
	
	bool	_isOnHiding = false;
	public void Show() {
		// Returns if the button is already visible and not hiding; a hide in progress is cancelled
		// and the button slides back in.
		if (gameObject.activeSelf && !_isOnHiding)
			return;

		_isOnHiding = false;
		
		touchableObject.isTouchAble = true;
		gameObject.SetActive(true);
		// Stopping the running hide tween keeps its Disable callback from deactivating the button
		// after it has been shown.
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(325.0f, -60.0f, -5.0f),
                                              "islocal", true, "time", _aniTimeMove, "delay" , _delayTimeMove,
                                              "easeType", iTween.EaseType.easeOutCubic));
        
	}
	
	public void Hide() {
		// Ignoring a repeat call means Disable fires only once for each hide.
		if (!gameObject.activeSelf || _isOnHiding)
			return;

		_isOnHiding = true;
		
		// Touch is turned off at once so no press registers during the slide-out.
		touchableObject.isTouchAble = false;
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(525.0f, -60.0f, -5.0f),
                                              "islocal", true, "time", _aniTimeMove, "easetype", iTween.EaseType.easeInCubic,
                                              "oncomplete", "Disable"));
	}
	#endregion
	
	/// <summary>
	/// iTween calls this at the end of Hide's move, and clearing the flag lets the next Show run in
	/// full.
	/// </summary>
	void Disable() {
		gameObject.SetActive(false);
		_isOnHiding = false;
	}
}
