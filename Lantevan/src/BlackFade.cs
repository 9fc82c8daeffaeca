/*
 * Keeps a single full-screen black overlay whose alpha fades with iTween. The instance getter
 * builds it on first use: AddComponent runs Awake, which registers the object, makes it
 * transparent and deactivates it, and the getter then places it at z -10 with a 1000×1000 size.
 * Fade reactivates the overlay and tweens its alpha, and a fade to zero deactivates it again when
 * done.
 */
using UnityEngine;

[RequireComponent(typeof(RGBARectangle), typeof(TouchableObject))]
public class BlackFade : MonoBehaviour 
{
	public static BlackFade instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new GameObject("BlackFade").AddComponent<BlackFade>();
				_instance.transform.localPosition = new Vector3(0f, 0f, -10f);
				_instance.GetComponent<RGBARectangle>().SetSize(1000f, 1000f);
			}
			return _instance;
		}
	}

	private static BlackFade _instance;

	void Awake()
	{
		if(_instance == null)
		{
			_instance = this;
		}
		
		// A second BlackFade, such as one placed in a scene after the singleton exists, destroys
		// its own object.
		if(_instance != this)
		{
			Destroy(gameObject);
			return;
		}

		color = new Color(0f, 0f, 0f, 0f);
		
		// The down handler returns true for every touch on the overlay.
		GetComponent<TouchableObject>().SetDownEvent(() =>
		{
			return true;
		});

		gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		_instance = null;
	}

	private RGBARectangle _rectangle;

	private RGBARectangle rectangle
	{
		get
		{
			if(_rectangle == null)
			{
				_rectangle = GetComponent<RGBARectangle>();
			}
			return _rectangle;
		}
	}

	private Color _color
	{
		get
		{
			return rectangle.meshWrapper.Color;
		}
		set
		{
			rectangle.meshWrapper.Color = value;
		}
	}

	public void Fade(float time, float delay, float targetAlpha = 0f)
	{
		gameObject.SetActive(true);
		
		// Stopping running tweens first keeps two fades from writing the alpha at the same time.
		iTween.Stop(gameObject);

		// Only a fade to zero calls OnDisable at the end, which hides the object; a fade to any
		// other alpha leaves it active.
		if(targetAlpha == 0f)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", rectangle.meshWrapper.Color.a, "to",targetAlpha, 
			                                       "time", time, "easetype", iTween.EaseType.linear, "delay", delay, 
			                                       "onupdate", "OnFadeUpdate", "oncomplete", "OnDisable"));
		}
		else
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", rectangle.meshWrapper.Color.a, "to",targetAlpha, 
			                                       "time", time, "easetype", iTween.EaseType.linear, "delay", delay, 
			                                       "onupdate", "OnFadeUpdate"));
		}

	}

	private void OnFadeUpdate(float value)
	{
		// _rectangle is already filled here, because Fade reads rectangle before it starts the
		// tween.
		_rectangle.meshWrapper.alpha = value;
	}

	/// <summary>
	/// Runs both as the tween's completion callback and as Unity's disable callback.
	/// </summary>
	private void OnDisable()
	{
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}

	public static void FadeIn(float time, float delay = 0f)
	{
		instance.Fade(time, delay, 1.0f);
	}

	public static void FadeOut(float time, float delay = 0f)
	{
		instance.Fade(time, delay, 0f);
	}

	public static void FadeTo(float time, float alpha)
	{
		instance.Fade(time, 0, alpha);
	}

	public static Color color
	{
		get
		{
			return instance._color;
		}
		set
		{
			instance._color = value;
		}
	}
}
