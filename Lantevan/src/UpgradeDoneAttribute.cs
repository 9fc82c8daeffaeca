/*
 * One before-and-after stat row. It shows the stat name and its old and new values, and colours
 * the arrow and the new value green or red depending on whether the change is good for that stat.
 */
using UnityEngine;

public class UpgradeDoneAttribute : MonoBehaviour {
	#region variable
	#region inspector values
	[SerializeField] NativeTextSprite _name;
	[SerializeField] NativeTextSprite _oldValue;
	[SerializeField] NativeTextSprite _newValue;
	[SerializeField] Sprite _arrow;
	#endregion inspector values
	#endregion variables

	public void SetAttribute(string attributeName, AttributeType attributeType, int oldValue, int newValue)
	{
		_name.text = attributeName;
		_name.GetComponent<TextScaleFit>().Fit();
		
		// Equal values count as "not increasing", so they show red under UpGreenDownRed and green
		// under UpRedDownGreen. For example, weight going from 1200 to 1180 under UpRedDownGreen
		// shows green.
		if(attributeType == AttributeType.UpGreenDownRed) {
			if(oldValue < newValue) {
				_arrow.meshWrapper.Color = Color.green;
				_newValue.textMesh.Color = Color.green;
			} else {
				_arrow.meshWrapper.Color = Color.red;
				_newValue.textMesh.Color = Color.red;
			}
		} else {
			if(oldValue < newValue) {
				_arrow.meshWrapper.Color = Color.red;
				_newValue.textMesh.Color = Color.red;
			} else {
				_arrow.meshWrapper.Color = Color.green;
				_newValue.textMesh.Color = Color.green;
			}
		}

		_oldValue.text = oldValue.ToString();
		_newValue.text = newValue.ToString();
	}

	public enum AttributeType {
		UpGreenDownRed,
		UpRedDownGreen,
	}
}
