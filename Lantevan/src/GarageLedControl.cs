/*
 * Shows a 3D TV panel, drawn by an offscreen camera into a 128x128 render texture, with the sale
 * state of the selected car when that car is not in GarageProfile. Awake builds the texture and
 * material, subscribes to car changes, aims the renderer's camera at the texture and starts
 * hidden. Start and OnMyCarChanged apply the same rule: a car not found is passed to Show, and a
 * car that is found leads to Hide. Show slides the panel to local y=1 and sets the discount state;
 * Hide slides it to y=4 and deactivates it when the tween ends.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class GarageLedControl : MonoBehaviour {
    RenderTexture		_renderTex;
    GarageTVRendererView _tvRender;

	/// <summary>
	/// Creates the renderer prefab on first access and then returns that same instance, so Awake,
	/// Show and the countdown callback all drive one view.
	/// </summary>
	GarageTVRendererView tvRender {
		get {
			if (_tvRender == null) {
				GameObject go = Instantiate(UIPrefabManager.Load("Garage/3D/GarageTVRenderer")) as GameObject;
				_tvRender = go.GetComponent<GarageTVRendererView>();
			}
			return _tvRender;
		}
	}
    void Awake()
    {
        _renderTex = new RenderTexture(128, 128, 16);
        // The unlit material samples _renderTex, so whatever the renderer's camera draws appears
        // on this object's surface.
        renderer.sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
        renderer.sharedMaterial.mainTexture = _renderTex;

		GarageController.delegateOnMyCarChanged += OnMyCarChanged;

        // Reading tvRender here creates the prefab during Awake; its child "Camera" then renders
        // into _renderTex instead of the screen.
        Camera camera = tvRender.transform.Find("Camera").camera;
        camera.targetTexture = _renderTex;
        camera.aspect = 1.7791667f;
		
		Hide();
    }

	void Start() {
		
		// With no selected car, the panel keeps the hidden state Awake gave it.
		if (GarageController.myCar == null)
			return;
		if (GarageProfile.FindCar(GarageController.myCar.typeID) == null)
			Show(GarageController.myCar.typeID);
		else
			Hide();
	}

    void OnDestroy()
    {
		GarageController.delegateOnMyCarChanged -= OnMyCarChanged;
    }

	public void Show(int carID = -1) {
        gameObject.SetActive(true);
		iTween.MoveTo(gameObject,
                iTween.Hash("position", new Vector3(3.43f, 1.0f, 0.5f),
                    "time", 1.0f,
                    "islocal", true));

		DiscountCarItem item = DiscountController.FindCarItem(carID);
		if (item != null) {
			tvRender.hasSalePercent = true;
			// The view receives the fraction still paid: a Discount of 0.2 gives 0.8, shown as
			// "80%".
			tvRender.salePercent = 1.0 - item.Discount;
			// When the remaining discount time runs out, the flag is cleared and the view returns
			// to its looping idle animation.
			tvRender.commonTime.StartTimeCount(DiscountController.GetRemainTimeOfCar(carID), () => {
				tvRender.hasSalePercent = false;});
		} else {
			tvRender.hasSalePercent = false;
		}
		
	}
	
	public void Hide() {
		// Deactivation waits for OnHideComplete, so the slide-out stays visible until the move
		// ends.
		iTween.MoveTo(gameObject, 
                iTween.Hash("position", new Vector3(3.43f, 4.0f, 0.5f),
                                                "time", 1.0f, "islocal", true,
                                                "oncomplete", "OnHideComplete"));

	}
	
	void OnHideComplete() {
		gameObject.SetActive(false);
	}

	void OnMyCarChanged(CarProfile profile) {
		if (GarageProfile.FindCar(profile.typeID) == null)
			Show(profile.typeID);
		else
			Hide();
	}
}
