/*
 * Plays a one-second shift-rating banner: setting performance resets the parts, picks label and
 * background images and a speed-line colour by rating, then tweens the background open and shut
 * while sliding and fading the label in and out. The banner hides itself when the background
 * finishes closing. Early and Late share the bad background and the same colour.
 */
using UnityEngine;

public class PerformaceView : BaseMonoBehaviour {
	
	public TextureRegion perfectImage;
	public TextureRegion perfectImageBG;
	
	public TextureRegion greatImage;
    public TextureRegion greatImageBG;

    public TextureRegion goodImage;
    public TextureRegion goodImageBG;

    public TextureRegion earlyImage;
    public TextureRegion lateImage;
    public TextureRegion badImageBG;

	[SerializeField]
	private PreformanceSpeedLineEmitter _speedLine;
	
	[SerializeField]
	private Sprite _bg;
	
	[SerializeField]
	private Sprite _label;

	public void Reset(){
		// Hides the banner until the next rating is set.
		gameObject.SetActive(false);
	}

    public GearPerformance performance {
        set {
            // Must run first so each rating starts from a closed background, a transparent label
            // and a label off to the right, even if an earlier banner is still playing.
            AniInit();

            GearPerformance p = (GearPerformance)value;
            // A rating not listed keeps the previous images and shows no speed lines.
            switch (p) {
                case GearPerformance.Perfect:
					_label.SetImageRegion(perfectImage);
					_bg.SetImageRegion(perfectImageBG);
					// Colour channels are written as 0–255 values scaled to Unity's 0–1 range.
					_speedLine.Show(new Color(87f/255,194f/255,138f/255));
                    break;
                case GearPerformance.Great:
					_label.SetImageRegion(greatImage);
					_bg.SetImageRegion(greatImageBG);
					_speedLine.Show(new Color(165f/255,120f/255,34f/255));
                    break;
                case GearPerformance.Good:
					_label.SetImageRegion(goodImage);
					_bg.SetImageRegion(goodImageBG);
					_speedLine.Show(new Color(77f/255,150f/255,182f/255));
                    break;
                case GearPerformance.Early:
					_label.SetImageRegion(earlyImage);
					_bg.SetImageRegion(badImageBG);
					_speedLine.Show(new Color(208f/255,112f/255,117f/255));
                    break;
                case GearPerformance.Late:
					_label.SetImageRegion(lateImage);
					_bg.SetImageRegion(badImageBG);
					_speedLine.Show(new Color(208f/255,112f/255,117f/255));
                    break;
            }

            // During the first half second the background opens from zero height to full height.
            iTween.ScaleTo(_bg.gameObject, iTween.Hash(
					"scale", new Vector3(1F, 1F, 1F),
                    "time", 0.5f,
					"islocal",true,
					"easetype",iTween.EaseType.easeOutExpo));
			
			// During the second half second the background closes; the completion callback goes to
			// this object, not the background, so the whole banner is hidden at the end.
			iTween.ScaleTo(_bg.gameObject,iTween.Hash(
					"scale", new Vector3(1F, 0F,1F),
                    "time", 0.5f,"islocal",true,
					"delay",0.5f,
					"oncomplete", "OnAniminationComplete",
                    "oncompletetarget", gameObject,
					"easetype",iTween.EaseType.easeOutExpo));
			
			
			// The label springs in from x 200 to 0, then after a 0.5 s delay slides out to x -200.
			iTween.MoveTo(_label.gameObject,iTween.Hash(
					"position",new Vector3(0f,5.5f,-2f),
					"time",0.5f,
					"islocal",true,
					"easetype",iTween.EaseType.easeOutElastic));
			
			iTween.MoveTo(_label.gameObject,iTween.Hash(
					"position",new Vector3(-200f,5.5f,-2f),
					"time",0.5f,
					"islocal",true,
					"easetype",iTween.EaseType.easeInOutBack,
					"delay",0.5f));
			
			// Alpha rises from 0 to 1 in the first half second, then falls back to 0 in the
			// second, both through OnAniLabel.
			iTween.ValueTo(gameObject,iTween.Hash(
					"from",0,"to",1,"time",0.5f,
					"easetype",iTween.EaseType.easeOutExpo,
					"onupdate","OnAniLabel"));
			
			iTween.ValueTo(gameObject,iTween.Hash(
					"from",1,"to",0,"time",0.5f,
					"easetype",iTween.EaseType.linear,
					"onupdate","OnAniLabel",
					"delay",0.5f));
        }
    }

	//==================================================
	//
	//         AniMations
	//
	//==================================================
	private void AniInit(){
		gameObject.SetActive(true);
		_bg.transform.localScale = new Vector3(1F,0F,1F);
		_label.meshWrapper.alpha=0;
		_label.transform.localPosition = new Vector3(200f,5.5f,-2f);
	}
	
	private void OnAniminationComplete(){
		gameObject.SetActive(false);
	}
	
	private void OnAniLabel(float a){
		_label.meshWrapper.alpha=a;
	}
}
