/*
 * Static entry points for club gifts. LoadGiftBox asks the server for the club's gift list, but
 * only when the user belongs to a club, and fills a ClubGiftDialog with it. CollectGift claims or
 * discards one gift, identified by its start time. On a claim it plays a sound and opens
 * ClubGiftShow with the amounts gained. Those gains are the server's new totals minus the cached
 * UserProfile values, so the profile must be overwritten only after LoadGiftShow has run.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.GuildHelp;

public class ClubGiftController
{
    public static void LoadGiftShow(int cash, int gold)
    {
        ClubGiftShow giftShow = DialogManager.LoadDialog<ClubGiftShow>();
        giftShow.Setup(new ClubGiftShow.Setting()
        {
            gold = gold,
            cash = cash
        });
        giftShow.Show();
    }

    public static void LoadGiftBox()
    {
        // Without a club there is nothing to request, so no dialog opens.
        if (!ClubData.myClub.hasClub)
        {
            return;
        }
        DialogManager.ShowNetworking();
        DRNetwork.RequestClubGift(ClubData.myClub.ID, delegate(RspListGuildIapGifts rsp)
        {
            DialogManager.HideNetworking();
            ClubGiftDialog dialog = DialogManager.LoadDialog<ClubGiftDialog>();
            // The list bar is shown only when at least one gift came back.
            dialog.showListBar = rsp.GiftList.Count > 0;
            for (int i = 0; i < rsp.GiftList.Count; i++)
            {
                StoreGuildIapGiftBean bean = rsp.GiftList[i];
                dialog.AddClubGiftItem(bean);
            }
            dialog.SetCloseEvent(delegate()
                {
                    DialogManager.UnloadDialog<ClubGiftDialog>();
                });
            dialog.Show();
        });
    }

    public static void CollectGift(StoreGuildIapGiftBean bean, bool isDeleted)
    {
        DialogManager.ShowNetworking();
        DRNetwork.RequestGetClubGift(isDeleted, ClubData.myClub.ID, bean.StartTime, delegate(RspGetGuildIapGift rsp)
            {
                DialogManager.HideNetworking();
                if (!isDeleted)
                {
                    AudioController.Play("clubGift");
                    // Example: the server reports 150 dollars and the cache holds 100, so "+50" is
                    // shown.
                    ClubGiftController.LoadGiftShow(rsp.CurrentDollar - UserProfile.dollor, rsp.CurrentGold - UserProfile.gold);
                }
                // The count drops for deleted gifts as well as claimed ones.
                ClubController.giftCnt--;
                UserProfile.dollor = rsp.CurrentDollar;
                UserProfile.gold = rsp.CurrentGold;
            });
    }
}
