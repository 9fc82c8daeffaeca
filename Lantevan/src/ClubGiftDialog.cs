/*
 * Builds and animates the club gift popup: a list of gift rows, each with a countdown, a claim
 * action and a delete action. Awake sets up the title, the description and the dimming mask, and
 * starts with the no-gift bar showing. AddClubGiftItem makes one row per StoreGuildIapGiftBean,
 * shades rows in alternating colours, and sends a claim or delete to
 * ClubGiftController.CollectGift before the row is removed. OnShow scales the panel up from zero
 * and fades the mask in, and OnHide deactivates the whole object.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.GuildHelp;
using Lantevan.JallaBex.Protocol.Common;

public class ClubGiftDialog : IDialog {

	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private GameObject _dialog;

	[SerializeField]
	private CommonButton _closeBtn;

	[SerializeField]
	private NativeTextSprite _description;

	[SerializeField]
	private GameObject _listBar;

	[SerializeField]
	private GameObject _noGiftBar;

	[SerializeField]
	private GameObject PrefabClubGiftItem;

	[SerializeField]
	private UIPortraitListDefaultController _clubGiftList;

	[SerializeField]
	private GameObject PrefabDialogTitle;
	/// <summary>
	/// Built on first access, which is Awake's first call. It is parented under _dialog at a fixed
	/// local offset.
	/// </summary>
	private DialogTitleView _dialogTitle;
	private DialogTitleView dialogTitle {
		get {
			if(_dialogTitle == null) {
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3(0, 154.9f, -1);
			}
			return _dialogTitle;
		}
	}

	/// <summary>
	/// Flips after each added row, so rows get false, true, false and so on. RemoveAll and
	/// RemoveClubGiftItem leave it as it is, so the alternation carries on after removals.
	/// </summary>
	private bool _changeBG = false;

	private void Awake() {
		dialogTitle.SetTitle("DialogTitleGift", true);
		dialogTitle.scaleFit.limitWidth = 350f;
		dialogTitle.scaleFit.defaultScale = 1;
		dialogTitle.scaleFit.Fit();

		_mask.meshWrapper.Color = new Color(0, 0, 0, 0.8f);
		_mask.touchableObject.SetDownEvent(() => true);

		_description.SetTextWithLimitWidth(StringConfig.GetString("GiftDescribe"), 850f);
		// When the list starts to scroll, every row gets NotifyTouchUp with the scroll argument.
		_clubGiftList.delegateOnMoveStart += (w) => {

			for(int i = 0; i < _clubGiftList.container.Count; i++) {
				_clubGiftList.container[i].BroadcastMessage("NotifyTouchUp", w);
			}
		};
		// The no-gift bar stays visible until a caller sets showListBar to true.
		showListBar = false;
	}

	public void AddClubGiftItem(StoreGuildIapGiftBean bean) {
		var	item = (Instantiate(PrefabClubGiftItem) as GameObject).GetComponent<ClubGiftItemView>();
		item.transform.parent = transform;
		item.transform.localPosition = new Vector3(0, 0, 0);
		item.changeBG = _changeBG;
		_changeBG = !_changeBG;
		// PayLv is cast straight to the enum, so its numbers must match GiftType's values.
		item.giftType = (ClubGiftItemView.GiftType)bean.PayLv;
		item.isExpired = !bean.Valid;
		// The countdown starts from RemainSeconds, and when it ends the row is marked expired.
		item.StartTimeCount(TimeSpan.FromSeconds(bean.RemainSeconds), () => item.isExpired = true);
		// A claim passes false to CollectGift and a delete passes true. Both then take the row out
		// of the list.
		item.SetClaimEvent(() => {
			ClubGiftController.CollectGift(bean, false);
			RemoveClubGiftItem(item);
		});
		item.SetDeleteEvent(() => {
			ClubGiftController.CollectGift(bean, true);
			RemoveClubGiftItem(item);
		});
		LayoutItemForAdd(item);
    }

	public void RemoveAll() {
		_clubGiftList.container.RemoveAndDestroyAll();
	}

    public void RemoveClubGiftItem(ClubGiftItemView item) {
        _clubGiftList.container.RemoveAndDestroy(item);
    }

    /// <summary>
    /// The row is reparented under the list at z 9, and every descendant that handles
    /// ChangeShaderTo switches shader. Descendants without a handler are skipped, because of
    /// DontRequireReceiver.
    /// </summary>
    private void LayoutItemForAdd(ClubGiftItemView item) {
		item.transform.parent = _clubGiftList.transform;
		item.transform.localPosition = new Vector3(0, 0, 9);
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		_clubGiftList.container.AddItem(item);
    }

	/// <summary>
	/// onClose may be null. The dialog hides whether or not a callback is given.
	/// </summary>
	public void SetCloseEvent(Action onClose) {
		_closeBtn.touchableObject.SetClickEvent(() => {
			if(onClose != null) {
				onClose();
			}
			Hide();
		});
	}

	/// <summary>
	/// Write-only. It shows exactly one of the two bars.
	/// </summary>
	public bool showListBar {
		set {
			_listBar.SetActive(value);
			_noGiftBar.SetActive(!value);
		}
	}

	/// <summary>
	/// Restarts from zero scale and a clear mask, then over 0.2s scales the panel to 1 and fades
	/// the mask alpha to 0.7 through OnMaskUpdate.
	/// </summary>
	protected override void OnShow() {
		gameObject.SetActive(true);
		iTween.Stop(_dialog);
		_dialog.transform.localScale = new Vector3(0, 0, 1);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	/// <summary>
	/// Called by name from the ValueTo tween on each update.
	/// </summary>
	private void OnMaskUpdate(float alpha) {
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

	/// <summary>
	/// Stops the scale tween before the object is deactivated.
	/// </summary>
	protected override void OnHide() {
		iTween.Stop(_dialog);

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Uses activeInHierarchy, so this is also false when any parent is inactive.
	/// </summary>
	public bool isVisible() {
		return gameObject.activeInHierarchy;
	}
}
