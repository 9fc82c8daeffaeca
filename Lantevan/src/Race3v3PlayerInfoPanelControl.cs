/*
 * Fills the 3v3 opponent list once per visit to the Race3v3 page and keeps one row marked as
 * selected. The view's onShow event calls Refresh, which builds rows from Race3v3Data.baseInfo
 * only while _hasInit is false. Leaving the Race3v3 page clears the rows and resets the flag, so
 * the next show rebuilds them. The selection is mirrored in baseInfo.selectedOppIndex and in
 * _selectedPlayerInfoItem.
 */
using UnityEngine;

public class Race3v3PlayerInfoPanelControl : MonoBehaviour
{
    private Race3v3PlayerInfoPanelView _view;

    public Race3v3PlayerInfoPanelView view
    {
        get
        {
            if (_view == null)
            {
                _view = GetComponent<Race3v3PlayerInfoPanelView>();
            }
            return _view;
        }
    }

    void Awake()
    {
        MenuDirector.onPageChanged += OnMenuPageChanged;
        view.onShow += OnShow;
    }


    void OnDestroy()
    {
        MenuDirector.onPageChanged -= OnMenuPageChanged;
        // The view is fetched again through its getter, and this check skips unsubscribing when no
        // view component is found.
        if (view != null)
        {
            view.onShow -= OnShow;
        }
    }

    private void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
    {
        // Only departures from the Race3v3 page matter; the destination page and the attached
        // object are ignored.
        switch (from)
        {
            case MenuDirector.PageType.Race3v3:
                Clear();
                break;
        }
    }

    private void OnShow()
    {
        Refresh();
    }

    private void Refresh()
    {
        if (!_hasInit)
        {
            _hasInit = true;
            GeneratePlayerInfos();
        }
    }

    private bool _hasInit;

    private void GeneratePlayerInfos()
    {
        Race3v3DataBaseInfoWrapper baseInfo = Race3v3Data.baseInfo;
        for (int i = 0; i < baseInfo.oppCount; i++)
        {
            // The loop variable is copied so that each click closure keeps its own index.
            int index = i;
            Race3v3DataOppInfoWrapper oppData = baseInfo.GetOpp(index);
            Race3v3PlayerInfoItemView item = view.AddItem();
            item.playerAvatar.SetAvatarID(oppData.playerInfo.avatarID, oppData.playerInfo.userID, oppData.playerInfo.avatarURL, false);
            item.playerAvatar.vipLevel = oppData.playerInfo.vipLevel;
            if (index == baseInfo.selectedOppIndex)
            {
                item.isSelected = true;
                _selectedPlayerInfoItem = item;
            }
            else 
            {
                item.isSelected = false;
            }
            item.SetClickEvent(() => 
            {
                // The shared data is written first, then the new row is selected and the previous
                // one deselected (unless it is the same row), and listeners are notified last.
                baseInfo.selectedOppIndex = index;
                item.isSelected = true;
                if (_selectedPlayerInfoItem != null && _selectedPlayerInfoItem != item)
                {
                    _selectedPlayerInfoItem.isSelected = false;
                }
                _selectedPlayerInfoItem = item;
                Race3v3Event.NotifyOnSelectOppDone();
            });
            item.playerName = oppData.playerInfo.name;
            // Power is passed as 0 here; only the score and rank come from the opponent's player
            // info.
            item.SetPlayerInfo(0, oppData.playerInfo.score, oppData.playerInfo.rank);
            item.playerID = oppData.playerInfo.userID;
        }
    }

    private void Clear()
    {
        view.Clear();
        _hasInit = false;
    }

    private Race3v3PlayerInfoItemView _selectedPlayerInfoItem;
}
