/*
 * Shows the prop tutorial guide dialog when the daily rank screen switches to the Props page and
 * TutorialController.CheckPropTutorial() is true. The handler is added to the static delegate in
 * Awake and removed in OnDestroy.
 */
using UnityEngine;

public class TutorialRankRaceBinding : MonoBehaviour 
{
	void Awake()
	{
		DailyRankController.delegateOnPageChange += OnPageChange;
	}
	
	void OnDestroy()
	{
		DailyRankController.delegateOnPageChange -= OnPageChange;
	}
	
	void OnPageChange( DailyRankController.PageType from, DailyRankController.PageType to )
	{
		if( to == DailyRankController.PageType.Props && TutorialController.CheckPropTutorial() )
		{
			ShowPropDialog();
			// Back stays disabled until the dialog's OK handler marks the tutorial done and
			// re-enables it.
			BackController.isEnable = false;
		}
	}
	
	void ShowPropDialog()
	{
		TutorialGuideDialog dialog = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting setting = new TutorialGuideDialogSetting();
		
		setting.onOK = ()=>{
			TutorialController.MarkDone( TutorialController.TriggerTutorial.Prop );
			BackController.isEnable = true;
		};
		
		setting.message = StringConfig.GetString("tutorialItems");
		
		dialog.Setup( setting );
		dialog.Show( true );
		
		AudioController.PlayNpc( 18 );
	}
}
