/*
 * One reward badge with an icon and a "+amount" label. Show resets the scale to zero and grows it
 * to 1 over 0.5 s. iTween's oncomplete then calls Rotate, which animates the x scale to -1 so the
 * badge flips. The hidden content is revealed once the x scale crosses below zero, halfway through
 * the flip. Rotate and OnRotateUpdate are called by name through iTween callbacks, so renaming
 * them breaks the chain.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class ClubGiftShowItem : MonoBehaviour
{
    public class Setting
    {
        public PurchaseType type;
        public int amount;
    }

    public TextureRegion imageCash;
    public TextureRegion imageGold;

    public GameObject content;

    public Sprite icon;
    public NativeTextSprite amount;

    private void Awake()
    {
        content.SetActive(false);
    }

    public void Setup(Setting setting)
    {
        if (setting.type == PurchaseType.Dollar)
        {
            icon.SetImageRegion(imageCash);
            amount.textMesh.Color = new Color(191.0f / 255.0f, 212.0f / 255.0f, 222.0f / 255.0f);
        }
        else
        {
            icon.SetImageRegion(imageGold);
            amount.textMesh.Color = new Color(255.0f / 255.0f, 209.0f / 255.0f, 0.0f / 255.0f);
        }
        amount.text = "+" + setting.amount.ToString();
    }

    public void Show()
    {
        // Content is hidden again so each Show replays the reveal.
        content.SetActive(false);
        transform.localScale = new Vector3(0, 0, 0);
        Scale();
    }

    private void Scale()
    {
        iTween.ScaleTo(gameObject,
                       iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f,
                                   "oncomplete", "Rotate"));
    }

    public void Rotate()
    {
        iTween.ScaleTo(gameObject,
                       iTween.Hash("scale", new Vector3(-1, 1, 1), "time", 1.0f,
                                   "onupdate", "OnRotateUpdate", "easetype", iTween.EaseType.easeOutBounce));
    }

    private void OnRotateUpdate()
    {
        // The x scale turns negative midway through the flip toward -1.
        if (transform.localScale.x < 0)
        {
            //rotate half
            content.SetActive(true);
        }
    }
}
