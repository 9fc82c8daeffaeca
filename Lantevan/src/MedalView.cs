/*
 * Shows up to five medal sprites over a background sprite, using one of two texture sets. Awake
 * caches the sprites, medalType applies a set to all of them, and medalCount shows only the first
 * few medals.
 */
using UnityEngine;

public class MedalView : MonoBehaviour {

	public enum MedalType
	{
		TypeA,TypeB,
	}

	public TextureRegion MedalBGForTypeA;
	public TextureRegion MedalForTypeA;
	public TextureRegion MedalBGForTypeB;
	public TextureRegion MedalForTypeB;

	private Sprite _medalBG;
	private Sprite[] _medals = new Sprite[5];

	void Awake()
	{
		_medalBG = GetComponent<Sprite> ();

		for(int i=0; i<5; ++i)
		{
			// Requires child objects named Medal0 to Medal4.
			_medals [i] = transform.Find ("Medal" + i).GetComponent<Sprite> ();
		}
	}

	public MedalType medalType
	{
		set
		{
			switch (value) 
			{
			case MedalType.TypeA:
				SetMedalBGandMedals (MedalBGForTypeA, MedalForTypeA);
				break;
			case MedalType.TypeB:
				SetMedalBGandMedals (MedalBGForTypeB, MedalForTypeB);
				break;
			}
		}
	}

	public int medalCount
	{
		set
		{
			for(int i=0; i<5; ++i)
			{
				// A value of 3 shows medals 0 to 2, zero hides all, and anything above 5 shows
				// all.
				if(i < value)
				{
					_medals [i].gameObject.SetActive (true);
				}
				else
				{
					_medals [i].gameObject.SetActive (false);
				}
			}
		}
	}

	private void SetMedalBGandMedals(TextureRegion textureMedalBG, TextureRegion textureMedal)
	{
		_medalBG.SetImageRegion (textureMedalBG);

		foreach(Sprite med in _medals)
		{
			med.SetImageRegion (textureMedal);
		}
	}

}
