/*
 * Drives the 3v3 race tutorial through one lazily created shared instance whose Show methods
 * callers invoke step by step. Two dialogs are reused across all steps. One is a chat view that
 * plays a list of message keys and then runs a completion handler. The other is a masked pointer
 * dialog that gets a fresh setting for each step. Several steps chain the two: chat lines play
 * first, and the pointer is set up once the chat closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutriggerRace3v3View : MonoBehaviour {
	private static TutriggerRace3v3View _instance;
	public static TutriggerRace3v3View instance
	{
		get{
			// Unity reports a destroyed object as null, so after DestroySelf the next access
			// builds a fresh GameObject and component.
			if (_instance == null) _instance = new GameObject("TutriggerRace3v3View").AddComponent<TutriggerRace3v3View>();
			return _instance;
		}
	}

	
	private TutorialChatView _chatDialog;
	private TutorialChatView chatDialog
	{
		get{
			// Built on first use and reused, so avatar 27 and disabled particles apply to every
			// chat shown here.
			if (_chatDialog == null) {
				_chatDialog = TutorialChatView.Load();
				_chatDialog.avatarID = 27;
				_chatDialog.needParticle = false;
			}
			return _chatDialog;
		}
	}
	
	private TutorialPersonDialogWithMask _smallDialog;
	private TutorialPersonDialogWithMask smallDialog
	{
		get{
			// Parented to this object, placed at z -180 and given a half-transparent mask, once
			// for all steps.
			if(_smallDialog == null){
				_smallDialog = TutorialPersonDialogWithMask.Load();
				_smallDialog.transform.position = new Vector3(0,0,-180);
				_smallDialog.transform.parent = transform;
				_smallDialog.SetMaskAlpha(0.5f);
			}
			return _smallDialog;
		}
	}
	
	public void ShowFirstChat(System.Action callBack)
	{
		List<string> dialogs = new List<string>();
		dialogs.Add("3v3Guide01");
		dialogs.Add("3v3Guide02");
		// The chat is hidden before the callback runs, so the caller's follow-up starts with it
		// closed.
		chatDialog.Show(dialogs,()=>{
			chatDialog.Hide();
			if(callBack != null)callBack();
		});
	}
	
	public void ShowJoinRace()
	{
		TutorialPersonDialogSetting tps = new TutorialPersonDialogSetting();
		tps.message = "3v3Guide03";
		tps.direction = TutorialArrowDirection.Down;
		tps.limitedMessageWidth = 400;
		tps.arrowPositionPercent = 0.8f;
		tps.dialogPosition = new Vector2(305,-148);
		tps.isBottom = false;
		smallDialog.Setup(tps);
		// HidePassRect is called because the shared dialog may still carry a pass rectangle from
		// an earlier step.
		smallDialog.HidePassRect();
		smallDialog.Show(null);
	}
	
	public void ShowRace()
	{
		TutorialPersonDialogSetting tps = new TutorialPersonDialogSetting();
		tps.message = "3v3Guide05";
		tps.direction = TutorialArrowDirection.Down;
		tps.arrowPositionPercent = 0.5f;
		tps.limitedMessageWidth = 400;
		tps.dialogPosition = new Vector2(0,-167);
		tps.isBottom = false;
		smallDialog.Setup(tps);
		smallDialog.HidePassRect();
		smallDialog.Show(null);
	}
	
	public void ShowRankChat(System.Action callBack)
	{
		List<string> dialogs = new List<string>();
		dialogs.Add("3v3Guide1");
		dialogs.Add("3v3Guide2");
		chatDialog.Show(dialogs,()=>{
			chatDialog.Hide();
			if(callBack != null)callBack();
		});
	}
	
	public void ShowEnterRank()
	{
		
		TutorialPersonDialogSetting tps = new TutorialPersonDialogSetting();
		tps.message = "3v3Guide3";
		tps.direction = TutorialArrowDirection.Right;
		tps.limitedMessageWidth = 400;
		tps.arrowPositionPercent = 0.5f;
		tps.dialogPosition = new Vector2(226,154);
		tps.isBottom = false;
		smallDialog.Setup(tps);
		smallDialog.HidePassRect();
		smallDialog.Show(null);
	}
	
	public void ShowSelectOpp()
	{
		TutorialPersonDialogSetting tps = new TutorialPersonDialogSetting();
		tps.message = "3v3Guide04";
		tps.direction = TutorialArrowDirection.Up;
		tps.arrowPositionPercent = 0.8f;
		tps.limitedMessageWidth = 400;
		tps.dialogPosition = new Vector2(334,-28);
		tps.isBottom = false;
		smallDialog.Setup(tps);
		// This step calls ShowPassRec with two vectors instead of HidePassRect, so the pointer is
		// shown with a pass rectangle.
		smallDialog.ShowPassRec(new Vector2(332.5f,25),new Vector2(176,70),true,true);
		smallDialog.Show(null);
	}
	
	public void ShowUpgradeCar(System.Action callBack)
	{
		// The previous pointer is hidden before the chat plays. This step's pointer is only
		// configured after the chat closes.
		smallDialog.Hide();
		List<string> dialogs = new List<string>();
		dialogs.Add("3v3Guide5");
		dialogs.Add("3v3Guide6");
		chatDialog.Show(dialogs,()=>{
			chatDialog.Hide();
			TutorialPersonDialogSetting tps = new TutorialPersonDialogSetting();
			tps.message = "3v3Guide7";
			tps.direction = TutorialArrowDirection.Left;
			tps.arrowPositionPercent = 0.5f;
			tps.limitedMessageWidth = 400;
			tps.dialogPosition = new Vector2(-204,74);
			tps.isBottom = false;
			smallDialog.Setup(tps);
			smallDialog.ShowPassRec(new Vector2(-316,73),new Vector2(195,115),true,true);
			smallDialog.Show(null);
			// The caller's callback runs only after the pointer dialog is already shown.
			callBack();
		});
	}
	
	public void ShowOrderCar()
	{
		smallDialog.Hide();
		List<string> dialogs = new List<string>();
		dialogs.Add("3v3Guide8");
		chatDialog.Show(dialogs,()=>{
			chatDialog.Hide();
			TutorialPersonDialogSetting tps = new TutorialPersonDialogSetting();
			tps.message = "3v3Guide9";
			tps.direction = TutorialArrowDirection.Left;
			tps.arrowPositionPercent = 0.5f;
			tps.limitedMessageWidth = 400;
			tps.dialogPosition = new Vector2(-204,151);
			tps.isBottom = false;
			smallDialog.Setup(tps);
			smallDialog.ShowPassRec(new Vector2(-251,151),new Vector2(72,36),true,true);
			smallDialog.Show(null);
		});
	}
	
	public void ShowBuyTool()
	{
		// Unlike ShowUpgradeCar and ShowOrderCar, the previous pointer is not hidden before this
		// chat starts.
		List<string> dialogs = new List<string>();
		dialogs.Add("3v3Guide10");
		chatDialog.Show(dialogs,()=>{
			chatDialog.Hide();
			TutorialPersonDialogSetting tps = new TutorialPersonDialogSetting();
			tps.message = "3v3Guide12";
			tps.direction = TutorialArrowDirection.Up;
			tps.limitedMessageWidth = 400;
			tps.dialogPosition = new Vector2(-82,-15);
			tps.isBottom = false;
			smallDialog.Setup(tps);
			smallDialog.ShowPassRec(new Vector2(-82,25),new Vector2(60,50),true,true);
			smallDialog.Show(null);
		});
	}
	
	public void HideDialog()
	{
		smallDialog.Hide();
	}
	
	public void DestroySelf()
	{
		// Destroying the host also removes smallDialog, which was parented to it.
		GameObject.Destroy(gameObject);
	}
}
