/*
 * Hosts the car shown in a garage-type scene and reacts to garage events. Awake sets the ambient
 * light, subscribes to the controllers' static events and adds a GarageCarChanger; OnDestroy
 * unsubscribes. When a change into Garage, FriendHome or LeagueGarage completes, RoutineLoad waits
 * for the car change, closes the loading dialog and calls GaragePageController.DoneLoading. An
 * upgrade to the displayed car marks its shot dirty, and a new face shot is taken the next time
 * Entry is shown. PlayUpgradeEffectAndShake plays an effect and a bounce on the car, optionally
 * blocking touches until its callback runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GarageScene : MonoBehaviour
{
    GarageCarChanger _carChanger;
    private TouchableObject _mask;

    bool _isInPlay = false;

    public CarAssemblyControl displayCar
    {
        get { return this._carChanger.displayCar; }
    }

	void Awake ()
    {
        // Sets a uniform grey ambient of 86/255 per channel.
        RenderSettings.ambientLight = new Color(86f / 255f, 86f / 255f, 86f / 255f);
        GarageController.delegateOnMyCarChanged += OnDisplayCarChange;
        UpgradeController.delegateOnUpgradeDone += OnUpgradeDone;

        RenderUtil.CreateDefaultShootCamera();

        SceneController.delegateOnCompleteSceneChange += OnCompleteSceneChanged;
        GaragePageController.delegateOnPageChange += OnPageChanged;

        this._carChanger = gameObject.AddComponent<GarageCarChanger>();
	}

    void OnDestroy()
    {
        GarageController.delegateOnMyCarChanged -= OnDisplayCarChange;
        UpgradeController.delegateOnUpgradeDone -= OnUpgradeDone;
        CarShotManager.ReleaseGarageShots();

        SceneController.delegateOnCompleteSceneChange -= OnCompleteSceneChanged;
        GaragePageController.delegateOnPageChange -= OnPageChanged;
    }

    void OnCompleteSceneChanged(SceneController.Type from, SceneController.Type to, object attach)
    {
        if (to == SceneController.Type.Garage || to == SceneController.Type.FriendHome || to == SceneController.Type.LeagueGarage)
        {
            StartCoroutine(RoutineLoad());
        }
    }

    void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to)
    {
        switch (to)
        {
            case GaragePageController.PageType.Entry:        
                if(CarShotManager.isDirty)
                {
                    CarShotManager.TryShotFaceInGarage(displayCar.profile.typeID, displayCar, false);
                }
                break;
        }
    }

    IEnumerator RoutineLoad()
    {
        // Waits for the car change before the loading dialog is removed and the first page is
        // announced.
        yield return this._carChanger.ChangeDisplayCarTo(GarageController.displayCar, delegate () 
        {
        });

        SceneController.UnloadLoadingDialog();

        GaragePageController.DoneLoading();
    }

    void OnUpgradeDone(UpgradeController.Deliver deliver)
	{
		// Only an upgrade to the car that is currently displayed marks the shot dirty.
		var profile = GarageProfile.FindCarByUUID(deliver.uuid, true);
        if (profile != GarageController.displayCar)
            return;

        CarShotManager.isDirty = true;
	}

    void Shake(GameObject o)
    {
        // Picks a tilt of −2.5 or +2.5 with equal chance. RotateFrom and MoveFrom start from that
        // offset and bounce back to the current pose over 0.5.
        System.Random rand = new System.Random();
        float randomNumber = (rand.NextDouble() < 0.5f) ? -2.5f : 2.5f;
       	iTween.RotateFrom(o, iTween.Hash("z", randomNumber, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveFrom(o, iTween.Hash("y", 0.025f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
    }
	
    /// <summary>
    /// Calls made while an effect is already playing are ignored, and their onDone never runs. A
    /// mask is created only when onDone is given: a 1000×1000 touchable at z −500 that takes
    /// touches until the effect ends.
    /// </summary>
    public void PlayUpgradeEffectAndShake(Action onDone)
    {
        if (!_isInPlay)
        {
            _isInPlay = true;
            StartCoroutine(_PlayUpgradeEffectAndShake(onDone));

            if(onDone != null)
            {
                _mask = new GameObject().AddComponent<TouchableObject>();
                _mask.name = "Mask";
                _mask.transform.localPosition = new Vector3(0, 0, -500);
                _mask.rectangle.Size = new Vector2(1000, 1000);
                _mask.touchableObject.SetDownEvent(() => true);
            }
        }
    }

    IEnumerator _PlayUpgradeEffectAndShake(Action onDone)
    {
        // Waits one frame at a time until the car changer has a car to show.
        while (this.displayCar == null) 
            yield return 0;
        EffectManager.PlayEffectAndAutoDestroy(EffectManager.EffectType.Upgrade_Body_Big, this.displayCar.transform.position + new Vector3(0, 0.5f, 0));

        Shake(this.displayCar.mainBody);

        yield return new  WaitForSeconds(1);

        _isInPlay = false;
        if (onDone != null)
        {
            // The mask exists only when onDone was given, so it is destroyed in this same branch,
            // before onDone is called.
            GameObject.DestroyImmediate(_mask.gameObject);
            onDone();
        }
    }

    void OnDisplayCarChange(CarProfile profile)
    {   
        this._carChanger.ChangeDisplayCarTo(profile);
    }

    /// <summary>
    /// Walks the whole child hierarchy recursively, setting every object's layer.
    /// </summary>
    void SetLayer(Transform o, int layer)
    {
        o.gameObject.layer = layer;
        for (int i = 0; i < o.childCount; i++)
        {
            SetLayer(o.GetChild(i), layer); 
        }
    }
}
