/*
 * Pops up a chest reward with claim and open buttons. Load instantiates the Menu/WeekRewardView
 * prefab. Show activates the view, grows its wrapper from zero scale, sets the chest and pushes an
 * empty back handler under 10. Hide deactivates the view and pops 10. Both button handlers play
 * the click sound, run the caller's action if one is set, then call Hide, so one tap closes the
 * popup.
 */
using System;
using UnityEngine;

public class WeekRewardView : MonoBehaviour
{
    [SerializeField]
    private Transform _wrapper;
    [SerializeField]
    private CommonButtonWithMask _claimBt;
    [SerializeField]
    private CommonButtonWithMask _openButton;
    [SerializeField]
    private Sprite _chestImage;
    [SerializeField]
    private GameObject _light;
    [SerializeField]
    private ChestStarsView _stars;
    [SerializeField]
    private NativeTextSprite _description;

    private void Awake()
    {
        // The description is limited to a width of 600.
        _description.SetTextWithLimitWidth(StringConfig.GetString("TextBuyAllCar"),600);
    }

    public TextureRegion image
    {
        set
        {
            _chestImage.SetImageRegion(value);
        }
    }

    public int level
    {
        set
        {
            _stars.count = value;
        }
    }

    /// <summary>
    /// The star count and the image both come from BagUtil for the given chest id.
    /// </summary>
    public long chestID
    {
        set
        {
            level = BagUtil.GetChestLevel(value);
            image = BagUtil.LoadChestImage(value);
        }
    }

    public void SetClaimEvent(Action action)
    {
        _claimBt.touchableObject.SetClickEvent(() =>
        {
            AudioController.PlayButtonClick();

            if(action != null)
            {
                action();
            }

            Hide();
        });
    }

    public void SetOpenEvent(Action action)
    {
        _openButton.touchableObject.SetClickEvent(() =>
        {
            AudioController.PlayButtonClick();

            if(action != null)
            {
                action();
            }

            Hide();
        });
    }

    public void Show(long chestID)
    {
        gameObject.SetActive(true);
        // Starting the wrapper at x and y scale 0 lets the 0.8-second tween grow it to full size.
        _wrapper.localScale = new Vector3(0, 0, 1);
        transform.localPosition = new Vector3(0, 0, -250);
        iTween.ScaleTo(_wrapper.gameObject, new Vector3(1, 1, 1), 0.8f);
        // The chest is set after the tween starts, while the wrapper is still at zero scale.
        this.chestID = chestID;
        BackController.PushBackEvent(() =>
        {
        }, 10);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        BackController.Pop(10);
    }

    private void Update()
    {
        // Turns the light 30 degrees per second about z in the negative direction, tied to elapsed
        // time rather than frame count.
        _light.transform.Rotate(new Vector3(0, 0, Time.deltaTime * -30));
    }

    public static WeekRewardView Load()
    {
        GameObject prefab = UIPrefabManager.Load("Menu/WeekRewardView");
        return (Instantiate(prefab) as GameObject).GetComponent<WeekRewardView>();
    }
}
