/*
 * A button that opens the recommended in-app gift dialog and slides in or out near the top right
 * of the screen. Awake sets up the click and starts the button hidden. Both show methods do
 * nothing until the tutorial is over, and they keep the button hidden while
 * PackagePopController.recommandIAPGift is null. HideToRightTop slides it out toward x 520 and
 * deactivates it in OnHideComplete.
 */
using UnityEngine;

public class PackageSaleEntry : MonoBehaviour
{
    [SerializeField]
    private TouchableObject _touch;

    void Awake()
    {
        _touch.SetDownEvent(() => true);
        _touch.SetUpEvent(() => { });
        SetOpenEvent(() => {
            // The gift is read when the button is clicked, not when the handler is set up, so the
            // dialog gets the current recommendation.
            PackagePopController.ShowIapGiftsDialog(PackagePopController.recommandIAPGift);
        });

        gameObject.SetActive(false);
    }

    void SetOpenEvent(System.Action onOpen)
    {
        _touch.SetClickEvent(() => {
            // The sound plays before the open action.
            AudioController.Play("close");

            if (onOpen != null)
                onOpen();
        });
    }

    public void ShowWithoutAni()
    {
        if (!TutorialData.IsTutorialOver)
        {
            return;
        }

        if (PackagePopController.recommandIAPGift == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
    }

    public void ShowToRightTop()
    {
        if (!TutorialData.IsTutorialOver)
        {
            return;
        }

        if (PackagePopController.recommandIAPGift == null)
        {
            gameObject.SetActive(false);
            return;
        }
        
        gameObject.SetActive(true);
        // The target is x 384.5 and y 240, mapped through Camera2D.FitPosition and then moved 88.6
        // units down.
        var pos = Camera2D.instance.FitPosition (new Vector3 (396 - 11.5f, 240, -5));
        pos.y = pos.y - 88.6f;
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", pos,
            "time", 0.5f,
            "islocal", true));
    }

    public void HideToRightTop()
    {
        // An inactive button stays inactive and gets no animation.
        if (gameObject.activeInHierarchy)
        {
            var pos = Camera2D.instance.FitPosition (new Vector3 (520f, 240, -5));
            pos.y = pos.y - 88.6f;
            iTween.MoveTo(gameObject, iTween.Hash(
                "position", pos,
                "time", 0.5f,
                "islocal", true,
                "oncomplete", "OnHideComplete"));
        }
    }

    void OnHideComplete()
    {
        gameObject.SetActive(false);
    }


    public static PackageSaleEntry Load()
    {
        var go = Instantiate(UIPrefabManager.Load("Commons/PackageSaleEntry", false, false)) as GameObject;

        var result = go.GetComponent<PackageSaleEntry>();
        return result;
    }
}
