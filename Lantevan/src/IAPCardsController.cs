/*
 * Caches the purchasable cards returned by the server, treating the first one as the month card,
 * and records the card the player owns. Setup and GetMonthCardReward each send a request and, in
 * its callback, call the caller's onDone and then eventOnRefreshCard. Lookups and
 * totalMonthCardAward read only this cached state, so they reflect the last refresh that returned
 * cards.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class IAPCardsController
{
    /// <summary>
    /// Replaced as a whole when a refresh returns cards; it starts empty, so lookups before Setup
    /// find nothing.
    /// </summary>
    public static List<IAPCard> _availableCards = new List<IAPCard>();

    //以下取自_availableCards
    public static IAPCard monthCard = null;

    /// <summary>
    /// Null means no card is owned, which is exactly what hasBuyMonthCard reports.
    /// </summary>
    public static OwnCardBean ownCard = null;

    /// <summary>
    /// Invoked after every refresh or daily reward response, after the caller's own callback has
    /// run.
    /// </summary>
    public static Action eventOnRefreshCard;

    /// <summary>
    /// Matches productID against each card's OrderId and returns the first match, or null.
    /// </summary>
    public static IAPCard FindIAPItemByID(string productID)
    {
        if (null == _availableCards)
            return null;
        for (int i = 0; i < _availableCards.Count; i++)
        {
            if (_availableCards[i].OrderId == productID)
            {
                return _availableCards[i];
            }
        }
        return null;
    }

    public static bool Contains(string productID)
    {
        if (null == _availableCards)
            return false;
        for (int i = 0; i < _availableCards.Count; i++)
        {
            if (_availableCards[i].OrderId == productID)
            {
                return true;
            }
        }
        return false;
    }

    public static int totalMonthCardAward
    {
        get
        {
            if (monthCard == null)
            {
                return 0;
            }
            else
            {
                // Daily amount times days plus the upfront amount: GotPerDay 100, TotalDays 30 and
                // OriginalGet 300 give 3300.
                return monthCard.GotPerDay*monthCard.TotalDays + monthCard.OriginalGet;
            }
        }
    }

    public static bool hasBuyMonthCard
    {
        get { return ownCard != null; }
    }

    public static void Setup(Action onDone)
    {
        DRNetwork.ReqRefreshCard((obj) =>
                                 {
                                     // A missing or empty card list leaves the previous cards,
                                     // month card and owned card unchanged.
                                     if (null != obj.Cards && obj.Cards.Count > 0)
                                     {
                                         _availableCards = obj.Cards;
                                         // The first card in the reply is taken as the month card.
                                         monthCard = obj.Cards[0];
                                         ownCard = obj.OwnCard;
                                     }
                                     else
                                     {
                                         UnityEngine.Debug.LogError("No Cards!");
                                     }
                                     // onDone runs whether or not any cards came back.
                                     if (null != onDone)
                                     {
                                         onDone();
                                     }
                                     if (null != eventOnRefreshCard)
                                     {
                                         eventOnRefreshCard();
                                     }
                                 });
    }

    public static void GetMonthCardReward(Action<IAPCardUseTodayRsp> onDone)
    {
        // The response is passed on unchanged; ownCard and the card list are not updated here.
        DRNetwork.ReqGetCardRewardToday((obj) =>
                                        {
                                            if (null != onDone)
                                            {
                                                onDone(obj);
                                            }
                                            if (null != eventOnRefreshCard)
                                            {
                                                eventOnRefreshCard();
                                            }
                                        });
    }
}
