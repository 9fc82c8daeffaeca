/*
 * Shows the delivery notice for one car: Load takes the dialog from DialogManager, Setup fills it,
 * and Show runs OnShow's pop-in. Setup blanks the picture and asks CarShotManager for the car's
 * default shot; the reply is applied only if the dialog still exists and still shows that car. Go
 * hides first, then either switches the garage page in place or loads the Garage scene with a
 * LoadSetting.
 */
using UnityEngine;

/// <summary>
/// Announces that a bought car has been delivered: its picture, brand, name and tier. Go takes the
/// player to the garage with that car; OK just closes.
/// </summary>
public class CarDeliverDoneDialog : IDialog
{
	[SerializeField] private RGBARectangle _mask;
	[SerializeField] private Sprite _dialog;
	[SerializeField] private Sprite _carImage;
	[SerializeField] private BrandLogoView _carLogo;
	[SerializeField] private NativeTextSprite _carName;
	[SerializeField] private NativeTextSprite _tierText;
	[SerializeField] private CommonButtonWithMask _goButton;
	[SerializeField] private CommonButton _okButton;

	private CarProfile _car;

	void Awake()
	{
		_mask.touchableObject.SetDownEvent(() =>
		{
			return true;
		});
		_okButton.touchableObject.SetClickEvent(() =>
		{
			Hide();
		});
		_goButton.touchableObject.SetClickEvent(() =>
		{
			Hide();
			ToGarage();
		});
	}

	public void Setup(CarProfile car)
	{
		_car = car;
		_carLogo.logoName = car.Constant.logoName;
		_carName.SetClipTextWithLimitWidth(car.name.ToUpperInvariant(), 300);
		// Tier is zero-based in the data, so a T of 0 shows as "T1".
		_tierText.text = "T" + (car.T + 1);
		_carImage.SetImageRegionToNull();
		CarShotManager.LoadDefaultShot(car.typeID, (TextureRegion image) =>
		{
			// The dialog may have been set up for another car while the shot loaded.
			if (this != null && _car == car)
				_carImage.SetImageRegion(image);
		});
	}

	private void ToGarage()
	{
		// Already in the garage: no scene load, only the car and the Entry page change.
		if (SceneController.current == SceneController.Type.Garage)
		{
			GarageController.myCar = _car;
			GaragePageController.ToPage(GaragePageController.PageType.Entry);
		}
		else
		{
			var loadSetting = new GaragePageController.LoadSetting();
			loadSetting.displayCar = _car;
			loadSetting.firstShowPage = GaragePageController.PageType.Entry;
			SceneController.ToScene(SceneController.Type.Garage, loadSetting);
		}
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog.gameObject);
		// Each show starts from zero scale and a clear mask, so the pop-in replays every time.
		_dialog.transform.localScale = new Vector3(0, 0, 1);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		// iTween calls OnMaskUpdate by name, fading the mask to alpha 0.7 over 0.2 s.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	private void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

	protected override void OnHide()
	{
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}

	public static void Load(CarProfile car)
	{
		CarDeliverDoneDialog dialog = DialogManager.LoadDialog<CarDeliverDoneDialog>();
		dialog.Setup(car);
		dialog.Show();
	}
}
