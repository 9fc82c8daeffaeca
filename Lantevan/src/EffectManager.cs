/*
 * Spawns effect prefabs from Resources by enum name and plays them. Each prefab's root may carry
 * an AudioSource and has a child named Effect that holds the ParticleSystem or Animator. The Play
 * methods run a MainThreadRunner coroutine that starts the sound and particles, waits frame by
 * frame until the particles stop, then passes them to onStop. The AutoDestroy variants use that
 * callback to destroy the whole root, and the oil and upgrade helpers hand their callback to a
 * scene object when one is found.
 */
using UnityEngine;
using System.Collections;

public class EffectManager
{
	/// <summary>
	/// Each name must match a prefab file under Effect3D/Prefabs, since the loaders build the path
	/// from ToString.
	/// </summary>
	public enum EffectType
	{
		Upgrade_Body_Small,
		Upgrade_Body_Big,
		Upgrade_Exhaust_Small,
		Upgrade_Exhaust_Big,
		Upgrade_Tire_Small,
		Upgrade_Tire_Big,
		Racing_Smoke_Back,
		MaterialUpgradeEffect,
		CarDeliveredEffect,
		CarDeliveredEffect_UV,
		CarDeliveredEffect_Particle
	}

	/// <summary>
	/// Places the prefab like LoadEffect does, but also sets its local scale and returns the
	/// Animator on the Effect child.
	/// </summary>
	public static Animator LoadUV(EffectType effectType, Transform parent, Vector3 localPosition, Vector3 localRotation, Vector3 localScale)
	{
		GameObject obj = null;
		
		string objName = effectType.ToString();
		obj = Object.Instantiate(Resources.Load("Effect3D/Prefabs/" + objName)) as GameObject;
		obj.transform.parent = parent;
		obj.transform.localPosition = localPosition;
		obj.transform.localEulerAngles = localRotation;
		obj.transform.localScale = localScale;
		
		return obj.transform.Find("Effect").GetComponent<Animator>();
	}
		
	private static IEnumerator RoutinePlayEffect(EffectType effectType, Transform parent, Vector3 localPosition, Vector3 localRotation, System.Action<ParticleSystem> onStop)
	{
		ParticleSystem ps = LoadEffect(effectType, parent, localPosition, localRotation);
		AudioSource audio = ps.transform.parent.audio;
		if(audio != null) audio.Play();
		ps.Play();
		
		// Unity's overloaded null check ends the wait if the effect is destroyed in the meantime,
		// and onStop is then skipped.
		while(ps != null && ps.isPlaying)
			yield return 0;

		if(ps != null) onStop(ps);
	}

	public static void PlayEffect(EffectType effectType, Transform parent, Vector3 localPosition, Vector3 localRotation, System.Action<ParticleSystem> onStop)
	{
		MainThreadRunner.RunCoroutine(RoutinePlayEffect(effectType, parent, localPosition, localRotation, onStop));
	}
	
	public static void PlayEffectAndAutoDestroy(EffectType effectType, Transform parent, Vector3 localPosition, Vector3 localRotation)
	{
		PlayEffect(effectType,parent,localPosition,localRotation,(ParticleSystem ps)=>{
			Object.Destroy(ps.transform.parent.gameObject);
		});
	}
	
	public static ParticleSystem LoadEffect(EffectType effectType, Transform parent, Vector3 localPosition, Vector3 localRotation)
	{
		GameObject obj = null;
		
		string objName = effectType.ToString();
		obj = Object.Instantiate(Resources.Load("Effect3D/Prefabs/" + objName)) as GameObject;
		obj.transform.parent = parent;
		obj.transform.localPosition = localPosition;
		obj.transform.localEulerAngles = localRotation;
		
		return obj.transform.Find("Effect").GetComponent<ParticleSystem>();
	}
	
	/// <summary>
	/// Loads the prefab unparented, then moves its root under parent and sets the Effect child's
	/// world position, so the parent's transform does not offset it.
	/// </summary>
	private static IEnumerator RoutinePlayEffect(EffectType effectType, Vector3 position, Transform parent, System.Action<ParticleSystem> onStop)
	{
		ParticleSystem ps = LoadEffect(effectType);
		AudioSource audio = ps.transform.parent.audio;
		if(audio != null) audio.Play();

		ps.transform.parent.parent = parent;
		ps.transform.position = position;
		ps.Play();
		
		while(ps != null && ps.isPlaying)
			yield return 0;
		
		if(ps != null) onStop(ps);
	}
	
	public static void PlayEffect(EffectType effectType, Vector3 position, Transform parent, System.Action<ParticleSystem> onStop)
	{
		MainThreadRunner.RunCoroutine(RoutinePlayEffect(effectType, position, parent, onStop));
	}
	
	public static void PlayEffectAndAutoDestroy(EffectType effectType, Vector3 position, Transform parent = null)
	{
		PlayEffect(effectType,position,parent,(ParticleSystem ps)=>{
			Object.Destroy(ps.transform.parent.gameObject);
		});
	}
	
	public static ParticleSystem LoadEffect(EffectType effectType)
	{
		GameObject obj = null;
		
		string objName = effectType.ToString();
		obj = Object.Instantiate(Resources.Load("Effect3D/Prefabs/" + objName)) as GameObject;
		
		return obj.transform.Find("Effect").GetComponent<ParticleSystem>();
	}

	public static void PlayOilEffect(System.Action onDone)
	{
		OilStationView oilScene = Object.FindObjectOfType(typeof(OilStationView)) as OilStationView;
		if(oilScene == null){
			// With no oil station in the scene, a Mask object is made with a 1000 by 1000 touch
			// area and a down handler that returns true. onDone then runs at once, and the mask is
			// destroyed right after.
			TouchableObject mask = new GameObject().AddComponent<TouchableObject>();
			mask.name = "Mask";
			mask.transform.localPosition = new Vector3(0,0,-190);
			mask.rectangle.Size = new Vector2(1000,1000);
			mask.touchableObject.SetDownEvent(()=>true);

			if(onDone != null) onDone();
			if(mask != null)
			{
				Object.Destroy(mask.gameObject);
				mask = null;
			}
			
			return;
		}else{
			oilScene.AniOilPoint(onDone);
		}
	}
	
	public static void PlayUpgradeEffectAndShake(System.Action onDone)
	{
		GarageScene garage = Object.FindObjectOfType(typeof(GarageScene)) as GarageScene;
		// Without a garage, onDone still runs immediately so callers can continue.
		if(garage != null)
		{
			garage.PlayUpgradeEffectAndShake(onDone);
		}else
		{
			if(onDone != null) onDone();
		}
	}
}
