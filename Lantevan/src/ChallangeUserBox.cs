/*
 * Fills one player's summary box. Awake caches child text sprites by name, and the setters write
 * level and name directly, and brand, car type and score through the DesBar child. IsNotAccepted
 * swaps between the not-accepted label and the details bar, so after it is set exactly one of the
 * two is active.
 */
using System;
using UnityEngine;

public class ChallangeUserBox : MonoBehaviour
{
	private NativeTextSprite lv;

	private NativeTextSprite name;

	private NativeTextSprite notAccepted;

	private GameObject desBar;

	public int Lv
	{
		set
		{
			this.lv.text = "Lv" + value;
		}
	}

	public string Name
	{
		set
		{
			this.name.text = value;
		}
	}

	public bool IsNotAccepted
	{
		get
		{
			return this.notAccepted.gameObject.activeSelf;
		}
		set
		{
			this.notAccepted.gameObject.SetActive(value);
			this.desBar.gameObject.SetActive(!value);
		}
	}

	/// <summary>
	/// Brand, CarType and Score look up their child under DesBar on every set instead of caching
	/// it.
	/// </summary>
	public string Brand
	{
		set
		{
			this.desBar.transform.Find("Brand").GetComponent<NativeTextSprite>().text = value;
		}
	}

	public string CarType
	{
		set
		{
			this.desBar.transform.Find("Type").GetComponent<NativeTextSprite>().text = value;
		}
	}

	public int Score
	{
		set
		{
			this.desBar.transform.Find("Score").GetComponent<NativeTextSprite>().text = value.ToString();
		}
	}

	private void Awake()
	{
		this.lv = base.transform.Find("Lv").GetComponent<NativeTextSprite>();
		this.name = base.transform.Find("Name").GetComponent<NativeTextSprite>();
		this.notAccepted = base.transform.Find("NotAccepted").GetComponent<NativeTextSprite>();
		this.desBar = base.transform.Find("DesBar").gameObject;
	}
}
