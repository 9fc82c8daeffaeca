/*
 * Runs the career-screen tutorial hints. RoutineShowOilTip sets up a mask, the secondary common
 * dialog, a highlight and an arrow near the top of the screen, waits two seconds, then calls
 * ShowGoRaceTip. ShowGoRaceTip sets the mask's pass rect, a dialog, a highlight and the arrow near
 * the bottom right, and tapping inside the pass rect unloads everything and advances the step. Two
 * guide dialogs finish their flows: one advances the step and opens the garage entry page, the
 * other marks the career-end tutorial done and re-enables back.
 */
using UnityEngine;
using System.Collections;

/*
 * binding controller & tutorial parts
 * 		make tutorial loose coupling
*/
public class TutorialCarrerBinding : MonoBehaviour
{
	IEnumerator RoutineShowOilTip()
    {
		// Design y 240 is mapped to the screen's top edge, so the tips below sit at fixed offsets
		// from the real top.
		Vector3 topAnchor = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, 240, 0));
		
		#region ---show the top tip "OIL TANK"---
		{
			TutorialMask mask = TutorialController.LoadMask();
			mask.rect.meshWrapper.Color = new Color(0, 0, 0, 0.3921569f);
			
			TutorialCommonDialog commonDialog1 = TutorialController.LoadCommonDialog1();
			TutorialCommonDialogSetting setting1 = new TutorialCommonDialogSetting();
			setting1.position = new Vector2(53, 160);
			setting1.arrowPosition = new Vector2(-100, 40.5f);
			setting1.arrowRotation = new Vector3(0, 0, 180);
			setting1.message = StringConfig.GetString("tutorialTank");
			setting1.isAnchorLeft = true;
			setting1.isAnchorUp = true;
			setting1.isTop = true;
			setting1.dialogPosition = new Vector2(0, -237.5f);
			commonDialog1.Setup(setting1);
			commonDialog1.Show();
			
			TutorialHighLight highLight1 = TutorialController.LoadHighLight1();
			TutorialHighLightSetting settingH1 = new TutorialHighLightSetting();
			
			// The highlight is 120 by 20, centered at x 3 and 17 below the top. The arrow sits
			// 22.5 below the top at x -103 and slides in from 30 units to its left.
			settingH1.position = new Vector2(3, topAnchor.y - 17);
			settingH1.rect = new Vector2(120, 20);
			settingH1.intensity = 1;
			highLight1.Setup(settingH1);
			
			TutorialArrow arrow = TutorialController.LoadArrow();
			TutorialArrowSetting settingA = new TutorialArrowSetting();
			
			settingA.position = new Vector2(-103, topAnchor.y - 22.5f);
			settingA.rotation = new Vector3(0, 0, 0);
			settingA.fromPosition = new Vector3(-30f, 0, 0);
			settingA.toPosition = new Vector3(0, 0, 0);
			arrow.Setup(settingA);
			arrow.Show();
			
			// The oil-tank tip holds for two seconds before the race tip is set up.
			yield return new WaitForSeconds(2);
		}
		#endregion

		ShowGoRaceTip ();
	}

	void ShowGoRaceTip()
    {
		Vector3 bottomAnchor = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, -240, 0));
		#region ---show go race tip---
		{
			TutorialMask mask = TutorialController.LoadMask();
			// The pass rect matches the highlight below: its corner 246.8, bottom+24.7 plus half
			// of 189×58 gives the highlight center 341.3, bottom+53.7.
			mask.passRect = new Rect(246.8f, bottomAnchor.y + 53.7f - 29, 189, 58);
			mask.rect.meshWrapper.Color = new Color(0, 0, 0, 0.3921569f);
			// Tapping through the pass rect is what ends this tip: everything is unloaded and the
			// tutorial moves to its next step.
			mask.onPassRectActive = () =>
			{
				TutorialController.UnloadAll();
				TutorialController.NextStep();
			};
			
			TutorialCommonDialog commonDialog = TutorialController.LoadCommonDialog();
			TutorialCommonDialogSetting setting = new TutorialCommonDialogSetting();
			setting.position = new Vector2(296, -100);
			setting.arrowPosition = new Vector2(-60f, -40.5f);
			setting.arrowRotation = new Vector3(0, 0, 0);
			setting.message = StringConfig.GetString("tutorialClickRace");
			setting.isAnchorLeft = false;
			setting.isAnchorUp = false;
			setting.isBottom = true;
			setting.dialogPosition = new Vector2(0, 236.5f);
			commonDialog.Setup(setting);
			commonDialog.Show();
			
			TutorialHighLight highLight = TutorialController.LoadHighLight();
			TutorialHighLightSetting settingH = new TutorialHighLightSetting();
			
			settingH.position = new Vector2(341.3f, bottomAnchor.y + 53.7f);
			settingH.rect = new Vector2(189f, 58);
			settingH.intensity = 1;
			highLight.Setup(settingH);
			
			TutorialArrow arrow = TutorialController.LoadArrow();
			TutorialArrowSetting settingA = new TutorialArrowSetting();
			
			settingA.position = new Vector2(205f, bottomAnchor.y + 55f);
			settingA.rotation = new Vector3(0, 0, 0);
			settingA.fromPosition = new Vector3(-30f, 0, 0);
			settingA.toPosition = new Vector3(0, 0, 0);
			arrow.Setup(settingA);
			arrow.Show();
		}
		#endregion
	}

	void ShowNeedToUpgradeDialog()
	{
        TutorialGuideDialog guide = TutorialController.LoadGuideDialog();
        TutorialGuideDialogSetting setting = new TutorialGuideDialogSetting();
        setting.onOK = () =>
            {
                // The step advances before the scene change, so the garage loads with the new step
                // already set.
                TutorialController.NextStep();

                GaragePageController.LoadSetting garageSetting = new GaragePageController.LoadSetting();
                garageSetting.firstShowPage = GaragePageController.PageType.Entry;
                // The garage opens on its entry page showing the car the user has equipped.
                garageSetting.displayCar = UserProfile.equipedCar;

                SceneController.ToScene(SceneController.Type.Garage, garageSetting, false, SceneLoadType.Scene);
            };

        setting.guideName = "BBD";
        setting.title = "UPGRADE";
        setting.message = StringConfig.GetString("tutorialToUpgrade");

        guide.Setup(setting);
        guide.Show(true);

        AudioController.PlayNpc (AudioFile.NPC_VOCAL_BBD_UPGRADE);
	}

    void ShowCareerEndDialog()
	{
		TutorialGuideDialog guide = TutorialController.LoadGuideDialog();
		TutorialGuideDialogSetting setting = new TutorialGuideDialogSetting();
		setting.onOK = () =>
		{
            // OK unloads every tutorial part, marks the CareerEnd trigger done and turns back
            // handling on again.
            TutorialController.UnloadAll();
			TutorialController.MarkDone(TutorialController.TriggerTutorial.CareerEnd);
            
            BackController.isEnable = true;
		};

		setting.message = StringConfig.GetString("TextCareer120");

		guide.Setup(setting);
		guide.Show(true);
	}
}
