/*
 * Joins the tutorial to the Booth scene through BoothController's static delegates, added in Awake
 * and removed in OnDestroy. When the booth finishes loading, it hides the bottom list, locks parts
 * of the UI and shows the buy-car view. After the tutorial has ended, it also shows a one-time
 * buy-new-tier guide if the flag asks for it. The visibility callbacks show or hide the arrow, and
 * in the deliver step the dialog, mask and highlight too, to follow booth UI and dialog
 * visibility.
 */
using UnityEngine;

public class TutorialBoothBinding : MonoBehaviour
{
	TutorialBoothBuyCarView _buyCarView;

	void Awake()
	{
		BoothController.delegateOnLoadDone += OnLoadDone;
		BoothController.delegateOnUIVisible += OnUIVisiable;
		BoothController.delegateOnTutorialCommonDialogVisible += OnTutorialCommonDialogVisible;
		// The buy-car view is loaded here, ahead of the load-done callback that shows it.
		_buyCarView = TutorialBoothBuyCarView.Load();
	}
	
	void OnDestroy()
    {
		// DisableUI turns isUINotify off, so it is set back on when this binding goes away.
		BoothScreenTouch.isUINotify = true;
		BoothController.delegateOnLoadDone -= OnLoadDone;
		BoothController.delegateOnUIVisible -= OnUIVisiable;
		BoothController.delegateOnTutorialCommonDialogVisible -= OnTutorialCommonDialogVisible;
	}

	private void OnLoadDone()
    {
		#region ---hide some UIs---
		BoothBottomList.isVisible = false;
		DisableUI();
		#endregion
			
		#region ---show buy car ui---
		_buyCarView.Show();
        #endregion
        #region ---show buy new tier dialog---
        if (TutorialController.step == TutorialController.TutorialStep.End
            && TutorialController.showTierTutorialInBooth)
        {
            // The flag is cleared before showing, so the tier guide appears at most once per time
            // the flag is set.
            TutorialController.showTierTutorialInBooth = false;
            ShowBuyNewTierDialog();
            // ESC stays off until OK in the guide sets isEnable and canSetEnable back to true.
            BackController.isEnable = false;
        }
        #endregion
	}

    private void DisableUI()
    {
        //forbidden open viplist
        BoothScreenTouch.isUINotify = false;
        TopBarNew topBar = TopBarController.topBarNew.topBar;
        //disable BACK button in top bar
        topBar.settingBackItem.isBackBtnEnabled = false;
        //shop btn enable
        topBar.shopItem.isShopBtnEnabled = true;

        // The booth screen stays touchable while the top-bar back button and ESC are off and the
        // shop button is on.
        BoothController.isScreenTouchable = true;
        //disable ESC
        BackController.isEnable = false;
    }

    #region common dialog OP
    private void HideCommonDialog()
    {
        TutorialCommonDialog commonDialog = TutorialController.LoadCommonDialog();
        commonDialog.Hide();
    }

    private void HideArrow()
    {
        TutorialArrow arrow = TutorialController.LoadArrow();
        arrow.Hide();
    }
    #endregion
    #region delivery op
    private void LoadToGarageWhenDeliverDone(DeliverController.Deliver deliver)
    {
        // Equipping comes first; once it finishes, the delivered car becomes the garage car, the
        // guide, common dialog and mask are unloaded, and the garage loads.
        GarageProfile.EquipCar(deliver.car.typeID, () =>
        {
            GarageController.myCar = deliver.car;

            TutorialController.UnloadGuideDialog();
            TutorialController.UnloadCommonDialog();
            TutorialController.UnloadMask();
            TutorialController.LoadToGarage();
        });
    }
    #endregion

    #region Booth Listener
    private void OnUIVisiable(bool isUIVisiable)
    {
        // Only the buy-car step reacts; in other steps booth UI visibility leaves the arrow alone.
        if (TutorialController.step == TutorialController.TutorialStep.BoothBuyCar)
        {
            TutorialArrow arrow = TutorialController.LoadArrow();

            if (isUIVisiable)
            {
                arrow.Show();
            }
            else
            {
                arrow.Hide();
            }
        }
    }

    private void OnTutorialCommonDialogVisible(bool isVisible)
    {
        if (TutorialController.step == TutorialController.TutorialStep.BoothBuyCar)
        {
            TutorialArrow arrow = TutorialController.LoadArrow();
            if (isVisible)
            {
                arrow.Show();
            }
            else
            {
                arrow.Hide();
            }
        }
        // In the deliver step the dialog, mask, highlight and arrow are shown or hidden together.
        if (TutorialController.step == TutorialController.TutorialStep.BoothDeliverCar)
        {
            TutorialCommonDialog dialog = TutorialController.LoadCommonDialog();
            TutorialMask mask = TutorialController.LoadMask();
            TutorialHighLight highLight = TutorialController.LoadHighLight();
            TutorialArrow arrow = TutorialController.LoadArrow();

            if (isVisible)
            {
                dialog.Show();
                mask.Show();
                highLight.Show();
                arrow.Show();
            }
            else
            {
                dialog.Hide();
                mask.Hide();
                highLight.Hide();
                arrow.Hide();
            }
        }
    }
    #endregion

    private void ShowBuyNewTierDialog()
    {
        TutorialGuideDialog guide = TutorialController.LoadGuideDialog();
        TutorialGuideDialogSetting setting = new TutorialGuideDialogSetting();
        setting.onOK = () =>
            {
            BackController.isEnable = true;
            BackController.canSetEnable = true;
        };

        setting.guideName = "BBD";
        setting.title = "BUY A CAR";
        setting.message = StringConfig.GetString("tutorialChooseTopCar");

        guide.Setup(setting);
        guide.Show(true);

        AudioController.PlayNpc (AudioFile.NPC_VOCAL_BBD_BUY_A_CAR_NOW);
    }

	void ShowMask()
	{
		TutorialMask mask = TutorialController.LoadMask();
		// The mask gets a dark tint at z -150 with a zero-size pass rect.
		mask.rect.meshWrapper.Color = new Color(0, 0, 0, 0.3921569f);
		mask.transform.localPosition = new Vector3(0, 0, -150f);
		mask.passRect = new Rect(0, 0, 0, 0);
	}
}
