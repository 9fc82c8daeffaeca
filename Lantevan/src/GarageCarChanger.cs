/*
 * Swaps the car shown in the garage. ChangeDisplayCarTo cancels any running swap and starts a
 * coroutine. The coroutine waits for the current car to finish driving, drives it out, loads the
 * new car's assembly and waits until it is prepared. It then builds and places the new car under
 * this transform and drives it in. A networking indicator is shown while loading and hidden at the
 * end, and _isCarOnChanging marks a swap in progress so a cancelled swap can be cleaned up.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class GarageCarChanger : MonoBehaviour
{
    [NonSerialized]
    public CarAssemblyControl displayCar;

    public Vector3 displayCarPosition = new Vector3(0, 0, 0);
    private bool _isCarOnChanging;

    IEnumerator _ChangeDisPlayCarTo(CarProfile profile, System.Action finishedCallBack)
    {
        _isCarOnChanging = true;

        if (displayCar != null)
        {
            GarageCarDrive drive = displayCar.GetComponent<GarageCarDrive>();

            // Waits frame by frame while the current car is still driving, so a swap does not
            // start in the middle of a drive.
            while (drive != null && drive.isDriving)
            {
                yield return null;
            }
            // Same car type: exits early, clearing the changing flag and calling back first.
            if (profile.typeID == displayCar.profile.typeID)
            {
                _isCarOnChanging = false;
                if (finishedCallBack != null)
                    finishedCallBack.Invoke();
                yield break;
            }
            displayCar.gameObject.AddComponent<GarageCarDrive>().DriveOut();
        }

        GarageController.NotifyCarMoveout(profile);

        DialogManager.ShowNetworking();
        displayCar = PrefabLoader.LoadCarAssemblyCtrl(profile.name);
        // A failed load is logged and ends the change.
        if (displayCar == null)
        {
            Debug.LogError("Can't Load Setting of " + profile.name);
            _isCarOnChanging = false;
            if (finishedCallBack != null)
                finishedCallBack.Invoke();
            DialogManager.HideNetworking();
            yield break;
        }
        displayCar.PrepareForLoad(profile);
        // Loading is asynchronous; setup continues only once the car reports that it is prepared.
        while (!displayCar.isLoadingPrepared)
            yield return 0;
        // If the car is not available, setup is skipped, but the flag reset, the callback and the
        // indicator cleanup below still run.
        if (displayCar.isAvaliable)
        {
            displayCar.LoadMaterialsInGarage();
            displayCar.LoadCommonAssemblyByProfile(profile, () =>
            {
                // Screenshots are taken only while the garage scene is current.
                if (SceneController.current == SceneController.Type.Garage)
                {
                    CarShotManager.TryShot(GarageController.displayCar.typeID, displayCar);
                    CarShotManager.TryShotFaceInGarage(profile.typeID, displayCar);
                }
            });
            displayCar.LoadCarLight();
            displayCar.DoCombine();
            displayCar.transform.parent = transform;
            displayCar.transform.localPosition = displayCarPosition;
            OperatorUtil.SetLayer(displayCar.transform, LayerMask.NameToLayer("Water"));
            displayCar.RotateFrontWheels(-10f);
            displayCar.EndForLoad();
            displayCar.gameObject.AddComponent<GarageDisplayCarBinding>().BindTo(profile);
            GarageAssemblyLooker.UpdateTargetInfo(displayCar);
            var carID = GarageController.displayCar.typeID;

            if (SceneController.current == SceneController.Type.Garage)
            {
                CarShotManager.TryShotFaceInGarage(profile.typeID, displayCar);
            }

            displayCar.gameObject.AddComponent<GarageCarDrive>().DriveIn();
        }

        _isCarOnChanging = false;

        if (finishedCallBack != null)
            finishedCallBack.Invoke();

        DialogManager.HideNetworking();
    }

    public Coroutine ChangeDisplayCarTo(CarProfile profile, System.Action finishedCallBack = null)
    {
        // Stopping the old coroutine means its own cleanup never runs, so the flag and the
        // networking indicator are reset here instead.
        StopAllCoroutines();
        if (_isCarOnChanging)
        {
            _isCarOnChanging = false;
            DialogManager.HideNetworking();
        }

        // A null profile only cancels the running swap; no new swap starts and null is returned.
        if (profile == null)
        {
            return null;
        }

        return StartCoroutine(_ChangeDisPlayCarTo(profile, finishedCallBack));
    }
}
