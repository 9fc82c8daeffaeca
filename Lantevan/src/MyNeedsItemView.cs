/*
 * A list row that shows help progress on a car. The setters push the brand logo, the name (fitted
 * to 120 width), the help count, the assembly icon and the stage stars straight into serialized
 * widgets. size reports the fixed row size to the container.
 */
using UnityEngine;
public class MyNeedsItemView : UIContainerItem{
	//title bg
	[SerializeField] private BrandLogoView _carLogo;
	[SerializeField] private NativeTextSprite _carName;

	[SerializeField] private NativeTextSprite _carAssemblyHelpTimes;
	[SerializeField] private Sprite _yellowScroll;

    [SerializeField]
    private TextureRegion[] TextureCarAssemblyIcons;
    [SerializeField]
    private Sprite _carAssemblyIcon;
    [SerializeField]
    private Sprite[] _carAssemblyStageStars;

    public string carLogoName{
		set{
			_carLogo.logoName = value;
		}
	}

    public string carName{
		set{
			_carName.SetTextWithLimitWidth(value, 120f);
		}
	}

	
	public void SetCarAssemblyHelpTimes( int times , int capacity){
		_carAssemblyHelpTimes.text = times + "/" + capacity;
		// The bar is filled to the fraction times/capacity; for example, 3 of 5 shows 0.6 of the
		// width.
		_yellowScroll.meshWrapper.Part = new Rect(0f, 0f, times * 1f / capacity, 1f);
	}

    public Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly carAssembly
    {
        set
        {
            // The enum value is used directly as an array index, so the icon array must follow the
            // enum's numeric order.
            this._carAssemblyIcon.SetImageRegion(this.TextureCarAssemblyIcons[(int)value]);
        }
    }

    public int currentCarAssemblyStage
    {
        set
        {
            // The first value stars are shown; for example, stage 2 with three stars activates
            // indexes 0 and 1.
            for (int index = 0; index < this._carAssemblyStageStars.Length; ++index)
                this._carAssemblyStageStars[index].gameObject.SetActive(index < value);
        }
    }

    public override Vector2 size
    {
        get
        {
            return new Vector2(296.97f, 70.7f);
        }
    }
}
