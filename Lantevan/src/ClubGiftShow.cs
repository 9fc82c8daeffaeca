/*
 * A popup showing the cash and gold just gained. Setup fills views in order, cash first, skipping
 * any amount of zero or less, and counts them in _itemCnt. OnShow centres the filled views
 * horizontally and hides the rest. Setup must therefore run before Show. Tapping the mask hides
 * the popup.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ClubGiftShow : IDialog
{
    public class Setting
    {
        public int cash;
        public int gold;
    }

    public ClubGiftShowItem[] views;
    public RGBARectangle mask;

    private int _itemCnt;

    private void Awake()
    {
        mask.touchableObject.SetDownEvent(delegate{ });
        mask.touchableObject.SetClickEvent(delegate
            {
                Hide();
            });
    }

    public void Setup(Setting setting)
    {
        _itemCnt = 0;
        // When both amounts are positive, views needs at least two entries.
        if (setting.cash > 0)
        {
            ClubGiftShowItem.Setting tempSetting = new ClubGiftShowItem.Setting();
            tempSetting.type = PurchaseType.Dollar;
            tempSetting.amount = setting.cash;
            views[_itemCnt].Setup(tempSetting);
            _itemCnt++;
        }
        if (setting.gold > 0)
        {
            ClubGiftShowItem.Setting tempSetting = new ClubGiftShowItem.Setting();
            tempSetting.type = PurchaseType.Gold;
            tempSetting.amount = setting.gold;
            views[_itemCnt].Setup(tempSetting);
            _itemCnt++;
        }
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        float interval = 300;
        // Example: with two items, startPos is 300, so x is -150 and 150. With one item, x is 0.
        float startPos = (_itemCnt - 1) * interval;
        for (int i = 0; i < views.Length; i++)
        {
            if (i < _itemCnt)
            {
                views[i].transform.localPosition = new Vector3(-startPos / 2 + interval * i, 0, -1);
                views[i].Show();
            }
            else
            {
                views[i].gameObject.SetActive(false);
            }
        }
    }

    protected override void OnHide()
    {
        gameObject.SetActive(false);
    }
}
