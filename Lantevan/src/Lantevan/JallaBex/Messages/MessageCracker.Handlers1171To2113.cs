/*
 * Gives MessageCracker an empty virtual onMessage(message, obj) overload for each of a long list
 * of protocol message types, and the class is declared as an IGameMessageCracker. A subclass
 * handles the messages it cares about by overriding their overloads. Every type it leaves alone
 * keeps the empty body. The handlers read and keep no state and need no call order. The overload
 * that runs is fixed first by the argument's declared type at compile time, then by the runtime
 * class of the cracker through virtual dispatch. The using directives above only make the message
 * types nameable without their namespaces.
 */
using System;
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using com.ft.core;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceGloryChallenge;
using Lantevan.Jallabex.Protocol.RaceManualElimination;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.Jallabex.Protocol.UniqueCode;

namespace Lantevan.JallaBex.Messages
{
    public partial class MessageCracker : IGameMessageCracker
    {
        /// <summary>
        /// The handlers below do nothing, so a message whose type a subclass does not override is
        /// dropped without any effect. A subclass must mark its handler with override. A method
        /// declared with new, or with a slightly different parameter type, is not reached through a
        /// MessageCracker or IGameMessageCracker reference.
        /// </summary>
        virtual public void onMessage(ReqDelPrivateInform msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// C# picks among these onMessage overloads at compile time from the declared type of the
	    /// argument. A caller holding the message only as System.Object cannot reach them this way.
	    /// It has to hold the concrete message type, or dispatch some other way.
	    /// </summary>
	    virtual public void onMessage(ReqEquipCars msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// A request and its reply are separate overloads. Overriding onMessage(ReqExtendBag, ...)
	    /// leaves onMessage(RspExtendBag, ...) empty, so a subclass that reacts to both sides has
	    /// to override both.
	    /// </summary>
	    virtual public void onMessage(ReqExtendBag msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGetDiscountInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGetGiftPackage msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGetGuildWeeklyRank msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// Every handler returns void and takes obj as its only other input. An override therefore
	    /// cannot tell the caller through this call whether it used the message; any result has to
	    /// go into state the subclass keeps itself.
	    /// </summary>
	    virtual public void onMessage(ReqGetMaxGiftNum msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGetMaxProclaimNum msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGetProclaimInfos msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGetRandomAvatars msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGetUserLadderRank msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// If one message type derives from another type listed here, a call binds to the overload
	    /// for the most derived type the argument is declared as. Declaring the same message as its
	    /// base type sends it to the base type's overload instead.
	    /// </summary>
	    virtual public void onMessage(ReqIGoodsBuy msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqIGoodsRefresh msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqIGoodsShow msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqPraiseCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqPublish msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqPublishPrivateInform msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// obj arrives typed as System.Object, so an override has to cast it before use. A direct
	    /// cast to the wrong type throws InvalidCastException, while "as" yields null. A null obj
	    /// comes through either cast as null.
	    /// </summary>
	    virtual public void onMessage(ReqPurchaseVipTool msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqQueryTask msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqQuickJoinGuild msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqRefreshOpps msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqTaskRefresh msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestApproveFriend msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// The Request/Response prefixes and the Req/Rsp prefixes are only parts of the type names.
	    /// This class binds and dispatches both kinds in the same way.
	    /// </summary>
	    virtual public void onMessage(RequestBuyCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestBuyGiftPackage msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestBuyPower msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestChangeMainCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestCollectGuildAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestCollectLoginReward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestCollectUserDailySortAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestCollectUserWeeklySortAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestConfigGuild msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestCreateGuild msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestDeleteGuild msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestDesignCar msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// When several classes in a chain override the same overload, virtual dispatch runs only
	    /// the most derived override. The overrides above it run only if that one calls
	    /// base.onMessage.
	    /// </summary>
	    virtual public void onMessage(RequestFitCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestFriend msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestGetGuildRank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestGetUserDailyRank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestGetUserWeeklyRank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestGuildUnknowUser msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// This is a no-op like the others. obj is handed to an override exactly as the caller
	    /// passed it, and this class never reads it, so it may be null.
	    /// </summary>
	    virtual public void onMessage(RequestInit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestJoinGuild msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestModifyPlate msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// RequestOtherGarage and ResponseOtherGarage have their own overloads, apart from
	    /// ResponseGarage. Overriding the ResponseGarage handler does not catch these types, and
	    /// overriding these does not catch ResponseGarage.
	    /// </summary>
	    virtual public void onMessage(RequestOtherGarage msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestPermitJoinGuild msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestPickupAssembly msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestPickupCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestQueryGuild msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestQueryUser msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestQuitGuild msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestUpdateAvatar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestUpdatePower msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// An override of any handler may be marked sealed override. A class deriving from that
	    /// subclass can then no longer replace it for this message type, though its other overloads
	    /// stay overridable.
	    /// </summary>
	    virtual public void onMessage(RequestUpgradeCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestUploadAvatar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestVerifyIAP msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqUpdateName msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqVideoAssemblySpeedUp msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// The empty defaults never throw. An exception thrown by an override goes straight back to
	    /// whatever called onMessage, because nothing here catches it.
	    /// </summary>
	    virtual public void onMessage(ResponseApproveFriend msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseBuyCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseBuyGiftPackage msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseBuyPower msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseCollectGuildAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseCollectLoginReward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseCollectUserDailySortAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseCollectUserWeeklySortAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseDesignCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseFriend msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// GarageProfile.Init takes this same message type. It rebuilds the player's car list from
	    /// Cars and applies EquipedCarId as a tier's equipped car only when that tier has no choice
	    /// yet. The handler here does none of that; it stays empty unless overridden.
	    /// </summary>
	    virtual public void onMessage(ResponseGarage msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseGetGuildRank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseGetUserDailyRank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseGetUserWeeklyRank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseGuildInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseGuildUnknowUser msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// This is a no-op like the others. A screen that overrides it still gets nothing from the
	    /// base, so calling base.onMessage here is optional.
	    /// </summary>
	    virtual public void onMessage(ResponseInit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseJoinGuild msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseModifyPlate msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseOtherGarage msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponsePickupAssembly msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponsePickupCar msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// ResponseStatus is a separate overload from the typed responses. Overriding only a typed
	    /// response does not route status messages to it.
	    /// </summary>
	    virtual public void onMessage(ResponseStatus msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseUpdateAvatar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseUpdatePower msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseUpgradeCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseUploadAvatar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseVerifyIAP msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspBagCheck msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspBagSellItem msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspBuyFirstCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCalibrateComfirm msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCalibrateInit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCalibrateSlot msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCarRepair msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCarRepairPick msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCarRepairSpeedUp msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCollectLadderLvupAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCollectTaskAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCollectUserLadderAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCompleteTutorialTask msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCpntFit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCpntOpenChest msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCpntOpenPack msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCpntStrth msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCpntUnFit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspDelPrivateInform msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// This reply overload is unrelated to the ReqExtendBag one above in the eyes of the
	    /// compiler. The shared name stem creates no link between them.
	    /// </summary>
	    virtual public void onMessage(RspExtendBag msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspGetGuildWeeklyRank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspGetMaxGiftNum msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspGetMaxProclaimNum msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspGetProclaimInfos msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspGetRandomAvatars msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspGetUserLadderRank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspIGoodsBuy msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspIGoodsRefresh msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspIGoodsShow msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspPraiseCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspPublish msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspPublishPrivateInform msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspPurchaseVipTool msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspQueryTask msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspRefreshOpps msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspTaskRefresh msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspUpdateName msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspVideoAssemblySpeedUp msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// The parameter type keeps the protocol's spelling, SimpleEliminatinInfo. Any override
	    /// must spell the type the same way, or it becomes a new overload rather than an override.
	    /// </summary>
	    virtual public void onMessage(SimpleEliminatinInfo msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// Plain data and record types get overloads just as requests and replies do. The class
	    /// treats them all alike: one empty virtual handler per type.
	    /// </summary>
	    virtual public void onMessage(SimpleGuildInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(SortAwardConfig msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// GarageProfile.ReqServerData decodes StoreEquipCars itself with
	    /// StorageManager.binaryToTBase inside its custom-property callback, rather than through
	    /// this overload. Its EquipCars map is keyed by byte, so GarageProfile narrows its int tier
	    /// keys with a cast when it builds one, and tiers 0-255 survive that cast unchanged.
	    /// </summary>
	    virtual public void onMessage(StoreEquipCars msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreGoods msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreGuildAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreIAPCard msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreUserBag msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreUserSortAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreUserTutorial msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(TaskDetail msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(TaskInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(TaskVar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(TextProclaim msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(TierAchievement msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(TierSortDetail msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(UpdateBean msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(UserInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(UserLadderAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(UserLadderUpAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(UserRankBean msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(UserSortAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(UserTaskTypeBean msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(VerifyPara msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(VerifyResult msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(VIPFavour msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(VipTaskInfo msg , System.Object obj)
        {
        }
		
        #region Career

        /// <summary>
        /// The types in this region come from the RaceCareer namespace imported above. A type with
        /// the same name in another imported namespace would make the parameter type ambiguous at
        /// compile time.
        /// </summary>
        virtual public void onMessage(CareerLevel msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// Only one overload per message type may exist anywhere in the class. Declaring a second
	    /// method with the same parameter types, even in another region or another partial
	    /// declaration, is a duplicate-member compile error.
	    /// </summary>
	    virtual public void onMessage(CareerNPC msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(CareerPerformance msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(CareerRaceDetail msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(NPCCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(NPCCounterStore msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(NPCProgressStore msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RandomCounterStore msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RandomNPC msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReplayThumb msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqCareer msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqCareerAdvertiseComplete msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqCareerInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqInitRandomRace msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqStartCareer msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqStartRandom msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqSubmitRandomRace msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqTasteRaceInit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqTasteRaceStart msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqTasteRaceSubmit msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// For a type that has overloads for both the start request and its reply, such as
	    /// ReqCareer and RspCareer, the two stay independent. An override on the request side gets
	    /// no call when the reply arrives.
	    /// </summary>
	    virtual public void onMessage(RspCareer msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCareerAdvertiseComplete msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCareerInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspInitRandomRace msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspSubmitRandomRace msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspTasteRaceInit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspTasteRaceSubmit msg , System.Object obj)
        {
        }

        #endregion

        #region Challenge

        /// <summary>
        /// This region needs the RaceChallenge namespace. The handlers follow the same rule: an
        /// empty no-op unless a subclass overrides it.
        /// </summary>
        virtual public void onMessage(ChallengeDetail msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ChallengeIDList msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ChallengeTimeList msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ChallengeUser msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RemoveChallengeHistory msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqChallengeList msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGiveUpChallenge msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqNewChallenge msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqRefuseChallenge msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspChallengeList msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspNewChallenge msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// The parameter type keeps the protocol's spelling, SimpleChallegeBean. An override has to
	    /// match it exactly.
	    /// </summary>
	    virtual public void onMessage(SimpleChallegeBean msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(SubmitChallengeResult msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(UserIdList msg , System.Object obj)
        {
        }

        #endregion

        #region Elemination

        /// <summary>
        /// This region needs the RaceElimination namespace. The region name keeps its own spelling
        /// and has no effect on the code.
        /// </summary>
        virtual public void onMessage(EliminationRacingDetail msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// Looking these methods up by reflection with Type.GetMethod("onMessage") throws
	    /// AmbiguousMatchException, because many methods share the name. A lookup has to pass the
	    /// parameter types as well, for example the message type and typeof(object).
	    /// </summary>
	    virtual public void onMessage(EliminationRacingMatcher msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(EliminationRacingUser msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(EliminationRank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(PublishJoinEliminationRacing msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(PublishStartRound msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(PublishSubmitEliminationResult msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReplayMap msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqStartElimination msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestCollectRacingAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestExitRacing msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestJoinRacing msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RequestSubmitEliminationResult msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseCollectRacingAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseJoinElimination msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ResponseSubmitEliminationResult msg , System.Object obj)
        {
        }

        /// <summary>
        /// This handler is empty like the rest. The blank line inside the body has no effect.
        /// </summary>
        virtual public void onMessage(RspStartElimination msg , System.Object obj)
        {
            
        }
        #endregion

        #region Glory
        /// <summary>
        /// This region needs the RaceGloryChallenge namespace. The tab between virtual and public
        /// is only whitespace, and the method is an ordinary virtual overload.
        /// </summary>
        virtual	public void onMessage(GCAwardBean msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GCAwardPair msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GCBeanDetail msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GCBeanInit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GCBestReplays msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GCChallengedInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GCHistoryBean msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GCTierRecord msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GCUserBasic msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GloryChallengedHistory msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(GloryChallenger msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// This is the last handler. A new message type needs its own empty virtual overload here
	    /// before a subclass can override it. Without one, an override attempt fails to compile,
	    /// because it has no virtual to override.
	    /// </summary>
	    virtual public void onMessage(ReqGCAdvertiseComplete msg , System.Object obj)
        {
        }

            /// <summary>
            /// "public virtual" and "virtual public" mean the same, and object is the C# alias of
            /// System.Object. These overloads are therefore no different from the ones spelled the
            /// other way, and an override may use either spelling.
            /// </summary>
            public virtual void onMessage(ReqGCHistory msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqGCReplay msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqGCRevenge msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqGCSearchOpp msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqGCStart msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqGCSubmitResult msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGCHistory msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGCReplay msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGCRevenge msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGCSearchOpp msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGCStart msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGCSubmitResult msg, object obj)
            {
            }
        
            /// <summary>
            /// These overloads differ from neighbouring ones only by parameter type. Renaming one
            /// of the types would break any override written against the old name, even though the
            /// default body does nothing.
            /// </summary>
            public virtual void onMessage(RequestElimanationDelete msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestElimanationFillAI msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestElimanationRound msg, object obj)
            {
            }
        
            /// <summary>
            /// The default handlers keep no state and return nothing. Calling one any number of
            /// times, in any order, has no effect. Any ordering or deduplication rule has to live
            /// in the overriding class.
            /// </summary>
            public virtual void onMessage(PublishRankDown msg, object obj)
            {
            }
        
            /// <summary>
            /// The Glory region runs on to the end of the class. Folding it in an editor also hides
            /// the rank, elimination-round, Vs3 and code handlers that follow.
            /// </summary>
            public virtual void onMessage(PublishRankEnd msg, object obj)
            {
            }
        
            public virtual void onMessage(RankBean msg, object obj)
            {
            }
        
            public virtual void onMessage(RankBeanSameTime msg, object obj)
            {
            }
        
            public virtual void onMessage(RankRacingDetail msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqJoinRank msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqRankList msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqStartRank msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqSubmitRankResult msg, object obj)
            {
            }
        
            public virtual void onMessage(RspJoinRank msg, object obj)
            {
            }
        
            public virtual void onMessage(RspRankList msg, object obj)
            {
            }
        
            public virtual void onMessage(RspStartRank msg, object obj)
            {
            }
        
            public virtual void onMessage(RspSubmitRankResult msg, object obj)
            {
            }
        
            /// <summary>
            /// This class is partial, so other parts may add members. The defaults here stay empty
            /// regardless, and a subclass that relies on behaviour from them will find none.
            /// </summary>
            public virtual void onMessage(ReqClearAllEqCode msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqCodeFromOldEq msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqGenCode4User msg, object obj)
            {
            }
        
		
	    /// <summary>
	    /// This reply overload sits apart from its ReqGCAdvertiseComplete counterpart. The order of
	    /// declarations has no effect on binding or dispatch, so handlers can be found only by
	    /// their parameter type.
	    /// </summary>
	    virtual public void onMessage(RspGCAdvertiseComplete msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// Adding a new overload for a type can change which overload existing calls bind to when
	    /// they are recompiled. A call that passes a subtype and used to reach a base-type overload
	    /// moves to the new, more specific overload without any change at the call site.
	    /// </summary>
	    virtual public void onMessage(LadderUpResult msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(PublishAttacked msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqBuyTool msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqCollectUserVs3SortAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGetUserVs3Rank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqVs3CarOrder msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqVs3Join msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqVs3Replay msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqVs3Start msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqVs3Submit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspBuyTool msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCollectUserVs3SortAward msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspGetUserVs3Rank msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspVs3CarOrder msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspVs3Join msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspVs3Replay msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspVs3Start msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspVs3Submit msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreOppUserSnap msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreVs3DefenceInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreVs3Detail msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreVs3RaceInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreVs3UserCar msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreVs3UserReplay msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreVs3UserTool msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(UserTool msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(Vs3DefenceInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(Vs3HistoryBean msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(Vs3SingleRace msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(Vs3ToolInfo msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(VsUserBean msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqGetUniqueCode msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(ReqUseCodeOnNewEq msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// A call that passes a literal null as the message matches many of these overloads at
	    /// once. The compiler rejects it as ambiguous unless the null is first cast to one message
	    /// type.
	    /// </summary>
	    virtual public void onMessage(ReqUseUniqueCode msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspClearAllEqCode msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspCodeFromOldEq msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspGenCode4User msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspGetUniqueCode msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspUseCodeOnNewEq msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(RspUserUniqueCode msg , System.Object obj)
        {
        }
		
	    virtual public void onMessage(StoreEqCode msg , System.Object obj)
        {
        }
		
	    /// <summary>
	    /// HttpClient.VersionResponse in the same program has no overload among these. Passing one
	    /// to onMessage compiles only if some other overload of the class accepts it.
	    /// </summary>
	    virtual public void onMessage(VersionCompensate msg , System.Object obj)
        {
        }
		
        #endregion
    }
}
