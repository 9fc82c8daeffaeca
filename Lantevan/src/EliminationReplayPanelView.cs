/*
 * A replay/exit panel: callers supply callbacks for its two buttons, slide it on or off screen
 * with Show and Hide, and switch whether the replay button can be tapped.
 */
using System;
using UnityEngine;

public class EliminationReplayPanelView : MonoBehaviour
{
	
	
	#region define member

	[SerializeField]
	CommonButtonWithMask _replayBtn;

	[SerializeField]
	CommonButtonWithMask _exitBtn;
	#endregion

	#region public method
	public void SetReplayEvent(Action action)
	{
		// A null action is accepted, so the click still registers but does nothing.
		_replayBtn.touchableObject.SetClickEvent(()=>{
			if(action != null)
				action();
		});
	}

	public void SetExitEvent(Action action)
	{
		_exitBtn.touchableObject.SetClickEvent(()=>{
			if(action != null)
				action();
		});
	}

	public void Show()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("islocal",true,"position",new Vector3(0,42.5f,-30),"time",0.5f));
	}

	public void Hide()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("islocal",true,"position",new Vector3(0,-100f,-30),"time",0.5f));
	}

	/// <summary>
	/// Write-only. Setting it false blocks taps and swaps the button to the grey-scale shader.
	/// Children without a ChangeShaderTo receiver are skipped.
	/// </summary>
	public bool isReplayEnable{
		set{
			_replayBtn.touchableObject.isTouchAble = value;
			if(value){
				_replayBtn.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor" ,SendMessageOptions.DontRequireReceiver);
			}else{
				_replayBtn.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale" ,SendMessageOptions.DontRequireReceiver);
			}
			
		}
	}
	#endregion
	
}
