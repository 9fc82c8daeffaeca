using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Builds a car's model from its bundle (CarPkg_&lt;typeID&gt;): PrepareForLoad opens the bundle,
/// the Load calls take parts out of it, DoCombine fits them together and EndForLoad closes the
/// bundle again. The bundle holds the parts by level ("Body_&lt;n&gt;", "Tires_&lt;n&gt;",
/// "Intake_&lt;n&gt;"), the "Light" and "Nitro" prefabs and the body and window materials of each
/// scene ("Body_Garage", "Window_Track", ...). A body carries its mount points as children: four
/// "D_Wheel_&lt;n&gt;" (front pair first), "D_Intake", "D_Pipe_&lt;n&gt;" for the nitro, "D_Plate"
/// (a TextMesh) and "D_Target" for the garage camera; its renderers named "Body" and "Window"
/// take the two materials.
/// </summary>
public class CarAssemblyControl : MonoBehaviour
{
	private const int WheelCount = 4;

	private CarProfile _profile;
	private AssetBundle _bundle;
	private bool _isLoadingPrepared;
	private bool _isAvaliable;

	private GameObject _body;
	private GameObject _intake;
	private GameObject _light;
	private List<GameObject> _wheels = new List<GameObject>();
	private NitroController _nitroController;
	private EngineSoundPlayer _soundPlayer;
	private Material _matBody;
	private Material _matWindow;

	public CarProfile profile { get { return _profile; } }
	public bool isLoadingPrepared { get { return _isLoadingPrepared; } }
	/// <summary>
	/// The car's bundle could be opened.
	/// </summary>
	public bool isAvaliable { get { return _isAvaliable; } }
	public GameObject mainBody { get { return _body; } }
	public List<GameObject> wheels { get { return _wheels; } }
	public Material matBody { get { return _matBody; } }
	public Material matWindow { get { return _matWindow; } }
	public NitroController nitroController { get { return _nitroController; } }
	public EngineSoundPlayer soundPlayer { get { return _soundPlayer; } }

	/// <summary>
	/// Where the garage camera looks at the body.
	/// </summary>
	public Vector3 targetOfBody
	{
		get
		{
			Transform target = _body != null ? _body.transform.Find("D_Target") : null;
			return target != null ? target.position : transform.position;
		}
	}

	#region bundle

	/// <summary>
	/// Opens the car's bundle; onDone runs when it is open.
	/// </summary>
	public Coroutine PrepareForLoad(CarProfile profile, Action onDone = null)
	{
		_profile = profile;
		_isLoadingPrepared = false;
		return StartCoroutine(RoutinePrepareForLoad(onDone));
	}

	private IEnumerator RoutinePrepareForLoad(Action onDone)
	{
		AssetBundle bundle = null;
		yield return StorageManager.LoadCarAssetBundle(_profile.typeID, b => bundle = b);
		_bundle = bundle;
		_isAvaliable = bundle != null;
		_isLoadingPrepared = true;
		if (_isAvaliable && onDone != null)
		{
			onDone();
		}
	}

	public void EndForLoad()
	{
		AssetBundleManager.Unload(_bundle, false);
		_bundle = null;
	}

	private GameObject LoadPart(string name)
	{
		GameObject obj = Instantiate(_bundle.Load(name, typeof(GameObject)) as GameObject) as GameObject;
		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.zero;
		return obj;
	}

	#endregion

	#region parts

	public void LoadMaterialsInGarage()
	{
		LoadMaterials("Garage");
	}

	public void LoadMaterialsInTrack()
	{
		LoadMaterials("Track");
	}

	public void LoadMaterialsInNightScene()
	{
		LoadMaterials("Night");
	}

	private void LoadMaterials(string scene)
	{
		_matBody = _bundle.Load("Body_" + scene, typeof(Material)) as Material;
		_matWindow = _bundle.Load("Window_" + scene, typeof(Material)) as Material;
	}

	/// <summary>
	/// Body, tires and intake at the profile's levels, with its colour, plate and decal; onDone
	/// runs once the decal is on, a frame later.
	/// </summary>
	public void LoadCommonAssemblyByProfile(CarProfile profile, Action onDone)
	{
		LoadAssembly(CarAssembly.Body, profile.GetLevel(CarAssembly.Body));
		LoadAssembly(CarAssembly.Tires, profile.GetLevel(CarAssembly.Tires));
		LoadAssembly(CarAssembly.Intake, profile.GetLevel(CarAssembly.Intake));
		LoadDecal(profile.decalId, onDone);
	}

	/// <summary>
	/// Swaps one part for its model at this level. Engine, turbo, gearbox and nitro have no
	/// model of their own. The old part goes at the end of the frame, so combine after it.
	/// </summary>
	public void LoadAssembly(CarAssembly assembly, int level)
	{
		switch (assembly)
		{
			case CarAssembly.Body:
				if (_body != null) Destroy(_body);
				_body = LoadPart("Body_" + level);
				_body.name = "MainBody";
				SetBodyColor(_profile.color);
				SetPlateText(_profile.licenseText);
				break;
			case CarAssembly.Tires:
				foreach (GameObject wheel in _wheels) Destroy(wheel);
				_wheels.Clear();
				for (int i = 0; i < WheelCount; i++)
				{
					_wheels.Add(LoadPart("Tires_" + level));
				}
				break;
			case CarAssembly.Intake:
				if (_intake != null) Destroy(_intake);
				_intake = LoadPart("Intake_" + level);
				break;
		}
	}

	public void LoadCarLight()
	{
		_light = LoadPart("Light");
	}

	public void LoadNitro()
	{
		_nitroController = LoadPart("Nitro").GetComponent<NitroController>();
		_nitroController.BindTo(_body.transform);
	}

	public void LoadSounds()
	{
		_soundPlayer = gameObject.AddComponent<EngineSoundPlayer>();
	}

	/// <summary>
	/// Puts the hood, door and roof pictures of the decal on the body.
	/// </summary>
	public void LoadDecal(int decalID, Action onDone)
	{
		StartCoroutine(RoutineLoadDecal(decalID, onDone));
	}

	private IEnumerator RoutineLoadDecal(int decalID, Action onDone)
	{
		yield return null;
		_matBody.SetTexture("_DecalHood", DecalData.LoadHoodDecal(decalID));
		_matBody.SetTexture("_DecalDoor", DecalData.LoadDoorDecal(decalID));
		_matBody.SetTexture("_DecalRoof", DecalData.LoadRoofDecal(decalID));
		if (onDone != null)
		{
			onDone();
		}
	}

	public void SetBodyColor(Color color)
	{
		_matBody.color = color;
	}

	public void SetPlateText(string text)
	{
		Transform plate = _body.transform.Find("D_Plate");
		if (plate != null)
		{
			plate.GetComponent<TextMesh>().text = text;
		}
	}

	#endregion

	#region assembly

	/// <summary>
	/// Fits wheels and intake onto the body's mounts and gives the body its materials.
	/// </summary>
	public void DoCombine()
	{
		for (int i = 0; i < _wheels.Count; i++)
		{
			Attach(_wheels[i], _body.transform.Find("D_Wheel_" + (i + 1)));
		}
		Attach(_intake, _body.transform.Find("D_Intake"));
		foreach (Renderer r in _body.GetComponentsInChildren<Renderer>())
		{
			if (r.name == "Body")
			{
				r.sharedMaterial = _matBody;
			}
			else if (r.name == "Window")
			{
				r.sharedMaterial = _matWindow;
			}
		}
	}

	private void Attach(GameObject part, Transform mount)
	{
		if (part == null)
		{
			return;
		}
		part.transform.parent = mount != null ? mount : transform;
		part.transform.localPosition = Vector3.zero;
		part.transform.localRotation = Quaternion.identity;
	}

	public void DoCombieAfterOneFrame()
	{
		StartCoroutine(RoutineCombineAfterOneFrame());
	}

	private IEnumerator RoutineCombineAfterOneFrame()
	{
		yield return null;
		DoCombine();
	}

	/// <summary>
	/// Parts loaded later take the car's layer.
	/// </summary>
	public void RefreshLayer()
	{
		OperatorUtil.SetLayer(transform, gameObject.layer);
	}

	/// <summary>
	/// Lifts or lowers the car so its wheels stand on the ground (y = 0).
	/// </summary>
	public void TakeOffset()
	{
		float bottom = float.MaxValue;
		foreach (GameObject wheel in _wheels)
		{
			Transform tire = wheel.transform.Find("Wheel");
			Renderer r = tire != null ? tire.GetComponent<Renderer>() : null;
			if (r != null)
			{
				bottom = Mathf.Min(bottom, tire.position.y - r.bounds.size.y / 2);
			}
		}
		if (bottom != float.MaxValue)
		{
			transform.position -= new Vector3(0, bottom, 0);
		}
	}

	public Car AddCarScript()
	{
		return gameObject.AddComponent<Car>();
	}

	#endregion

	#region motion

	/// <summary>
	/// Steers the front pair by angle degrees.
	/// </summary>
	public void RotateFrontWheels(float angle)
	{
		for (int i = 0; i < 2 && i < _wheels.Count; i++)
		{
			_wheels[i].transform.localEulerAngles = new Vector3(0, angle, 0);
		}
	}

	/// <summary>
	/// Rolls every tyre by angle degrees.
	/// </summary>
	public void RunWheels(float angle)
	{
		foreach (GameObject wheel in _wheels)
		{
			Transform tire = wheel.transform.Find("Wheel");
			if (tire != null)
			{
				tire.Rotate(new Vector3(angle, 0, 0));
			}
		}
	}

	public void TurnLight(bool on)
	{
		if (_light != null)
		{
			_light.SetActive(on);
		}
	}

	#endregion
}
