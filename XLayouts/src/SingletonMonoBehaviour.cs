using UnityEngine;

/// <summary>
/// A behaviour of which the scene holds one. <c>instance</c> is the one that called CheckSingleton, or else the
/// one found in the scene.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance {
		get {
			if (_instance == null)
				_instance = (T)FindObjectOfType (typeof(T));
			return _instance;
		}
	}

	/// <summary>
	/// Called from Awake: this becomes the instance, or, if another one is already there, this one is removed.
	/// </summary>
	protected void CheckSingleton ()
	{
		if (_instance == null || _instance == this) {
			_instance = this as T;
		} else {
			Debug.LogWarning ("More than one " + typeof(T).Name + ", " + name + " is removed");
			Destroy (this);
		}
	}

	// Sent by the editor when the component is added.
	protected virtual void Reset ()
	{
	}
}
