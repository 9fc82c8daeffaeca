/*
 * Side menu of event entries (login reward, sale, text claim, redeem code, Facebook binding) that
 * slides in from a fitted x of -553 and opens or closes a horizontal list when tapped. Each
 * has-property decides whether its entry exists: Show does nothing when none do, and ShowList lays
 * out only the entries that exist, left to right. Entries that open dialogs set
 * EventQueue.isRunning and push a coroutine that yields until its dialog is hidden.
 */
using UnityEngine;

using System.Collections;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.UniqueCode;
using System.Collections.Generic;

public class EntryEventView : MonoBehaviour
{
    [SerializeField]
    private Sprite _keepLogin;
    [SerializeField]
    private Sprite _bigSale;
    [SerializeField]
    private Sprite _textClaim;
    [SerializeField]
    private Sprite _facebook;
    [SerializeField]
    private Transform _listBG;
    [SerializeField]
    private Sprite _listArrow;
    [SerializeField]
    private GameObject[] _divideLines;
    [SerializeField]
    private TipPointView _tipPointView;
    [SerializeField]
    private Sprite _redeemCode;

    /// <summary>
    /// Shared y for every fitted position, so the slide in and out stays on one row.
    /// </summary>
    private float _positionY = -104;
    void Awake()
    {
        Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(-553, _positionY, -1));

        transform.localPosition = pos;

        // The arrow's active state doubles as the list-open flag, so tapping the root toggles the
        // list.
        GetComponent<TouchableObject>().SetClickEvent(() =>
        {
            AudioController.Play("close");
            if (_listArrow.gameObject.activeInHierarchy)
            {
                HideList();
            }
            else
            {
                ShowList();
            }
        });

        // The sale entry only closes the list on click.
        _bigSale.touchableObject.SetClickEvent(() =>
        {
            HideList();
            return;
        });
        _bigSale.touchableObject.SetDownEvent(() =>
        {
            AudioController.Play("close");
            return true;
        });

        _keepLogin.touchableObject.SetDownEvent(() =>
        {
            AudioController.Play("close");
            return true;
        });

        _keepLogin.touchableObject.SetClickEvent(() =>
        {
            HideList();
            // isRunning is set before the dialog opens.
            EventQueue.isRunning = true;
            LoginRewardDialog.ShowDialog();
        });

        _textClaim.touchableObject.SetDownEvent(() =>
        {
            AudioController.Play("close");
            return true;
        });

        _textClaim.touchableObject.SetClickEvent(() =>
        {
            HideList();
            PushClaimController.ShowPushDialog(ProclaimType.Text, ProclaimType.CarDiscount);
        });

        _facebook.touchableObject.SetDownEvent(() =>
        {
            
			return ;
        });

        _facebook.touchableObject.SetClickEvent(() =>
        {
            HideList();
            EventQueue.isRunning = true;
            EventQueue.PushAction(RoutineShowFacebook());
        });

		_redeemCode.touchableObject.SetDownEvent(() =>
		{
			return ;
		});

		_redeemCode.touchableObject.SetClickEvent(() =>
		{
			HideList();
            EventQueue.isRunning = true;
            EventQueue.PushAction(RoutineShowRedeemCode());
		});

        // The list always starts closed.
        HideList();
    }

    IEnumerator RoutineShowFacebook()
    {
        var dialog = DialogManager.LoadDialog<FacebookLoginEnsureDialog>();

        var setting = new FacebookLoginEnsureDialogSetting();

        // Gold is offered only when the account has never been bound to Facebook; otherwise it is
        // 0.
        setting.gold = UserProfile.isFacebookEverBind ? 0 : EconomyData.facebookLoginGoldAward;
        setting.onOK = () =>
        {
            DialogManager.ShowNetworking();
            // On success the dialog and the spinner both close; on failure only the spinner closes
            // and the dialog stays open.
            LogonController.BindToFacebook(() =>
            {
                dialog.Hide();
                DialogManager.HideNetworking();
                AudioController.Play("taskAward");

            }, () =>
            {
                DialogManager.HideNetworking();
            });
        };

        dialog.Setup(setting);
        dialog.Show();

        // Waits one frame per pass and ends only once the dialog is hidden.
        while (!dialog.isHidden)
        {
            yield return 0;
        }
    }

	IEnumerator RoutineShowRedeemCode()
	{
        var dialog = DialogManager.LoadDialog<RedeemCodeCheckDialog>();

        var setting = new RedeemCodeCheckDialogSetting();
     
        dialog.Setup(setting);

        dialog.Show();

		// The code is requested only when none is stored; the reply is kept in
		// UserProfile.redeemCode, so later opens reuse it without a request.
		if(UserProfile.redeemCode == null)
		{
			dialog.ShowLoadingCircle();
			DRNetwork.RequestGiftCode(rsp =>
			{
				UserProfile.redeemCode = rsp.Code;
				dialog.code = rsp.Code;

				dialog.HideLoadingCircle();
			});
		}
		else
		{
			dialog.code = UserProfile.redeemCode;
		}

        while (!dialog.isHidden)
        {
            yield return 0;
        }
    }

	public bool hasFacebookBinding
	{
		get
		{
			// True while Facebook is not yet bound, so the entry invites binding.
			return !LogonController.isBindFacebook;
		}
	}

	public bool hasSale
	{
		get
		{
			return PushClaimController.saleCount != 0;
		}
	}

	public bool hasKeepLogin
	{
		get
		{
			// True when there is a login streak or the login reward is not yet collected.
			return (UserProfile.keepLoginDay > 0 || !UserProfile.isLoginRewardCollected);
		}
	}

	public bool hasTextClaim
	{
		get
		{
			return PushClaimController.textClaimCount != 0;
		}
	}

	public void Show()
    {
		// When no entry applies the object stays as it was and no slide starts.
		if(!hasSale && !hasKeepLogin && !hasTextClaim && !hasFacebookBinding && !hasRedeemCode)
		{
			return;
		}
		
        gameObject.SetActive(true);
        Vector3 pos = Vector3.zero;
        // Slides to x -360 when there is no recommended IAP gift, and to -276 when there is one.
        if(PackagePopController.recommandIAPGift == null)
        {
            pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(-360, _positionY, -1));
        }
        else
        {
            pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(-276, _positionY, -1));
        }
        iTween.MoveTo(gameObject, iTween.Hash("position", pos, "time", 0.5f, "islocal", true));

        HideList();

        // The tip badge counts only the Facebook entry, so it shows 0 or 1.
        int number = 0;
        if(hasFacebookBinding)
        {
            number++;
        }

        _tipPointView.number = number;
    }

    public void Hide()
    {
        HideList();
        Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(-553, _positionY, -1));
        iTween.MoveTo(gameObject, iTween.Hash("position", pos, "time", 0.5f, "islocal", true, "oncomplete", "OnHideComplete"));
    }


	public bool hasRedeemCode
	{
		get 
		{
			return false;
		}
	}

    void ShowList()
    {
        _listArrow.gameObject.SetActive(true);
        int lineIndex = 0;
        // Entries take slots 67 apart starting at x 45, in this fixed order; absent entries take
        // no slot. With login, sale and Facebook present, they land at 45, 112 and 179.
        float xIndex = 45;
        if(hasKeepLogin)
        {
            lineIndex++;
            _keepLogin.transform.localPosition = new Vector3(xIndex, 0, -1);
            xIndex += 67;
        }
        _keepLogin.gameObject.SetActive(hasKeepLogin);
        if (hasSale)
        {
            lineIndex++;
            _bigSale.transform.localPosition = new Vector3(xIndex, 0, -1);
            xIndex += 67;
        }
        _bigSale.gameObject.SetActive(hasSale);

        if(hasTextClaim)
        {
            lineIndex++;
            _textClaim.transform.localPosition = new Vector3(xIndex, 0, -1);
            xIndex += 67;
        }        
        _textClaim.gameObject.SetActive(hasTextClaim);

		if(hasRedeemCode)
		{
			lineIndex++;
			_redeemCode.transform.localPosition = new Vector3(xIndex, 0, -1);
			xIndex += 67;
		}
		_redeemCode.gameObject.SetActive(hasRedeemCode);

        if(hasFacebookBinding)
        {
            lineIndex++;
            _facebook.transform.localPosition = new Vector3(xIndex, 0, -1);
            xIndex += 67;
        }
        _facebook.gameObject.SetActive(hasFacebookBinding);

		// The background grows 0.5 in scale per entry, so three entries give 1.5.
		_listBG.localScale = new Vector3(lineIndex * 0.5f, 1, 1);

		for (int i = 0; i < _divideLines.Length; i++)
		{
			_divideLines[i].gameObject.SetActive(i < (lineIndex - 1));
		}
	}

    void HideList()
    {
        _listArrow.gameObject.SetActive(false);
    }

    /// <summary>
    /// iTween calls this when Hide's move finishes.
    /// </summary>
    void OnHideComplete()
    {
        gameObject.SetActive(false);
    }
}
