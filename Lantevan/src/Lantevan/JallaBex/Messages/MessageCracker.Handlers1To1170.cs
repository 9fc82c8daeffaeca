/*
 * Supplies a do-nothing handler for each protocol message type. A subclass overrides only the
 * overloads for the messages it cares about, and every other message falls through to an empty
 * body and is silently dropped. Each handler takes the message plus a second `object` argument,
 * which is ignored here and is left for overrides to interpret. Because the class is `partial`,
 * these overloads are combined with any other parts of `MessageCracker` into one type at compile
 * time.
 */
using com.ft.core;
using Lantevan.JallaBex.Protocol.Client;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.Cloudfile;
using Lantevan.Jallabex.Protocol.Config;
using Lantevan.Jallabex.Protocol.GuildHelp;
using Lantevan.Jallabex.Protocol.Manage;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.jallabex.protocol.Logon;
namespace Lantevan.JallaBex.Messages
{
    /// <summary>
    /// 协议回调
    /// </summary>
    public partial class MessageCracker : IGameMessageCracker 
    {
        /// <summary>
        /// Every handler is named `onMessage` and differs only by the type of its first parameter.
        /// The compiler therefore picks the overload from the static type of the argument at the
        /// call site. An override must use the exact same message type. Declaring a same-signature
        /// method with `new` instead of `override` hides it, so calls made through a
        /// `MessageCracker` reference still land in this empty body.
        /// </summary>
        public  virtual void onMessage(FriendChatCache msg, object obj)
        {
        }

        public  virtual void onMessage(PrivateChatCache msg, object obj)
        {
            
        }

        public  virtual void onMessage(PrivateChatMsg msg, object obj)
        {
        }

        public  virtual void onMessage(TutorialCustomData msg, object obj)
        {
            
        }

        public  virtual void onMessage(AvatarFileInfoMapper msg, object obj)
        {
        }

        /// <summary>
        /// The cloud-file request and response types each get a separate overload. Overriding one
        /// of them leaves its counterpart a no-op, so handling a full exchange needs both
        /// overridden.
        /// </summary>
        public  virtual void onMessage(CloudFile msg, object obj)
        {
        }

        public  virtual void onMessage(DeleteFile msg, object obj)
        {
        }

        public  virtual void onMessage(RequestFile msg, object obj)
        {
        }

        public  virtual void onMessage(RequestSubmitFile msg, object obj)
        {
        }

        public  virtual void onMessage(ResponseSubmitFile msg, object obj)
        {
        }

        public  virtual void onMessage(RspDeleteFile msg, object obj)
        {
        }

        /// <summary>
        /// The base handler `Award` and the handlers for `AwardCar` and `AwardStuff` are
        /// independent overloads. When an argument's static type matches more than one of them, the
        /// most specific parameter type wins. No base handler forwards to another, so each type
        /// needs its own override.
        /// </summary>
        public  virtual void onMessage(Award msg, object obj)
        {
            
        }

        public  virtual void onMessage(AwardCar msg, object obj)
        {
        }

        public  virtual void onMessage(AwardStuff msg, object obj)
        {
        }

        public  virtual void onMessage(CustomProperty msg, object obj)
        {
        }

        public  virtual void onMessage(IAPItem msg, object obj)
        {
        }

        public  virtual void onMessage(IMMessage msg, object obj)
        {
        }

        public  virtual void onMessage(IMUser msg, object obj)
        {
        }

        public  virtual void onMessage(IntPair msg, object obj)
        {
        }

        public  virtual void onMessage(LeagueAward msg, object obj)
        {
            
        }

        public  virtual void onMessage(LvUpResult msg, object obj)
        {
        }

        public  virtual void onMessage(PublishAccountFill msg, object obj)
        {
        }

        public  virtual void onMessage(PublishRealTimeInfo msg, object obj)
        {
        }

        public  virtual void onMessage(PurchaseTokenInfo msg, object obj)
        {
        }

        public  virtual void onMessage(PVPAward msg, object obj)
        {
        }

        public  virtual void onMessage(RefreshIAPItems msg, object obj)
        {
        }

        public  virtual void onMessage(ReputationLevel msg, object obj)
        {
            
        }

        /// <summary>
        /// Handlers exist for both `Req*` and `Rsp*` messages of the same feature. Nothing in this
        /// class records which side of an exchange a call came from. An override that cares about
        /// direction must rely on the message type itself or on the second argument.
        /// </summary>
        public  virtual void onMessage(ReqAdvertiseComplete msg, object obj)
        {
            
        }

        public  virtual void onMessage(ReqAdvertiseInit msg, object obj)
        {
        }

        public  virtual void onMessage(ReqAwardAction msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCloseGlobalMsg msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCollectActionAward msg, object obj)
        {
            
        }

        public  virtual void onMessage(ReqCompleteOfferwall msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCustomProperty msg, object obj)
        {
        }

        public  virtual void onMessage(ReqGetMarkAward msg, object obj)
        {
            
        }

        public  virtual void onMessage(ReqOpenGlobalMsg msg, object obj)
        {
        }

        public  virtual void onMessage(ReqRegGcmCode msg, object obj)
        {
        }

        public  virtual void onMessage(ReqResend msg, object obj)
        {
            
        }

        public  virtual void onMessage(ReqRSToken msg, object obj)
        {
            
        }

        public  virtual void onMessage(RequestAssetVersion msg, object obj)
        {
        }

        public  virtual void onMessage(RequestRegMsg msg, object obj)
        {
        }

        public  virtual void onMessage(RequestThirdPartyIAP msg, object obj)
        {
            
        }

        public  virtual void onMessage(RequestUnRegTopicMsg msg, object obj)
        {
        }

        public  virtual void onMessage(RspAdvertiseComplete msg, object obj)
        {
        }

        public  virtual void onMessage(RspAdvertiseInit msg, object obj)
        {
        }

        public  virtual void onMessage(RspAwardAction msg, object obj)
        {
        }

        public  virtual void onMessage(RspCollectActionAward msg, object obj)
        {
        }

        public  virtual void onMessage(RspCompleteOfferwall msg, object obj)
        {
        }

        public  virtual void onMessage(RspCustomProperty msg, object obj)
        {
            
        }

        public  virtual void onMessage(RspGetMarkAward msg, object obj)
        {
        }

        public  virtual void onMessage(RspOpenGlobalMsg msg, object obj)
        {
            
        }

        public  virtual void onMessage(RspRefreshIAPItems msg, object obj)
        {
        }

        public  virtual void onMessage(RspRegMsg msg, object obj)
        {
        }

        public  virtual void onMessage(RspResend msg, object obj)
        {
        }

        public  virtual void onMessage(RspToken msg, object obj)
        {
        }

        public  virtual void onMessage(SharedReplayInfo msg, object obj)
        {
        }

        public  virtual void onMessage(StoreActionAward msg, object obj)
        {
        }

        public  virtual void onMessage(StoreActionAwardBean msg, object obj)
        {
        }

        public  virtual void onMessage(StoreAdvertiseCnt msg, object obj)
        {
        }

        public  virtual void onMessage(StoreAdvertiseInfo msg, object obj)
        {
        }

        public  virtual void onMessage(StoreIapFirstRecord msg, object obj)
        {
        }

        public  virtual void onMessage(StorePopAdvertiseCnt msg, object obj)
        {
        }

        public  virtual void onMessage(ToolCnt msg, object obj)
        {
        }

        public  virtual void onMessage(ColorInfo msg, object obj)
        {
        }

        public  virtual void onMessage(DecalInfo msg, object obj)
        {
        }

        /// <summary>
        /// `ServerError` is written with its full namespace because no using directive imports
        /// `Lantevan.Jallabex.Protocol.Error`. If that using is added, a same-named type in another
        /// imported namespace would make the short name ambiguous.
        /// </summary>
        public  virtual void onMessage(Lantevan.Jallabex.Protocol.Error.ServerError msg, object obj)
        {
        }

        /// <summary>
        /// Both the error and the warning handlers are empty by default. A server error or warning
        /// that reaches an unmodified `MessageCracker` therefore has no visible effect.
        /// </summary>
        public  virtual void onMessage(Lantevan.Jallabex.Protocol.Error.ServerWarning msg, object obj)
        {
        }

        public  virtual void onMessage(CourseAward msg, object obj)
        {
        }

        public  virtual void onMessage(PvpDollorData msg, object obj)
        {
        }

        public  virtual void onMessage(ServerGameData msg, object obj)
        {
        }

        public  virtual void onMessage(SpreadData msg, object obj)
        {
        }

        public  virtual void onMessage(ToolInfo msg, object obj)
        {
        }

        public  virtual void onMessage(UpgradeCoinPair msg, object obj)
        {
        }

        public  virtual void onMessage(UpgradeMaster msg, object obj)
        {
        }

        public  virtual void onMessage(PublishAssemblySpeedUp msg, object obj)
        {
            
        }

        /// <summary>
        /// The guild-help `Req*` and `Rsp*` types below follow the same one-overload-per-type rule.
        /// Renaming or removing a message type requires removing its overload here, or this file no
        /// longer compiles.
        /// </summary>
        public  virtual void onMessage(PublishWantGuildHelp msg, object obj)
        {
        }

        public  virtual void onMessage(ReqGetGuildIapGift msg, object obj)
        {
        }

        public  virtual void onMessage(ReqGiveGuildHelp msg, object obj)
        {
        }

        public  virtual void onMessage(ReqGuildHelpList msg, object obj)
        {
            
        }

        public  virtual void onMessage(ReqGuildIapGiftCnt msg, object obj)
        {
        }

        public  virtual void onMessage(ReqListGuildIapGifts msg, object obj)
        {
        }

        public  virtual void onMessage(ReqWantGuildHelp msg, object obj)
        {
            
        }

        public  virtual void onMessage(RspGetGuildIapGift msg, object obj)
        {
        }

        public  virtual void onMessage(RspGiveGuildHelp msg, object obj)
        {
        }

        public  virtual void onMessage(RspGuildHelpList msg, object obj)
        {
        }

        public  virtual void onMessage(RspGuildIapGiftCnt msg, object obj)
        {
        }

        public  virtual void onMessage(RspListGuildIapGifts msg, object obj)
        {
        }

        public  virtual void onMessage(RspWantGuildHelp msg, object obj)
        {
        }

        public  virtual void onMessage(StoreGuildHelpBean msg, object obj)
        {
        }

        public  virtual void onMessage(StoreGuildHelpDetail msg, object obj)
        {
        }

        public  virtual void onMessage(StoreGuildHelpSimpleBean msg, object obj)
        {
        }

        public  virtual void onMessage(StoreGuildIapGiftBean msg, object obj)
        {
        }

        public  virtual void onMessage(StoreGuildIapGiftsDetail msg, object obj)
        {
        }

        public  virtual void onMessage(StoreUserGuildGiftsSet msg, object obj)
        {
        }

        public  virtual void onMessage(BindDetail msg, object obj)
        {
        }

        public  virtual void onMessage(BindRequest msg, object obj)
        {
        }

        public  virtual void onMessage(BindResponse msg, object obj)
        {
        }

        /// <summary>
        /// None of these bodies dereference `msg`, so a null message passes through the base
        /// handlers without error. An override must do its own null check before reading fields. A
        /// call that passes an untyped `null` literal as the first argument is ambiguous across all
        /// these overloads and will not compile without a cast.
        /// </summary>
        public  virtual void onMessage(LogonRequest msg, object obj)
        {
        }

        public  virtual void onMessage(LogonResponse msg, object obj)
        {
        }

        public  virtual void onMessage(UnbindRequest msg, object obj)
        {
        }

        public  virtual void onMessage(UnbindResponse msg, object obj)
        {
        }

        public  virtual void onMessage(ZReqBind msg, object obj)
        {
        }

        public  virtual void onMessage(ZRspBind msg, object obj)
        {
        }

        public  virtual void onMessage(PublishForbidUserTalk msg, object obj)
        {
        }

        public  virtual void onMessage(PublishUpdateExp msg, object obj)
        {
        }

        public  virtual void onMessage(PublishUpdateGlory msg, object obj)
        {
        }

        public  virtual void onMessage(PublishUpdateMoney msg, object obj)
        {
        }

        /// <summary>
        /// Like every handler here, this one returns `void` and reports nothing back. A caller
        /// cannot tell from the return whether a subclass acted on the message or the empty default
        /// ran.
        /// </summary>
        public  virtual void onMessage(RefreshConfig msg, object obj)
        {
        }

        public  virtual void onMessage(ReqAllUserImpeach msg, object obj)
        {
        }

        public  virtual void onMessage(ReqBanUser msg, object obj)
        {
        }

        public  virtual void onMessage(ReqImpeach msg, object obj)
        {
            
        }

        public  virtual void onMessage(ReqPutGcmMsg msg, object obj)
        {
            
        }

        public  virtual void onMessage(RequestUpdateExp msg, object obj)
        {
            
        }

        public  virtual void onMessage(RequestUpdateGlory msg, object obj)
        {
            
        }

        public  virtual void onMessage(RequestUpdateMoney msg, object obj)
        {
        }

        public  virtual void onMessage(RequestUpdateMoneyAll msg, object obj)
        {
            
        }

        public  virtual void onMessage(ReqUnbanUser msg, object obj)
        {
        }

        public  virtual void onMessage(ReqUserBannedDetail msg, object obj)
        {
        }

        public  virtual void onMessage(ReqUserImpeachedDetail msg, object obj)
        {
            
        }

        public  virtual void onMessage(ResponseUpdateExp msg, object obj)
        {
        }

        public  virtual void onMessage(ResponseUpdateGlory msg, object obj)
        {
        }

        public  virtual void onMessage(ResponseUpdateMoney msg, object obj)
        {
        }

        public  virtual void onMessage(RspAllUserImpeach msg, object obj)
        {
        }

        public  virtual void onMessage(RspBanUser msg, object obj)
        {
        }

        public  virtual void onMessage(RspImpeach msg, object obj)
        {
        }

        public  virtual void onMessage(RspUnbanUser msg, object obj)
        {
        }

        public  virtual void onMessage(RspUserBannedDetail msg, object obj)
        {
        }

        public  virtual void onMessage(RspUserImpeachedDetail msg, object obj)
        {
        }

        public  virtual void onMessage(StoreImpeachBean msg, object obj)
        {
        }

        public  virtual void onMessage(StoreUserForbiddenDetail msg, object obj)
        {
        }

        public  virtual void onMessage(StoreUserImpeachedDetail msg, object obj)
        {
        }

        public  virtual void onMessage(StoreUserKillDetail msg, object obj)
        {
        }

        /// <summary>
        /// The second parameter is typed `object`, so an override that needs it must cast it and
        /// cope with whatever type, or `null`, the caller supplies. Value types reach it boxed.
        /// </summary>
        public  virtual void onMessage(CarOperator msg, object obj)
        {
        }

        public  virtual void onMessage(CarReplayData msg, object obj)
        {
        }

        public  virtual void onMessage(RaceCounter msg, object obj)
        {
        }

        public  virtual void onMessage(RacingInfo msg, object obj)
        {
        }

        public  virtual void onMessage(RacingInfoHeader msg, object obj)
        {
        }

        public  virtual void onMessage(RacingTier msg, object obj)
        {
        }

        public  virtual void onMessage(ReqOneRacingInfo msg, object obj)
        {
        }

        public  virtual void onMessage(ReqRacingInfo msg, object obj)
        {
        }

        public  virtual void onMessage(ReqSharedReplays msg, object obj)
        {
        }

        public  virtual void onMessage(RequestReplay msg, object obj)
        {
        }

        public  virtual void onMessage(RspRacingInfo msg, object obj)
        {
            
        }

        public  virtual void onMessage(RspSharedReplays msg, object obj)
        {
        }

        public  virtual void onMessage(StoreRacingCounter msg, object obj)
        {
        }

        public  virtual void onMessage(StoreRacingInfo msg, object obj)
        {
        }

        public  virtual void onMessage(StoreRacingInfoMap msg, object obj)
        {
            
        }

        /// <summary>
        /// Overrides are free to change behaviour per message type without touching the other
        /// handlers. Nothing here ties one handler's result to another's, and no call order between
        /// them is required.
        /// </summary>
        public  virtual void onMessage(ActTaskDetail msg, object obj)
        {
        }

        public  virtual void onMessage(ActTaskInfo msg, object obj)
        {
        }

        public  virtual void onMessage(ActTaskMap msg, object obj)
        {
        }

        public  virtual void onMessage(ActTaskVar msg, object obj)
        {
        }

        public  virtual void onMessage(ApproachDetail msg, object obj)
        {
        }

        public  virtual void onMessage(ApproachNpcBean msg, object obj)
        {
        }

        public  virtual void onMessage(PublishFinishActTask msg, object obj)
        {
        }

        public  virtual void onMessage(ReqApproachSubmit msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCollectActTaskAward msg, object obj)
        {
            
        }

        public  virtual void onMessage(ReqQueryActTask msg, object obj)
        {
            
        }

        public  virtual void onMessage(RspApproachSubmit msg, object obj)
        {
            
        }

        public  virtual void onMessage(RspCollectActTaskAward msg, object obj)
        {
        }

        public  virtual void onMessage(RspQueryActTask msg, object obj)
        {
        }

        public  virtual void onMessage(StoreUserApproach msg, object obj)
        {
        }

        public  virtual void onMessage(UserActTaskTypeBean msg, object obj)
        {
        }

        /// <summary>
        /// These bodies read and write no state. Concurrent calls into the base handlers therefore
        /// cannot interfere with each other; any shared state is introduced only by overrides.
        /// </summary>
        public  virtual void onMessage(Achievement msg, object obj)
        {
        }

        public  virtual void onMessage(AssemblyDeliverInfo msg, object obj)
        {
        }

        public  virtual void onMessage(AssemblyDeliverInfos msg, object obj)
        {
        }

        public  virtual void onMessage(BagInit msg, object obj)
        {
        }

        public  virtual void onMessage(BagItem msg, object obj)
        {
        }

        public  virtual void onMessage(CarDeliverInfo msg, object obj)
        {
        }

        public  virtual void onMessage(CarDeliverInfos msg, object obj)
        {
        }

        public  virtual void onMessage(CarDiscountProclaim msg, object obj)
        {
        }

        public  virtual void onMessage(CarInfo msg, object obj)
        {
        }

        public  virtual void onMessage(CarRepairDeliverInfo msg, object obj)
        {
        }

        public  virtual void onMessage(CarRepairDeliverInfos msg, object obj)
        {
        }

        public  virtual void onMessage(CarTypes msg, object obj)
        {
        }

        public  virtual void onMessage(Chest msg, object obj)
        {
        }

        public  virtual void onMessage(ChestBean msg, object obj)
        {
        }

        public  virtual void onMessage(DecalDiscountProclaim msg, object obj)
        {
        }

        public  virtual void onMessage(DiscountCarItem msg, object obj)
        {
        }

        public  virtual void onMessage(DiscountDecalItem msg, object obj)
        {
        }

        public  virtual void onMessage(DiscountInfo msg, object obj)
        {
        }

        public  virtual void onMessage(FirstPayProclaim msg, object obj)
        {
        }

        public  virtual void onMessage(FriendInfo msg, object obj)
        {
        }

        public  virtual void onMessage(GiftPackageBean msg, object obj)
        {
        }

        public  virtual void onMessage(GiftPackages msg, object obj)
        {
        }

        public  virtual void onMessage(GiftProclaim msg, object obj)
        {
        }

        public  virtual void onMessage(GuildInfo msg, object obj)
        {
        }

        public  virtual void onMessage(GuildInfo4Sort msg, object obj)
        {
        }

        public  virtual void onMessage(GuildMemberAwardBean msg, object obj)
        {
        }

        /// <summary>
        /// The `IAPCard` refresh and use-today messages come as `Req`/`Rsp` pairs with separate
        /// overloads. Overriding only the `Rsp` side leaves the matching `Req` handler empty.
        /// </summary>
        public  virtual void onMessage(IAPCard msg, object obj)
        {
        }

        public  virtual void onMessage(IAPCardRefreshReq msg, object obj)
        {
        }

        public  virtual void onMessage(IAPCardRefreshRsp msg, object obj)
        {
        }

        public  virtual void onMessage(IAPCardUseTodayReq msg, object obj)
        {
        }

        public  virtual void onMessage(IAPCardUseTodayRsp msg, object obj)
        {
        }

        public  virtual void onMessage(IAPGiftCar msg, object obj)
        {
        }

        public  virtual void onMessage(IAPGiftItem msg, object obj)
        {
        }

        public  virtual void onMessage(IllegalGoods msg, object obj)
        {
        }

        public  virtual void onMessage(InGuildRankSnap msg, object obj)
        {
        }

        public  virtual void onMessage(MoneyUpdateWhenLogon msg, object obj)
        {
        }

        public  virtual void onMessage(NewCarProclaim msg, object obj)
        {
        }

        public  virtual void onMessage(NewDecalProclaim msg, object obj)
        {
        }

        public  virtual void onMessage(NPCEntry msg, object obj)
        {
        }

        public  virtual void onMessage(OwnCardBean msg, object obj)
        {
        }

        public  virtual void onMessage(PayDiscountProclaim msg, object obj)
        {
        }

        public  virtual void onMessage(PrivateInform msg, object obj)
        {
        }

        public  virtual void onMessage(PrivateInformBean msg, object obj)
        {
        }

        public  virtual void onMessage(ProclaimInfo msg, object obj)
        {
        }

        public  virtual void onMessage(PubGuildWeeklyAward msg, object obj)
        {
        }

        public  virtual void onMessage(PublishDeleteGuild msg, object obj)
        {
        }

        public  virtual void onMessage(PublishFinishTask msg, object obj)
        {
        }

        public  virtual void onMessage(PublishGuildAward msg, object obj)
        {
        }

        public  virtual void onMessage(PublishJoinGuild msg, object obj)
        {
        }

        public  virtual void onMessage(PublishMainTaskProgress msg, object obj)
        {
        }

        public  virtual void onMessage(PublishQuitGuild msg, object obj)
        {
        }

        public  virtual void onMessage(PublishVIPUpdate msg, object obj)
        {
        }

        public  virtual void onMessage(RefreshDiscountInfo msg, object obj)
        {
        }

        /// <summary>
        /// The fit and unfit messages each have their own overload, so overriding one does not
        /// affect the other.
        /// </summary>
        public  virtual void onMessage(RepCpntFit msg, object obj)
        {
        }

        public  virtual void onMessage(RepCpntUnFit msg, object obj)
        {
        }

        public  virtual void onMessage(ReqBagCheck msg, object obj)
        {
        }

        public  virtual void onMessage(ReqBagSellItem msg, object obj)
        {
        }

        public  virtual void onMessage(ReqBuyFirstCar msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCalibrateComfirm msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCalibrateInit msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCalibrateSlot msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCarRepair msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCarRepairPick msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCarRepairSpeedUp msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCollectLadderLvupAward msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCollectTaskAward msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCollectUserLadderAward msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCompleteTutorialTask msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCpntOpenChest msg, object obj)
        {
        }

        public  virtual void onMessage(ReqCpntOpenPack msg, object obj)
        {
        }

        /// <summary>
        /// Since every base body is empty, calling `base.onMessage(msg, obj)` from an override does
        /// nothing. Overrides can omit that call without losing any behaviour.
        /// </summary>
        public  virtual void onMessage(ReqCpntStrth msg, object obj)
        {
        }
    }
}
