/*
 * Shows a bonus as an icon plus a number. Awake places the panel at a fixed local position and
 * registers a touch-down handler that returns true. Start then hides it. Callers set bonusType and
 * bonusValue to fill it in, then toggle visibility with Show and Hide.
 */
using UnityEngine;

public class DecalBonusPanelView : MonoBehaviour
{
    public enum BonusType
    {
        Gold,
        Dollar
    }

    public TextureRegion goldImage;
    public TextureRegion dollarImage;

    [SerializeField] private Sprite _bonusIcon;
    [SerializeField] private NativeTextSprite _bonusValue;

    private float _aniTimeMove = 0.5f;

    TouchableObject _touch;

    void Awake()
    {
        _touch = GetComponent<TouchableObject>();

        _touch.SetDownEvent(() =>
            {
                return true;
            }
        );

        transform.localPosition = new Vector3(320, 75, -1);
    }

    void Start()
    {
        // Start runs after Awake, so the panel is already positioned and wired but stays inactive
        // until Show is called.
        gameObject.SetActive(false);
    }

    public BonusType bonusType
    {
        set
        {
            // Any value other than Gold or Dollar leaves the current icon unchanged.
            switch (value)
            {
                case BonusType.Gold:
                    _bonusIcon.SetImageRegion(goldImage);
                    break;

                case BonusType.Dollar:
                    _bonusIcon.SetImageRegion(dollarImage);
                    break;
            }
        }
    }

    public int bonusValue
    {
        set
        {
            // Appending string.Empty turns the int into its text, so 250 displays as "250".
            _bonusValue.text = value + string.Empty;
        }
    }
    
    public void Show()
    {
        gameObject.SetActive(true);
    }
    
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
