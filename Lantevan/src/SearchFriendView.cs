/*
 * A dialog for adding a friend by typed user ID. Input is filtered and cut to length while typing.
 * The add button parses it and either sends a friend request through SocialController or shows a
 * warning, and tapping the mask closes the dialog. On show it displays the player's own ID.
 */
using UnityEngine;


public class SearchFriendView : IDialog {
	[SerializeField]
	private CommonButtonWithMask	_addBtn;
	[SerializeField]
	private UITextInput				_inputBox;
	[SerializeField]
	private TouchableObject			_mask;

	[SerializeField]private NativeTextSprite		_myID;

	private void Awake(){
		this._mask.SetDownEvent(()=>{
			return true;
		});
		this._mask.SetClickEvent(()=>{
			this.Hide();
		});
		this._addBtn.touchableObject.SetClickEvent (()=>{
			// A parsed result of zero or less counts as an invalid ID and gets the invalid-ID
			// warning.
			int userId = OperatorUtil.InverseFormatUserID(_inputBox.text);

			if(userId > 0){
				// The player's own ID is never sent; it gets its own warning instead.
				if(userId != UserProfile.userId){
					SocialController.RequestAddFriend(userId);
				}else{
					WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
					WarningDialogSetting setting = new WarningDialogSetting();
					setting.warning = StringConfig.GetString("DialogAddYourself");
					setting.isOnlyOk = true;
					dialog.Setup(setting);
					dialog.Show();
				}
			}else{
				WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
				WarningDialogSetting setting = new WarningDialogSetting();
				setting.warning = StringConfig.GetString("DialogUserIDInvalid");
				setting.isOnlyOk = true;
				dialog.Setup(setting);
				dialog.Show();
			}
		});
		// Subscribed here and removed in OnDestroy, so the input box never keeps a handler to a
		// destroyed dialog.
		this._inputBox.delegateOnTextFilte += OnTextFilter;
	}

	private void OnDestroy(){
		this._inputBox.delegateOnTextFilte -= OnTextFilter;
	}

	protected override void OnShow(){
		gameObject.SetActive(true);
		_myID.text = UserProfile.userId + "";
	}

	protected override void OnHide(){
		AudioController.PlayBack();
		gameObject.SetActive(false);
	}

	private string OnTextFilter(string text){
		string filteredToken = StringFilterUtil.FilterString(text);
		// Length is checked after filtering, so with a limit of 8, twelve kept characters become
		// the first eight.
		if(filteredToken.Length > GameConstant.UserIDLength){
			filteredToken = filteredToken.Substring(0,GameConstant.UserIDLength);
		}
		return filteredToken;
	}
}
