using UnityEngine;
using System;

/// <summary>
/// One car of the my-cars list: its picture, name and fuel. An owned car is selectable, a car on
/// its way counts down to delivery, a car not owned is greyed with a lock. A newly delivered car
/// pulses its highlight until it is selected.
/// </summary>
public class MyCarItem : MonoBehaviour
{
	public enum Status
	{
		Owned,
		Deliver,
		NotOwned
	}

	[SerializeField] private TouchableObject _touch;
	[SerializeField] private Sprite _shot;
	[SerializeField] private NativeTextSprite _carName;
	[SerializeField] private NativeTextSprite _fuel;
	[SerializeField] private GameObject _fuelBar;
	[SerializeField] private GameObject _deliverBar;
	[SerializeField] private CommonTimeView _deliverTime;
	[SerializeField] private GameObject _lock;
	[SerializeField] private Sprite _newCarLight;

	private int _carID = -1;
	private Status _status;

	public void Init(string carName, int fuel, Action onClick)
	{
		_carName.text = carName;
		_fuel.text = fuel.ToString();
		SetClick(onClick);
	}

	public void Init(CarDataObject car, int fuel, Action onClick)
	{
		_carID = car.id;
		Init(car.name, fuel, onClick);
	}

	void SetClick(Action onClick)
	{
		_touch.SetClickEvent(() => {
			if (onClick != null)
				onClick();
		});
	}

	public Status status {
		get {
			return _status;
		}
		set {
			_status = value;
			_fuelBar.SetActive(value == Status.Owned);
			_deliverBar.SetActive(value == Status.Deliver);
			_lock.SetActive(value == Status.NotOwned);
			BroadcastMessage("ChangeShaderTo", value == Status.NotOwned ? "DragRacing/GreyScaleZGreater" : "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Loads the car's picture again, so a car whose picture was just taken shows it.
	/// </summary>
	public void RefreshShot()
	{
		if (_carID < 0)
			return;
		CarShotManager.LoadShotByCarID(_carID, region => {
			if (this != null)
				_shot.SetImageRegion(region);
		});
	}

	public void StartTimeCount(TimeSpan restTime)
	{
		_deliverTime.StartTimeCount(restTime, null);
	}

	public void PlayNewCarEffect()
	{
		_newCarLight.gameObject.SetActive(true);
		iTween.Stop(_newCarLight.gameObject);
		iTween.ValueTo(_newCarLight.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "onupdate", "OnNewCarLightUpdate", "onupdatetarget", gameObject));
	}

	public void StopNewCarEffect()
	{
		iTween.Stop(_newCarLight.gameObject);
		_newCarLight.gameObject.SetActive(false);
	}

	void OnNewCarLightUpdate(float alpha)
	{
		_newCarLight.meshWrapper.alpha = alpha;
	}

	public void NotifyTouchUp(TouchWrapper w)
	{
		_touch.NotifyUp(w);
	}
}
