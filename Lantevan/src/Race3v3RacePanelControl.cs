/*
 * Drives the 3v3 pre-race panel: it fills the local player's and the selected opponent's info
 * panels from Race3v3Data and wires the tools and race buttons. Awake registers SetOppInfo on the
 * opponent-selection event, so picking another opponent in the list refreshes the opponent side.
 * Awake also sets the tools button, race button and oil cost once. Every enable refreshes both
 * sides from the current data.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceVs3;

public class Race3v3RacePanelControl : MonoBehaviour
{
    private Race3v3RacePanelView _view;

    public Race3v3RacePanelView view
    {
        get
        {
            if (_view == null)
            {
                _view = GetComponent<Race3v3RacePanelView>();
            }
            return _view;
        }
    }

    void Awake()
    {
        // Subscribing in Awake rather than OnEnable means opponent changes reach this panel even
        // while it is disabled; the handler is removed in OnDestroy.
        Race3v3Event.onSelectOppDone += SetOppInfo;

        view.SetItemEvent(() =>
        {
            Race3v3Director.ToPage(Race3v3Director.PageType.MyToolsInfo, true);
        });
        view.SetRaceEvent(()=>
        {
            // The race starts against the selected opponent's userID, and the completion callback
            // opens the Result page.
            Race3v3Util.StartRace(Race3v3Data.baseInfo.selectedOpp.playerInfo.userID, () =>
            {
                Race3v3Director.ToPage(Race3v3Director.PageType.Result, true);
            });
        });
        // The oil cost is read only here, when the panel wakes.
        view.oilCost = Race3v3Data.oilCost;
    }

    void OnDestroy()
    {
        Race3v3Event.onSelectOppDone -= SetOppInfo;
    }

    void OnEnable()
    {
        SetMyInfo();
        SetOppInfo();
    }

    private void SetMyInfo()
    {
        Race3v3DataMyInfoWrapper myInfo = Race3v3Data.baseInfo.myInfo;
        view.myInfoPanel.playerName = myInfo.playerInfo.name;
        view.myInfoPanel.currentScore = myInfo.playerInfo.score;
        view.myInfoPanel.rankNum = myInfo.playerInfo.rank;
        // Walks the six tool slots 0 to 5, casting each index to Race3v3ToolsType. The switch maps
        // each UI type to the protocol's Vs3ToolType, with DoubleScore paired to DoublePoint; a
        // type the switch does not cover stays unowned.
        for (int i = 0; i < 6; i++)
        {
            Race3v3ToolsType type = (Race3v3ToolsType)i;
            bool isOwned = false;
            switch (type)
            {
                case Race3v3ToolsType.DoubleScore:
                    isOwned = myInfo.IsToolInUse(Vs3ToolType.DoublePoint);
                    break;
                case Race3v3ToolsType.ECU:
                    isOwned = myInfo.IsToolInUse(Vs3ToolType.ECU);
                    break;
                case Race3v3ToolsType.Fuel:
                    isOwned = myInfo.IsToolInUse(Vs3ToolType.Fuel);
                    break;
                case Race3v3ToolsType.NitroCapacity:
                    isOwned = myInfo.IsToolInUse(Vs3ToolType.NitroCapacity);
                    break;
                case Race3v3ToolsType.NitroCount:
                    isOwned = myInfo.IsToolInUse(Vs3ToolType.NitroCount);
                    break;
                case Race3v3ToolsType.Wheel:
                    isOwned = myInfo.IsToolInUse(Vs3ToolType.Wheel);
                    break;
            }
            // Either of these two calls creates the panel's tool items on first use.
            view.myInfoPanel.SetToolsAvailable(type, isOwned);
            // The handler captures the per-iteration type, so each slot opens the purchase dialog
            // for its own tool.
            view.myInfoPanel.SetToolsClickEvent(type, () =>
            {
                AudioController.PlayButtonClick();
                Race3v3BuyToolDialog.ShowDialog(type, () => 
                {
                    // After a purchase, the slot is marked owned directly, without re-reading the
                    // data.
                    view.myInfoPanel.SetToolsAvailable(type, true);
                });
            });
        }
    }

    private void SetOppInfo()
    {
        Race3v3DataOppInfoWrapper oppInfo = Race3v3Data.baseInfo.selectedOpp;
        view.oppInfoPanel.playerName = oppInfo.playerInfo.name;
        view.oppInfoPanel.currentScore = oppInfo.playerInfo.score;
        view.oppInfoPanel.rankNum = oppInfo.playerInfo.rank;

        for (int i = 0; i < 6; i++)
        {
            Race3v3ToolsType type = (Race3v3ToolsType)i;
            bool isOwned = false;
            switch (type)
            {
                case Race3v3ToolsType.DoubleScore:
                    isOwned = oppInfo.IsToolInUse(Vs3ToolType.DoublePoint);
                    break;
                case Race3v3ToolsType.ECU:
                    isOwned = oppInfo.IsToolInUse(Vs3ToolType.ECU);
                    break;
                case Race3v3ToolsType.Fuel:
                    isOwned = oppInfo.IsToolInUse(Vs3ToolType.Fuel);
                    break;
                case Race3v3ToolsType.NitroCapacity:
                    isOwned = oppInfo.IsToolInUse(Vs3ToolType.NitroCapacity);
                    break;
                case Race3v3ToolsType.NitroCount:
                    isOwned = oppInfo.IsToolInUse(Vs3ToolType.NitroCount);
                    break;
                case Race3v3ToolsType.Wheel:
                    isOwned = oppInfo.IsToolInUse(Vs3ToolType.Wheel);
                    break;
            }
            // The opponent side uses the same mapping but gets no click handlers, so its icons
            // only show ownership.
            view.oppInfoPanel.SetToolsAvailable(type, isOwned);
        }
    }
}
