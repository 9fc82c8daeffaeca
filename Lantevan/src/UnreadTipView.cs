/*
 * A tip label listing the senders of unread messages, with a click handler.
 */
using UnityEngine;
using System;

public class UnreadTipView : BaseMonoBehaviour {
	[SerializeField] NativeTextSprite 		_bodyLabel;

	public void SetMessageFrom(string[] fromNames){
		string fromName = "from:";
		for(int i = 0;i < fromNames.Length;i++){
			fromName = fromName + fromNames[i] + ",";
		}
		// Every name gets a trailing comma, so ["Al","Bo"] gives "from:Al,Bo,"; anything past 60
		// characters is cut and "..." is appended.
		if(fromName.Length > 60){
			fromName = fromName.Substring(0,60) + "...";
		}
		_bodyLabel.text = fromName;

	}

	public void SetClick(Action onClick){
		touchableObject.SetClickEvent(onClick);
	}

}
