/*
 * Displays one racer's side of a finished race: a result background, name, car, score, a
 * five-digit time and a glory badge. Awake caches child components by path and instantiates a
 * GloryView under this box. The GloryView property exposes it so the owning row can position it.
 * GameIsWin swaps the background between winBG and loseBG and shows the flag and highlight only on
 * a win. Time splits a seconds value into integer and fractional digits, each written to its own
 * label under TimeBar.
 */
using UnityEngine;

public class HistoryUserBox : MonoBehaviour
{
	public TextureRegion winBG, loseBG;
	private Sprite sBG;
	private NativeTextSprite tvName;
	private Sprite sCarImage, sFlag, sLight;
	private NativeTextSprite tvCarBrand, tvCarType, tvCarScore;
	private GameObject timeBar;
	
	public GameObject PrefabGloryView;
	private GloryView gloryView;
	
	void Awake()
	{
		sBG = GetComponent<Sprite>();
		tvName = transform.Find("RacerName").GetComponent<NativeTextSprite>();
		sCarImage = transform.Find("CarImage").GetComponent<Sprite>();
		sFlag = transform.Find("CarImage/Flag").GetComponent<Sprite>();
		sLight = transform.Find("CarImage/HighLight").GetComponent<Sprite>();
		tvCarBrand = transform.Find("CarBrand").GetComponent<NativeTextSprite>();
		tvCarType = transform.Find("CarType").GetComponent<NativeTextSprite>();
		tvCarScore = transform.Find("CarScore").GetComponent<NativeTextSprite>();
		timeBar = transform.Find("TimeBar").gameObject;
		
		gloryView = ((GameObject)Instantiate(PrefabGloryView)).GetComponent<GloryView>();
		gloryView.transform.parent = transform;
		gloryView.transform.localPosition = new Vector3(0f, 0f, -1f);
	}
	
	/// <summary>
	/// Use SetWinner in HistoryItemView to reflect the value.
	/// </summary>
	/// <value><c>true</c> if this instance is win; otherwise, <c>false</c>.</value>
	public bool GameIsWin
	{
		set{
			if (value == true)
			{
				sBG.SetImageRegion(winBG);
				sFlag.gameObject.SetActive(true);
				sLight.gameObject.SetActive(true);
			}
			else
			{
				sBG.SetImageRegion(loseBG);
				sFlag.gameObject.SetActive(false);
				sLight.gameObject.SetActive(false);
			}
		}
	}
	
	public string MyName
	{
		set
		{
			tvName.text = value;
		}
	}
	
	public TextureRegion MyCarImage
	{
		set
		{
			sCarImage.SetImageRegion(value);
		}
	}
	
	public string CarBrand
	{
		set
		{
			tvCarBrand.text = value;
		}
	}
	
	public string CarType
	{
		set
		{
			tvCarType.text = value;
		}
	}
	
	public int MyScore
	{
		set
		{
			tvCarScore.text = string.Empty + value;
		}
	}
	
	public float Time
	{
		set
		{
			int sec00, sec10, sec100, sec01, sec0;
			
			// The cast truncates, so 12.345 gives sec 12 and a fractional part of about 0.345.
			int sec = (int)value;
			float secDec = value - sec;
			// sec0 is the tens part and sec01 the units digit; 100 s or more puts several digits
			// in the tens label, so 123 s shows 12 there.
			sec0 = sec / 10;
			sec01 = sec % 10;
			// Each fractional digit comes from scaling and taking mod 10: for 0.345 the tenths
			// digit is 3, the hundredths 4 and the thousandths 5.
			sec10 = (int)(secDec*10 % 10);
			sec100 = (int)(secDec*100 % 10);
			sec00 = (int)(secDec*1000 % 10);
			
			// Time4 shows the leftmost digit and Time0 the last, and each label is looked up by
			// path every time a value is set.
			timeBar.transform.Find("Time4").GetComponent<NativeTextSprite>().text = string.Empty + sec0;
			timeBar.transform.Find("Time3").GetComponent<NativeTextSprite>().text = string.Empty + sec01;
			timeBar.transform.Find("Time2").GetComponent<NativeTextSprite>().text = string.Empty + sec10;
			timeBar.transform.Find("Time1").GetComponent<NativeTextSprite>().text = string.Empty + sec100;
			timeBar.transform.Find("Time0").GetComponent<NativeTextSprite>().text = string.Empty + sec00;
		}
	}

	public GloryView GloryView
	{
	 	get{
			return gloryView;
		}
	}
}
