/*
 * Top-bar oil display that shows value over capacity. It tints the icon and text gray above 25,
 * orange from 11 to 25 and red at 10 or less, then refits the text. Clicks run the open action
 * only while canDoClickEvent is true.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using System;

public class TopBarOilItemView : MonoBehaviour
{
	[SerializeField]
	TouchableObject _touch;
	[SerializeField]
	Sprite _oilIcon;
	[SerializeField]
	NativeTextSprite _oilValue;
	
	Color _colorGray = new Color(178f/255, 178f/255, 178f/255);
	Color _colorOrange = new Color(1f, 167f/255, 82f/255);
	Color _colorRed = new Color(1f, 66f/255, 66f/255);
	
	bool _canDoClickEvent = true;

	public void SetOpenEvent(Action action)
	{
		// The flag is read at click time, so changing canDoClickEvent later takes effect without
		// registering the action again.
		_touch.SetClickEvent(() => {
			if (action != null && canDoClickEvent)
			{
				action();
			}
		});
	}

	public void SetOilValue(int oilValue, int oilCapacity)
	{
		_oilValue.text = oilValue + "/" + oilCapacity;

		// The colour thresholds look only at the raw value, not at its share of the capacity.
		if (oilValue > 25)
		{
			_oilIcon.meshWrapper.Color = _colorGray;
			_oilValue.textMesh.Color = _colorGray;
		}
		else if (oilValue > 10)
		{
			_oilIcon.meshWrapper.Color = _colorOrange;
			_oilValue.textMesh.Color = _colorOrange;
		}
		else
		{
			_oilIcon.meshWrapper.Color = _colorRed;
			_oilValue.textMesh.Color = _colorRed;
		}

		_oilValue.GetComponent<TextScaleFit>().Fit();
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public bool canDoClickEvent
	{
		get
		{
			return _canDoClickEvent;
		}
		set
		{
			_canDoClickEvent = value;
		}
	}
}
