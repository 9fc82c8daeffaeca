/*
 * Drives the tachometer display. Setters pass tip level and max state to the gear light, print the
 * speed, and start or stop 0.1-second blink coroutines for the slip and nitro icons. Nitro start
 * and end events from RacingController switch the nitro blink. The end event then shows the nitro
 * icon steadily while the nitro count is positive.
 */
using UnityEngine;
using System.Collections;

public class TachometerView : MonoBehaviour 
{
	[SerializeField]
	private EngineSpeedPointerView	_speedPointer;
	[SerializeField]
	private GearLightView			_gearLight;
	[SerializeField]
	private TextSprite				_speed;
	[SerializeField]
	private Sprite					_iconSlip;
	[SerializeField]
	private Sprite					_iconNitro;
	
	private bool					_isSlip;
	
	public TextureRegion ImageSlipBlue;

	private void Awake()
	{
		_iconSlip.gameObject.SetActive(false);
		// The handlers are removed again in OnDestroy so the static events don't call into a
		// destroyed view.
		RacingController.delegateOnNitroStart += OnStartUsingNitro;
		RacingController.delegateOnNitroEnd += OnEndUsingNitro;
	}
	
	private void OnDestroy()
	{
		RacingController.delegateOnNitroStart -= OnStartUsingNitro;
		RacingController.delegateOnNitroEnd -= OnEndUsingNitro;
	}
	
	private void OnStartUsingNitro(float duration)
	{
		isUsingNitro = true;
	}
	
	private void OnEndUsingNitro(int nitroCount)
	{
		isUsingNitro = false;
		// Order matters here: the blink is stopped and the icon hidden first, then the icon is
		// shown steadily if nitro remains. For example, a count of 2 shows it and 0 leaves it
		// hidden.
		isNitroUseble = nitroCount > 0;
	}
	
	public int tipLevel
	{
		set
		{
			_gearLight.tipLevel = value;
		}
	}
	
	public bool isMax
	{
		set
		{
			_gearLight.isMax = value;
		}
	}
		
	public EngineSpeedPointerView speedPointer
	{
		get
		{
			return _speedPointer;
		}
	}
	
	public int speedKMH
	{
		set
		{
			_speed.text = value.ToString();
		}
	}
	
	public bool isSlip
	{
		set
		{
			// Acts only on a change, so assigning true every frame doesn't keep restarting the
			// blink.
			if(_isSlip != value)
			{
				_isSlip = value;
				
				// Stopping by name works only because the coroutine is also started by its string
				// name.
				StopCoroutine("RoutineSlip");
				
				if(value)
				{
					StartCoroutine("RoutineSlip");
				}
				else
				{
					_iconSlip.gameObject.SetActive(false);
				}
			}
		}
	}
	
	public bool isUsingNitro
	{
		set
		{
			// Unlike isSlip, there is no change check here, so every assignment restarts the
			// blink.
			StopCoroutine("RoutineUsingNitro");
			
			if(value)
			{
				StartCoroutine("RoutineUsingNitro");
			}
			else
			{
				_iconNitro.gameObject.SetActive(false);
			}
		}
	}
		
	public bool isNitroUseble
	{
		set
		{
			_iconNitro.gameObject.SetActive(value);
		}
	}
	
	private IEnumerator RoutineSlip()
	{
		bool active = false;
		
		// Runs until stopped by name. Each pass flips visibility, so the icon starts visible and
		// alternates 0.1 s on, 0.1 s off.
		while(true)
		{
			active = !active;
			
			_iconSlip.gameObject.SetActive(active);
			
			yield return new WaitForSeconds(0.1f);
		}		
	}
	
	private IEnumerator RoutineUsingNitro()
	{
		bool active = false;
		
		while(true)
		{
			active = !active;
			
			_iconNitro.gameObject.SetActive(active);
			
			yield return new WaitForSeconds(0.1f);
		}		
	}
	
	public void Show()
	{
		// The display starts below, at local y -100, and slides up to y 67 over half a second.
		gameObject.transform.localPosition = new Vector3(0, -100, -1);
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true,
											"position", new Vector3(0, 67f, -1),
											"time", 0.5f));
	}
	
	public void Reset()
	{
		_speedPointer.Reset();
		_gearLight.Reset();
		
		// Goes through the setter so that, if slip was on, its blink is stopped and the icon
		// hidden.
		isSlip = false;
	}
}
