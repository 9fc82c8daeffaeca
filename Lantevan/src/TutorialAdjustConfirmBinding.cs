/*
 * Runs the confirm-button step of the adjust tutorial. Show first asks TutorialController whether
 * the step is due. If it is, Show pulses the _highLight sprite's alpha with a looping iTween value
 * tween and opens the shared tutorial dialog with its arrow and message. Hide and Done each stop
 * that tween, set the alpha back to 0 and close the dialog, and Done also marks the step finished.
 * _inTutorial is set only by Show, so Hide or Done called before Show, or called a second time,
 * does nothing.
 */
using UnityEngine;

/// <summary>
/// 蒙版缓动相关
/// </summary>

public class TutorialAdjustConfirmBinding : MonoBehaviour
{
    bool _inTutorial;
	
	[SerializeField]
    Sprite _highLight;
	
	
	void Awake()
	{
		_inTutorial = false;
		// Starts invisible, so the highlight only appears once Show has found the tutorial due.
		_highLight.meshWrapper.alpha = 0;
	}
	
	public void Show()
	{
		if(!TutorialController.CheckAdjustClickConfirmBtnTutorial () )
		{
			return ;
		}
		
		_inTutorial = true;
		
		// Stopping the named tween first keeps a repeated Show from stacking a second ping-pong
		// tween on the same alpha.
		iTween.StopByName(gameObject,"AniConfirmHighLight");
		_highLight.meshWrapper.alpha = 0;
		// A ping-pong from 0 to 1 with time 0.5 means one fade in plus fade out lasts 1 second;
		// each frame's value arrives in OnHighLightUpdate.
		iTween.ValueTo(gameObject,
		               iTween.Hash("from",0,"to",1,"onupdate","OnHighLightUpdate",
						"looptype", iTween.LoopType.pingPong,
						"islocal",true, "time", 0.5f,"name","AniConfirmHighLight"));
		ShowTutorialCommonDialog();
	}
	
	void OnHighLightUpdate(float t)
	{
        _highLight.meshWrapper.alpha = t;
	}
	
	public void Hide()
	{
		if(!_inTutorial)
		{
			return;
		}
		_inTutorial = false;
		
		iTween.StopByName(gameObject,"AniConfirmHighLight");
		_highLight.meshWrapper.alpha = 0;
        HideCommonDialog();
    }
	

	public void Done()
	{
        if(!_inTutorial)
		{
			return;
		}
		_inTutorial = false;
		
		iTween.StopByName(gameObject,"AniConfirmHighLight");
		_highLight.meshWrapper.alpha = 0;
        HideCommonDialog();

        TutorialController.MarkDone(TutorialController.TriggerTutorial.AdjustClickConfirmBtn);
	}
    #region common dialog 
    private void ShowTutorialCommonDialog()
    {
        Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, -240f, 0));
        var dailog = TutorialController.LoadCommonDialog();
        TutorialCommonDialogSetting setting = new TutorialCommonDialogSetting();
        // Only y follows the screen fit: 137 is added to the fitted y of (0, -240), while x stays
        // fixed at 288.
        setting.position = new Vector2(288f, pos.y + 137f);
        setting.arrowPosition = new Vector2(-110f, -40.5f);
        setting.arrowRotation = new Vector3(0f, 0f, 0f);
        setting.message = StringConfig.GetString("TuneConfirmClick");
        setting.isAnchorLeft = true;
    	setting.isAnchorUp = false;
        dailog.Setup(setting);
        dailog.Show();
    }
    private void HideCommonDialog()
    {
        var dialog = TutorialController.LoadCommonDialog();
        dialog.Hide();
    }
    #endregion
}
