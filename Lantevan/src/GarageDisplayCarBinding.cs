/*
 * Keeps a displayed car and one CarProfile in step. Pending changes from CustomizeOrderRecoder are
 * written into the profile, and the profile's colour, decal, license and assembly-level events
 * update the CarAssemblyControl on the same object. Awake subscribes to the static recorder
 * events, BindTo to the profile's events, and OnDestroy removes both sets. BindTo keeps only the
 * first profile; later calls log and return.
 */
using UnityEngine;

using Lantevan.Jallabex.Protocol.RaceBasic;

public class GarageDisplayCarBinding : MonoBehaviour
{
    private CarProfile _profile;

    public CarAssemblyControl displayCar
    {
        get
        {
            // GetComponent runs on every access; the result is not cached.
            return this.GetComponent<CarAssemblyControl>();
        }
    }

    private void Awake()
    {
        CustomizeOrderRecoder.delegateOnNewColorUpdate += OnNewColorUpdate;
        CustomizeOrderRecoder.delegateOnNewDecalUpdate += OnNewDecalUpdate;
        CustomizeOrderRecoder.delegateOnNewLicenseUpdate += OnNewLicenseTextUpdate;
    }

    public void BindTo(CarProfile profile)
    {
        if (_profile != null)
        {
            Debug.Log("There's profile been binded!!");
            return;
        }

        _profile = profile;

        profile.delegateOnColorUpdate += displayCar.SetBodyColor;
        profile.delegateOnAssemblyLevelUpdate += OnLevelChanged;
        profile.delegateOnDecalUpdate += OnDecalChanged;
        profile.delegateOnLicenseUpdate += displayCar.SetPlateText;

    }

    private void OnDestroy()
    {
        _profile.delegateOnColorUpdate -= displayCar.SetBodyColor;
        _profile.delegateOnAssemblyLevelUpdate -= OnLevelChanged;
        _profile.delegateOnDecalUpdate -= OnDecalChanged;
        _profile.delegateOnLicenseUpdate -= displayCar.SetPlateText;

        CustomizeOrderRecoder.delegateOnNewColorUpdate -= OnNewColorUpdate;
        CustomizeOrderRecoder.delegateOnNewDecalUpdate -= OnNewDecalUpdate;
        CustomizeOrderRecoder.delegateOnNewLicenseUpdate -= OnNewLicenseTextUpdate;
    }

    private void OnNewColorUpdate(Color color)
    {
        // Writes the recorder's pending colour into the bound profile; BindTo must have run first.
        _profile.color = color;
    }

    private void OnNewDecalUpdate(int decalID)
    {
        _profile.decalId = decalID;
    }

    private void OnNewLicenseTextUpdate(string licenseText)
    {
        _profile.licenseText = licenseText;
    }

    private void OnLevelChanged(CarAssembly assembly, int level)
    {
        // Captured so the deferred load reads levels from the profile bound when the change
        // happened.
        var org_profile = _profile;

        // The reload runs in a callback, so the car is checked for null before use.
        displayCar.PrepareForLoad(_profile, () =>
       {
           if (displayCar == null)
           {
               return;
           }

           displayCar.LoadAssembly(assembly, org_profile.GetLevel(assembly));
           displayCar.DoCombieAfterOneFrame();
           displayCar.RefreshLayer();
           displayCar.EndForLoad();

           // After a tire reload the front wheels are turned -10 degrees.
           if (assembly == CarAssembly.Tires)
           {
               displayCar.RotateFrontWheels(-10);
           }
           else if (assembly == CarAssembly.Nitro)
           {
           }
       });
    }

    private void OnDecalChanged(int decalID)
    {
        displayCar.LoadDecal(decalID, null);
    }
}
