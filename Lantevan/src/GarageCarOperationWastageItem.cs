/*
 * Extends the operation item with a repair countdown and a ten-segment progress bar.
 * StartNormalTimeCount starts the CommonTimeView countdown. While isRepairing is true, Update
 * eases progress toward 1 using the remaining seconds, and the progress setter shows and tints the
 * segments.
 */
using UnityEngine;
using System;
public class GarageCarOperationWastageItem : GarageCarOperationItem {
	[SerializeField]
	private GameObject _proWrapper;
	[SerializeField]
	private CommonTimeView _time;
	[SerializeField]
	private Sprite9[] _progressItems = new Sprite9[10];
	[SerializeField]
	private TextureRegion[] _colors = new TextureRegion[3];
	
	private bool _isRepairing = false;
	private float _progress = 0f;
	
	void Awake () {
		_time.SetTimeFormat(_time.GarageRepairTimeFunc, string.Empty);
	}
	
	public bool isRepairing {
		get {
			return _isRepairing;
		}
		set {
			_isRepairing = value;
			_proWrapper.SetActive(value);
		}
	}
	
	public void StartNormalTimeCount(TimeSpan time, Action onDone = null) {
		// A zero or negative time ends the repair and shows zero, yet the countdown is still
		// started with the original value.
		if(time.TotalSeconds <= 0f) {
			_time.timeRemain = new TimeSpan(0,0,0);
			isRepairing = false;
		} else {
			_time.timeRemain = time;
		}
		_time.StartTimeCount(time, onDone);
	}

	public float progress {
		get {
			return _progress;
		}
		set {
			_progress = value;
			TextureRegion color;
			// Below 0.4 uses color 0 and below 0.8 uses color 1; 0.5, for example, picks
			// _colors[1].
			if (value < 0.4f) {
				color = _colors[0];
			} else if (value < 0.8f) {
				color = _colors[1];
			} else {
				color = _colors[2];
			}
			
			for (int i=0; i<10; i++) {
				// The shown count is the truncated value times 10, so 0.57 shows the first 5
				// segments.
				_progressItems[i].gameObject.SetActive(i < (int)(value*10));
				_progressItems[i].SetImageRegion(color);
			}
		}
	}
	
	void Update() {
		if(isRepairing) {
			var time = _time.timeRemain;
			if(time.TotalSeconds == 0f) {
				progress = 0f;
			}else{
				// Each frame closes the gap to 1 by dt divided by the remaining time: 0.5 with 10
				// s left and dt 0.1 becomes 0.505, so progress nears 1 as the time runs out.
				progress = progress + (1 - progress) * Time.deltaTime / (float)_time.timeRemain.TotalSeconds;
			}
		}
	}
}
