/*
 * Runs the activity page. When navigation reaches the Activity page, it requests task data and
 * then builds the panel, loading the prefab once. It fills the panel with an approach-race card
 * plus one row per task and shows it, and closing the panel navigates back. Task updates from
 * ActivityEvent either remove a row (null new detail) or rewrite the existing one. SetItem maps a
 * server task detail onto a row's state, progress, reward and button handlers. Receiving a reward
 * starts CompleteActTask, and its callback credits the profile or bag and plays the animation.
 */
using System;
using UnityEngine;

using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.JallaBex.Protocol.Common;

public class ActivityPanelControl : MonoBehaviour
{
    /// <summary>
    /// Stays null until LoadView runs inside the first Setup callback; the view getter never loads
    /// it.
    /// </summary>
    private ActivityPanelView _view;

    void Awake()
    {
        // These are static members of other types, so OnDestroy must remove the same handlers or
        // they keep firing on this component.
        MenuDirector.onPageChanged += OnMenuPageChanged;
        ActivityEvent.onActTaskUpdate += OnActTaskUpdate;
    }

    void OnDestroy()
    {
        MenuDirector.onPageChanged -= OnMenuPageChanged;
        ActivityEvent.onActTaskUpdate -= OnActTaskUpdate;
    }

    void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
    {
        switch (from)
        {
            case MenuDirector.PageType.Empty:
            case MenuDirector.PageType.Activity:
                // The panel does not exist yet if the page changes before the first Setup.
                if (view != null)
                {
                    view.Hide();
                }
                break;
        }

        switch (to)
        {
            case MenuDirector.PageType.Activity:
                Setup();
                break;
        }
    }

    void OnActTaskUpdate(ActTaskDetail oldActTask, ActTaskDetail newActTask)
    {
        // A null new detail means the task was removed, so the category comes from the old detail.
        // Both branches expect the panel to be built and the row to exist, because the dictionary
        // indexer throws for a missing category.
        if (newActTask == null)
        {
            var category = (ActTaskCategory)oldActTask.TaskCategoryId;
            view.RemoveActivityItem(category);
        }
        else
        {
            var category = (ActTaskCategory)newActTask.TaskCategoryId;
            var item = view.GetActivityItem(category);
            SetItem(item, newActTask);
        }
    }

    void Setup()
    {
        // The whole build waits for the data request, and LoadView must come first because view is
        // null until then. Clear drops the rows of an earlier opening, and the approach card is
        // added before the task rows.
        ActivityUtil.ReqActTaskData(() =>
        {
            LoadView();
            view.Clear();
            InitialApproachItem(ActivityData.approachDetail);
            for (var index = 0; index < ActivityData.taskCount; index++)
            {
                CreateItem(ActivityData.GetItem(index).raw);
            }
            view.Show();
            // Assigned rather than added to, so repeated openings do not stack Back calls.
            view.eventAfterClose = () =>
            {
                MenuDirector.Back();
            };
            AudioController.Play("slideIn");
        });
    }

    /// <summary>
    /// A null detail only logs, so the panel opens without the card. NpcList must hold at least two
    /// entries; a null entry leaves that side without data or a click handler.
    /// </summary>
    void InitialApproachItem(ApproachDetail detail)
    {
        if (detail == null)
        {
            Debug.LogError("approach detail is null!");
            return;
        }

        var approachView = view.AddApproachView();
        approachView.title = detail.Title;
        approachView.oilCost = detail.Oil;

        var leftNpc = detail.NpcList[0];
        if (leftNpc != null)
        {
            approachView.leftItem.leftCount = leftNpc.RemainCnt;
            approachView.leftItem.avatarId = leftNpc.NPCAvatarID;
            approachView.leftItem.score = leftNpc.Replay.Score;
            approachView.leftItem.SetClickEvent(() =>
            {
                AudioController.PlayClick0();
                approachView.SelectNpc(true);
                // The choice is kept in ActivityData, so the next opening and GoApproachRace use
                // it.
                ActivityData.selectNpc = leftNpc;
                ActivityData.selectedIndex = 0;
            });
        }

        var rightNpc = detail.NpcList[1];
        if (rightNpc != null)
        {
            approachView.rightItem.leftCount = rightNpc.RemainCnt;
            approachView.rightItem.avatarId = rightNpc.NPCAvatarID;
            approachView.rightItem.score = rightNpc.Replay.Score;
            approachView.rightItem.SetClickEvent(() =>
            {
                AudioController.PlayClick0();
                approachView.SelectNpc(false);
                ActivityData.selectNpc = rightNpc;
                ActivityData.selectedIndex = 1;
            });
        }

        approachView.SetGoEvent(() =>
        {
            GoApproachRace();
        });
        approachView.SetHelpEvent(() =>
        {
            HelpCenter.LoadRaceApproach();
        });

        // Restores the earlier choice; any index other than 0 selects the right NPC.
        if (ActivityData.selectedIndex == 0)
        {
            approachView.SelectNpc(true);
            ActivityData.selectNpc = leftNpc;
        }
        else
        {
            approachView.SelectNpc(false);
            ActivityData.selectNpc = rightNpc;
        }
    }

    void GoApproachRace()
    {
        AudioController.PlayClick0();
        // Fuel and the equipped car are checked first (the fuel check is true when the player is
        // short). Each check pops its own dialog and stops the race start on failure.
        if (UserProfile.CheckIsFuelShortOrPopDialog(ActivityData.approachDetail.Oil))
        {
            return;
        }

        if (!GarageProfile.CheckHasEqupedCarOrPopDialog(UserProfile.currentTier))
        {
            return;
        }

        var tier = CareerData.GetCareerInTier(UserProfile.currentTier);

        // Uses the NPC stored by a click or by the restore in InitialApproachItem.
        ActivityUtil.GoApproachRace(ActivityData.selectNpc);
    }

    void CreateItem(ActTaskDetail detail)
    {
        var activityTask = (ActTaskCategory)detail.TaskCategoryId;
        // AddActivityItem uses Dictionary.Add, so a second task with the same category throws.
        var item = view.AddActivityItem(activityTask);

        SetItem(item, detail);
    }

    void SetItem(ActivityItemView item, ActTaskDetail detail)
    {
        var type = (ActTaskCategory)detail.TaskCategoryId;
        // Set before activityState so the UnFinish case reads the right value; login rows never
        // show the go button.
        item.isGoVisible = type != ActTaskCategory.Logon;
        // Precedence order: AwardEnd (received), then Completed, then any unfinished login task as
        // Disabled, then UnFinish.
        if (detail.AwardEnd)
        {
            item.activityState = ActivityItemView.ActivityState.Received;
        }
        else if (detail.Completed)
        {
            item.activityState = ActivityItemView.ActivityState.Completed;
        }
        else if (type == ActTaskCategory.Logon)
        {
            item.activityState  = ActivityItemView.ActivityState.Disabled;
        }
        else
        {
            item.activityState = ActivityItemView.ActivityState.UnFinish;
        }
        item.activityType = type;
        item.showSubReward = false;
        item.title = detail.TaskInfo.Title;
        item.description = detail.TaskInfo.Txt;
        // Only the first target is shown, so TargetList must hold at least one entry. Its values
        // are cast to int.
        item.SetProgress((int)detail.TargetList[0].Actual, (int)detail.TargetList[0].Target);

        var award = detail.TaskInfo.TaskAward;
        switch (type)
        {
            case ActTaskCategory.Logon:
                // Shows the first nonzero currency in the order IllegalCoin, Gold, Dollor. For
                // example, IllegalCoin 0 and Gold 50 shows "+50" gold, and all zeros shows Dollor
                // 0.
                if (award.IllegalCoin > 0)
                {
                    item.SetReward(AwardType.IllegalCoin, award.IllegalCoin);
                }
                else if (award.Gold > 0)
                {
                    item.SetReward(AwardType.Gold, award.Gold);
                }
                else if (award.Dollor > 0)
                {
                    item.SetReward(AwardType.Dollor, award.Dollor);
                }
                else
                {
                    item.SetReward(AwardType.Dollor, 0);
                }
                break;
            case ActTaskCategory.ChargeAll:
                // Shows only the first chest, with its type and level taken from the composite id.
                // With no chest it shows 0 Copper chests at level 2.
                if (award.Chest != null && award.Chest.Count > 0)
                {
                    var chest = award.Chest[0];
                    var chestType = BagUtil.GetChestType(chest.CompositeId);
                    var chestLevel = BagUtil.GetChestLevel(chest.CompositeId);
                    var amount = chest.Count;
                    item.SetChestBoxReward(amount, chestLevel, chestType);
                }
                else
                {
                    item.SetChestBoxReward(0, 2, ChestType.Copper);
                }
                break;
            default:
                // A non-null PartPackList wins over RandPackList, and whichever list is used must
                // hold at least one entry. With neither, it shows 0 Body packs at level 2.
                if (award.PartPackList != null)
                {
                    var package = award.PartPackList[0];
                    var packType = BagUtil.GetPartPackType(package.CompositeId);
                    var packLevel = BagUtil.GetPartPackLevel(package.CompositeId);
                    var amount = package.Count;
                    item.SetPackageReward(amount, packLevel, packType);
                }
                else if (award.RandPackList != null)
                {
                    var package = award.RandPackList[0];
                    var packType = BagUtil.GetRandomPackType(package.CompositeId);
                    var packLevel = BagUtil.GetRandomPackLevel(package.CompositeId);
                    var amount = package.Count;
                    item.SetPackageReward(amount, packLevel, packType);
                }
                else
                {
                    item.SetPackageReward(0, 2, BlackShopPackageType.Body);
                }
                break;
        }

        // The row is set to Disabled and the sound plays right after CompleteActTask is called.
        // Crediting and the animation happen only in its callback.
        item.SetReceiveEvent( () =>
        {
            ActivityUtil.CompleteActTask(detail, () =>
            {
                switch (type)
                {
                    case ActTaskCategory.Logon:
                        // All three login currencies are credited, even though the row shows only
                        // one of them.
                        UserProfile.blackCoin += award.IllegalCoin;
                        UserProfile.gold += award.Gold;
                        UserProfile.dollor += award.Dollor;
                        break;
                    case ActTaskCategory.ChargeAll:
                        if (award.Chest != null && award.Chest.Count > 0)
                        {
                            var chest = award.Chest[0];
                            BagController.ChangeChestItemCount(chest.CompositeId, chest.Count);
                        }
                        break;
                    default:
                        if (award.PartPackList != null)
                        {
                            var package = award.PartPackList[0];
                            BagController.ChangePartPackItemCount(package.CompositeId, package.Count);
                        }
                        else if (award.RandPackList != null)
                        {
                            var package = award.RandPackList[0];
                            BagController.ChangeRandomPackItemCount(package.CompositeId, package.Count);    
                        }
                        break;
                }
                item.ShowGetAnimation();
            });
            // Turns buttonEnabled off on the receive button; a login row shows the tip instead.
            item.activityState = ActivityItemView.ActivityState.Disabled;
            AudioController.Play("taskAward");
        });

        item.SetGoEvent(() =>
        {
            // Every row's go button opens the Shop, but it is visible only on non-login rows in
            // the UnFinish state.
            MenuDirector.ToPage(MenuDirector.PageType.Shop);
        });
    }

    private ActivityPanelView view
    {
        get
        {
            return _view;
        }
    }

    private ActivityPanelView LoadView()
    {
        if (_view == null)
        {
            var prefab = UIPrefabManager.Load("Activity/ActivityPanel");
            var obj = Instantiate(prefab) as GameObject;
            _view = obj.GetComponent<ActivityPanelView>();
        }
        return _view;
    }

    /// <summary>
    /// Creates the host object; adding the component runs Awake, which subscribes to the page and
    /// task events.
    /// </summary>
    public static ActivityPanelControl Load()
    {
        var gameObj = new GameObject("Activity");
        return gameObj.AddComponent<ActivityPanelControl>();
    }
}
