/*
 * Plays the reveal of rewards from a chest or a pack, then lets the player open the cards and
 * claim them. Callers call Reset, set chestType, then AddItem once per card, then show the dialog.
 * OnShow pops the panel in, and when the mask fade ends a coroutine plays the chest or pack
 * animation, fades in the card bar and deals the cards into their slots. Opening any card swaps
 * the open-all button for the claim button. Claiming hides the dialog, which plays a collect
 * animation and then deactivates it. The back control stays disabled from OnShow until OnHideEnd.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ChestOpenDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private GameObject _dialog;
    [SerializeField]
    private CommonButton _openBtn;
    [SerializeField]
    private CommonButton _claimBtn;
    [SerializeField]
    private GameObject PrefabItem;
    [SerializeField]
    private GameObject _chestBar;
    /// <summary>
    /// One skeleton animation per chest type, indexed by the ChestType value.
    /// </summary>
    [SerializeField]
    private SkeletonAnimation[] _aniChests;
    [SerializeField]
    private GameObject _cardBar;
    [SerializeField]
    private ParticleSystem _openEffect;
    /// <summary>
    /// Sprites and texts collected under the card bar when it fades in; OnFadeCardBarOutUpdate
    /// writes alpha to these arrays.
    /// </summary>
    private Sprite[] _sprites;
    private NativeTextSprite[] _nativeTextSprites;

    [SerializeField]
    private GameObject _packageBar;
    [SerializeField]
    private ParticleSystem _openEffectForPack;
    [SerializeField]
    private GameObject PrefabPackageItemView;
    private PackageIconView _packageIconView;

    /// <summary>
    /// Card views in deal order. Each card's index in this list is its itemIndex, and
    /// CalculatePosition uses it to pick the card's slot.
    /// </summary>
    private List<ChestOpenItemView> _items = new List<ChestOpenItemView>();
    /// <summary>
    /// True shows the chest bar and animation, false shows the package bar; Reset sets it.
    /// </summary>
    private bool _isOpenFromChest = true;

    private void Awake()
    {
        Reset(true);

        _openBtn.touchableObject.SetClickEvent(() =>
        {
            OpenAll();
        });
    }

    private void OnDestroy()
    {
        // Turns the back control back on if the dialog is destroyed while shown, since OnShow
        // turned it off.
        BackController.isEnable = true;
    }

    public ChestType chestType
    {
        set
        {
            // Only the animation at the type's index stays active. Every animation is reset and
            // its name cleared, so none plays until RoutineAniChest sets the name again.
            int index = (int)value;
            for (int i = 0; i < _aniChests.Length; i++)
            {
                if (i == index)
                {
                    _aniChests[i].gameObject.SetActive(true);
                }
                else
                {
                    _aniChests[i].gameObject.SetActive(false);
                }
                _aniChests[i].Reset();
                _aniChests[i].AnimationName = null;
            }
        }
    }

    private void OpenAll()
    {
        foreach (ChestOpenItemView item in _items)
        {
            if (!item.isOpen)
            {
                item.Open();
            }
        }
        showClaimBtn = true;
    }

    public void Reset(bool isOpenFromChestX)
    {
        // Destroys every card from an earlier opening so the layout counts only new items.
        while (_items.Count > 0)
        {
            ChestOpenItemView item = _items[0];
            _items.RemoveAt(0);
            Destroy(item.gameObject);
        }

        showClaimBtn = false;

        isOpenFromChest = isOpenFromChestX;
    }

    private Vector3 CalculatePosition(int index)
    {
        // Slots are centred at y = 47 with cards 255 apart: one card sits at x = 0, two at ±127.5,
        // and three at -255, 0 and 255. Any other count or index falls back to Vector3.zero.
        int itemNum = _items.Count;
        if (itemNum == 1)
        {
            if (index == 0)
            {
                return new Vector3(0, 47, -5);
            }
        }
        else if (itemNum == 2)
        {
            if (index == 0)
            {
                return new Vector3(-127.5f, 47, -5);
            }
            else if (index == 1)
            {
                return new Vector3(127.5f, 47, -5);
            }
        }
        else if (itemNum == 3)
        {
            if (index == 0)
            {
                return new Vector3(-255, 47, -5);
            }
            else if (index == 1)
            {
                return new Vector3(0, 47, -5);
            }
            else if (index == 2)
            {
                return new Vector3(255, 47, -5);
            }
        }
        return Vector3.zero;
    }

    public void AddItem(ChestController.ChestCard item)
    {
        ChestOpenItemView itemView = (Instantiate(PrefabItem) as GameObject).GetComponent<ChestOpenItemView>();
        itemView.transform.parent = _cardBar.transform;
        // Starts at the centre of the deal, the same point FadeCardBarOut moves cards from.
        itemView.transform.localPosition = new Vector3(0, 47, -5); // for play effect
        int index = _items.Count;
        _items.Add(itemView);
        itemView.itemIndex = index;
        itemView.SetClickEvent(() =>
        {
            ClickItem(itemView);
        });

        itemView.isMainCard = item.isMain;
        if (item.type == Lantevan.Jallabex.Protocol.RaceBasic.ChestBeanType.Component)
        {
            itemView.contentType = ChestOpenItemView.ContentType.ContMaterial;
            itemView.materialIcon = MaterialsController.LoadImage(item.compositeID);

            MaterialDataCollection.MaterialMeta meta = MaterialsController.FindMaterialMeta(item.compositeID);
            itemView.SetAttributeChange(meta.topspeed, meta.weight, meta.gearbox, meta.grip, meta.torgue, meta.nitrous);
            itemView.matOrPackLevel = meta.level;
            itemView.matOrPackName = MaterialsController.GetMaterialName(meta);
        }
        else if (item.type == Lantevan.Jallabex.Protocol.RaceBasic.ChestBeanType.Gold || (int)item.type == 0)
        {
            itemView.contentType = ChestOpenItemView.ContentType.ContCurrency;
            // The award type is cast from 1 for Gold and from 0 otherwise, the other case here
            // being an item type of 0.
            itemView.SetCurrencyAward((Lantevan.JallaBex.Protocol.Common.AwardType)(item.type == Lantevan.Jallabex.Protocol.RaceBasic.ChestBeanType.Gold ? 1 :0), item.count);
        }
        else if (item.type == Lantevan.Jallabex.Protocol.RaceBasic.ChestBeanType.PartPack)
        {
            itemView.contentType = ChestOpenItemView.ContentType.ContPackage;
            itemView.packageView.packageType = BagUtil.GetPartPackType(item.compositeID);
            itemView.matOrPackLevel = BagUtil.GetPartPackLevel(item.compositeID);
            itemView.matOrPackName = BagUtil.GetPartPackName(item.compositeID);
        }
        else if (item.type == Lantevan.Jallabex.Protocol.RaceBasic.ChestBeanType.RandomPack)
        {
            itemView.contentType = ChestOpenItemView.ContentType.ContPackage;
            itemView.packageView.packageType = BagUtil.GetRandomPackType(item.compositeID);
            itemView.matOrPackLevel = BagUtil.GetRandomPackLevel(item.compositeID);
            itemView.matOrPackName = BagUtil.GetRandomPackName(item.compositeID);
        }
        // Called after the content fields are set.
        itemView.Reset();
    }

    private void ClickItem(ChestOpenItemView item)
    {
        // Clicking a card that is already open does nothing.
        if (item.isOpen)
        {
            return;
        }

        item.Open();
        showClaimBtn = true;
    }

    public void SetClaimEvent(System.Action action)
    {
        _claimBtn.touchableObject.SetClickEvent(() =>
        {
            // Hide and the caller's action run only when an action was set; the claim sound plays
            // either way.
            if (action != null)
            {
                Hide();
                action();
            }
            AudioController.Play("taskAward");
        });
    }

    private bool showClaimBtn
    {
        // The claim and open-all buttons are never shown together.
        set
        {
            _claimBtn.gameObject.SetActive(value);
            _openBtn.gameObject.SetActive(!value);
        }
    }

    protected override void OnShow()
    {
        if (isOpenFromChest)
        {
            AudioController.Play("chestOpen");
        }

        gameObject.SetActive(true);
        // The chest bar and package bar are mutually exclusive. The card bar stays hidden until
        // FadeCardBarOut reveals it.
        _chestBar.SetActive(isOpenFromChest);
        _packageBar.SetActive(!isOpenFromChest);

        _mask.gameObject.SetActive(true);
        _cardBar.SetActive(false);

        _openEffect.Stop();
        _openEffect.gameObject.SetActive(false);

        _openEffectForPack.Stop();
        _openEffectForPack.gameObject.SetActive(false);

        // Clears tweens and coroutines from an earlier show, so showing again restarts the whole
        // sequence.
        iTween.Stop(_dialog);
        iTween.Stop(gameObject);
        iTween.Stop(_cardBar);
        StopAllCoroutines();

        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);

        iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // When this mask fade completes, iTween calls OnShowComplete by name, which starts the
        // reveal coroutine.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.8f, "time", 0.2f, "onupdate", "OnMaskUpdate", "oncomplete", "OnShowComplete"));

        BackController.isEnable = false;
    }

    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    private void OnShowComplete()
    {
        StartCoroutine(RoutineAniChest());
    }

    /// <summary>
    /// On the chest path, the chest animation starts at 0.1 s and the effect plays 0.9 s later. On
    /// the pack path, the effect plays after 0.05 s. After a further 0.625 s the cards are dealt.
    /// The chest or pack bar is then hidden once the last card's delay has passed; with three cards
    /// that is (3 - 1) * 0.3 = 0.6 s.
    /// </summary>
    private System.Collections.IEnumerator RoutineAniChest()
    {
        if (isOpenFromChest)
        {
            yield return new WaitForSeconds(0.1f);
            for (int i = 0; i < _aniChests.Length; i++)
            {
                _aniChests[i].AnimationName = "animation";
            }
            yield return new WaitForSeconds(0.9f);
            _openEffect.gameObject.SetActive(true);
            _openEffect.Play();
        }
        else
        {
            yield return new WaitForSeconds(0.05f);
            _openEffectForPack.gameObject.SetActive(true);
            _openEffectForPack.Play();
        }
        yield return new WaitForSeconds(0.625f);
        FadeCardBarOut();
        yield return new WaitForSeconds((_items.Count - 1) * 0.3f);
        if (isOpenFromChest)
        {
            _chestBar.SetActive(false);
        }
        else
        {
            _packageBar.SetActive(false);
        }
    }

    private void FadeCardBarOut()
    {
        _cardBar.SetActive(true);

        _sprites = null;
        _nativeTextSprites = null;
        // Found after activating the bar, so every card added so far is included in the fade.
        _sprites = _cardBar.GetComponentsInChildren<Sprite>();
        _nativeTextSprites = _cardBar.GetComponentsInChildren<NativeTextSprite>();
        foreach (Sprite sprite in _sprites)
        {
            sprite.meshWrapper.alpha = 0;
        }
        foreach (NativeTextSprite nativeText in _nativeTextSprites)
        {
            nativeText.textMesh.alpha = 0;
        }

        // The tween runs on the card bar, but onupdatetarget sends each alpha to this dialog's
        // OnFadeCardBarOutUpdate.
        iTween.ValueTo(_cardBar, iTween.Hash("from", 0, "to", 1, "time", 0.3f, "onupdate", "OnFadeCardBarOutUpdate", "onupdatetarget", gameObject));

        for (int i = 0; i < _items.Count; i++)
        {
            ChestOpenItemView item = _items[i];
            // Each card moves from the centre to its slot, staggered by 0.3 s per index: 0, 0.3
            // and 0.6 s for three cards.
            item.Show(new Vector3(0, 47, -5), CalculatePosition(i), i * 0.3f);
        }
    }

    private void OnFadeCardBarOutUpdate(float alpha)
    {
        foreach (Sprite sprite in _sprites)
        {
            sprite.meshWrapper.alpha = alpha;
        }
        foreach (NativeTextSprite nativeText in _nativeTextSprites)
        {
            nativeText.textMesh.alpha = alpha;
        }
    }

    /// <summary>
    /// Plays the top bar's card-get animation and each card's, then finishes hiding after one
    /// second.
    /// </summary>
    private System.Collections.IEnumerator ShowGetAnimation()
    {
        TopBarController.topBarNew.ShowCardGetAnimation();
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].ShowGetAnimation();
        }
        yield return new WaitForSeconds(1.0f);
        OnHideEnd();
    }

    private void OnHideEnd()
    {
        iTween.Stop(_dialog);
        iTween.Stop(gameObject);
        iTween.Stop(_cardBar);
        StopAllCoroutines();
        gameObject.SetActive(false);
        // Restores the scale so the next show starts from a normal root size.
        gameObject.transform.localScale = Vector3.one;
        BackController.isEnable = true;

        LoginRewardDialog.isDone = true;
    }

    protected override void OnHide()
    {
        _mask.gameObject.SetActive(false);
        _claimBtn.gameObject.SetActive(false);
        // Coroutines run only on active objects, so the collect animation and OnHideEnd run only
        // when the dialog is still active.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(ShowGetAnimation());
        }
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }

    public PackageIconView packageView
    {
        // Created on first access under the package bar at 1.75 scale and reused afterwards.
        get
        {
            if (_packageIconView == null)
            {
                _packageIconView = (Instantiate(PrefabPackageItemView) as GameObject).GetComponent<PackageIconView>();
                _packageIconView.transform.parent = _packageBar.transform;
                _packageIconView.transform.localScale = new Vector3(1.75f, 1.75f, 1);
                _packageIconView.transform.localPosition = new Vector3(0, 0, -1);
            }
            return _packageIconView;
        }
    }

    private bool isOpenFromChest
    {
        get { return _isOpenFromChest; }
        set { _isOpenFromChest = value; }
    }
}
