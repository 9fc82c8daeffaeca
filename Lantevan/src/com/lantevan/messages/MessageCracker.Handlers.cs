/*
 * Gives the partial MessageCracker class one empty virtual onMessage per protocol type from the
 * imported namespaces, each taking the message and an object from the caller. A subclass overrides
 * the overloads for the types it handles and inherits silent no-ops for the rest. A call binds at
 * compile time to the overload for the argument's static type, then runs the subclass override
 * through virtual dispatch. This class shares its simple name with
 * com.ft.protocol.transport.MessageCracker, so code that imports both namespaces has to qualify
 * the one it means.
 */
using BrariRio;
using BrariRio.ClientAPI;
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceGloryChallenge;
using Lantevan.Jallabex.Protocol.RaceManualElimination;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.Jallabex.Protocol.UniqueCode;

namespace com.lantevan.messages
{
    public partial class MessageCracker : IGameMessageCracker 
    {
            /// <summary>
            /// Every handler in this class has an empty body, so a receiver that overrides none of
            /// them ignores every message. An override need not call base, because the base does
            /// nothing. Each parameter type has its own overload, and C# picks the overload at
            /// compile time from the argument's static type. An override only replaces the default
            /// if its parameter type matches exactly. A method declared with a base or object
            /// parameter would be a new overload, not an override.
            /// </summary>
            public virtual void onMessage(RequestBuyPower msg, object obj)
            {
            }
        
            /// <summary>
            /// Overriding this handler leaves every sibling overload in place, because override
            /// does not hide other methods named onMessage, so a subclass can take any subset.
            /// </summary>
            public virtual void onMessage(RequestChangeMainCar msg, object obj)
            {
            }
        
            /// <summary>
            /// Declaration order has no effect on which overload a call binds to, so handlers can
            /// be moved or regrouped without changing behaviour.
            /// </summary>
            public virtual void onMessage(RequestCollectGuildAward msg, object obj)
            {
            }
        
            /// <summary>
            /// Any override must stay public, since C# requires an override to keep the
            /// accessibility of the virtual method it replaces.
            /// </summary>
            public virtual void onMessage(RequestCollectLoginReward msg, object obj)
            {
            }
        
            /// <summary>
            /// An override that throws sends the exception straight back to whoever called
            /// onMessage, as nothing in this class wraps the call.
            /// </summary>
            public virtual void onMessage(RequestCollectUserDailySortAward msg, object obj)
            {
            }
        
            /// <summary>
            /// This type differs from the one above only by Weekly versus Daily. They are separate
            /// overloads, so a subclass handling both periods overrides both.
            /// </summary>
            public virtual void onMessage(RequestCollectUserWeeklySortAward msg, object obj)
            {
            }
        
            /// <summary>
            /// The handlers return void, so an override that must hand a result back has to do it
            /// through obj or through state it keeps itself.
            /// </summary>
            public virtual void onMessage(RequestConfigGuild msg, object obj)
            {
            }
        
            /// <summary>
            /// A null msg is accepted, because these bodies never dereference it. A call with a
            /// null variable of this static type reaches the override, which must check it.
            /// </summary>
            public virtual void onMessage(RequestCreateGuild msg, object obj)
            {
            }
        
            /// <summary>
            /// Writing onMessage(null, obj) with a bare null literal does not compile, because null
            /// converts to every one of these parameter types and no overload is best.
            /// </summary>
            public virtual void onMessage(RequestDeleteGuild msg, object obj)
            {
            }
        
            /// <summary>
            /// Removing an overload from this class makes every subclass override of it fail to
            /// compile, since override then has nothing to replace.
            /// </summary>
            public virtual void onMessage(RequestDesignCar msg, object obj)
            {
            }
        
            /// <summary>
            /// The second parameter must stay object in an override. A subclass method with a typed
            /// second parameter is a new overload, which calls passing an object-typed argument
            /// never reach.
            /// </summary>
            public virtual void onMessage(RequestFitCar msg, object obj)
            {
            }
        
            /// <summary>
            /// Type.GetMethod("onMessage") throws AmbiguousMatchException because so many overloads
            /// share the name. Reflection must pass the parameter types, for example
            /// typeof(RequestFriend) and typeof(object).
            /// </summary>
            public virtual void onMessage(RequestFriend msg, object obj)
            {
            }
        
            /// <summary>
            /// Renaming a message type means renaming the parameter type here and in every
            /// override, or the override no longer matches and fails to compile.
            /// </summary>
            public virtual void onMessage(RequestGetGuildRank msg, object obj)
            {
            }
        
            /// <summary>
            /// The default touches no fields, so calls on an instance that overrides nothing do not
            /// interact, whatever thread they come from.
            /// </summary>
            public virtual void onMessage(RequestGetUserDailyRank msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestGetUserWeeklyRank msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestGuildUnknowUser msg, object obj)
            {
            }
        
            /// <summary>
            /// Because every handler is public virtual, code holding a reference can call any one
            /// of them directly, and the override still runs.
            /// </summary>
            public virtual void onMessage(RequestInit msg, object obj)
            {
            }
        
            /// <summary>
            /// Marking an override sealed stops deeper subclasses from replacing it, while the
            /// other handlers stay open to them.
            /// </summary>
            public virtual void onMessage(RequestJoinGuild msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestModifyPlate msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestOtherGarage msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestPermitJoinGuild msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestPickupAssembly msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestPickupCar msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestQueryGuild msg, object obj)
            {
            }
        
            /// <summary>
            /// Passing a message as dynamic moves overload choice to run time and picks by the
            /// object's actual type. With a static type of object, no overload here compiles.
            /// </summary>
            public virtual void onMessage(RequestQueryUser msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestQuitGuild msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestUpdateAvatar msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestUpdatePower msg, object obj)
            {
            }
        
            /// <summary>
            /// Converting onMessage to a delegate such as Action&lt;RequestUpgradeCar, object&gt;
            /// picks this overload by the delegate's parameter types, since the method group alone
            /// is ambiguous.
            /// </summary>
            public virtual void onMessage(RequestUpgradeCar msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestUploadAvatar msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestVerifyIAP msg, object obj)
            {
            }
        
            /// <summary>
            /// Names use two prefix styles, Request/Response and Req/Rsp, so a search for one style
            /// misses handlers such as this one and RspUpdateName.
            /// </summary>
            public virtual void onMessage(ReqUpdateName msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqVideoAssemblySpeedUp msg, object obj)
            {
            }
        
            /// <summary>
            /// Request and response types get separate overloads. Overriding the handler for a
            /// request type therefore does nothing for the matching response type, and the reverse
            /// holds too. Each side must be overridden on its own.
            /// </summary>
            public virtual void onMessage(ResponseApproveFriend msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseBuyCar msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseBuyGiftPackage msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseBuyPower msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseCollectGuildAward msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseCollectLoginReward msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseCollectUserDailySortAward msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseCollectUserWeeklySortAward msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseDesignCar msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseFriend msg, object obj)
            {
            }
        
            /// <summary>
            /// ResponseGarage and ResponseOtherGarage are different parameter types, so an override
            /// of one never runs for the other.
            /// </summary>
            public virtual void onMessage(ResponseGarage msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseGetGuildRank msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseGetUserDailyRank msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseGetUserWeeklyRank msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseGuildInfo msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseGuildUnknowUser msg, object obj)
            {
            }
        
            /// <summary>
            /// In a chain of subclasses, an override that skips base.onMessage also skips any
            /// override in a class between it and this one, which need not be empty the way this
            /// default is.
            /// </summary>
            public virtual void onMessage(ResponseInit msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseJoinGuild msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseModifyPlate msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseOtherGarage msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponsePickupAssembly msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponsePickupCar msg, object obj)
            {
            }
        
            /// <summary>
            /// The parameter has no status-specific logic here, so an unhandled status message
            /// produces no error and no log. It is silently dropped like every other default.
            /// </summary>
            public virtual void onMessage(ResponseStatus msg, object obj)
            {
            }
        
            /// <summary>
            /// ResponseUpdateAvatar and ResponseUploadAvatar differ by one word. A subclass
            /// overriding only one leaves messages of the other type ignored.
            /// </summary>
            public virtual void onMessage(ResponseUpdateAvatar msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseUpdatePower msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseUpgradeCar msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseUploadAvatar msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseVerifyIAP msg, object obj)
            {
            }
        
            /// <summary>
            /// The handlers starting here keep the same signature shape: the message first, then an
            /// untyped object. Subclasses get no type checking on obj and must cast it themselves.
            /// A null obj reaches the override unchanged because nothing here inspects it.
            /// </summary>
            public virtual void onMessage(RspBagCheck msg, object obj)
            {
            }
        
            /// <summary>
            /// Members of a partial class form one set across all its declarations, so a second
            /// onMessage with one of these parameter types anywhere in MessageCracker is a
            /// duplicate-member compile error.
            /// </summary>
            public virtual void onMessage(RspBagSellItem msg, object obj)
            {
            }
        
            public virtual void onMessage(RspBuyFirstCar msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCalibrateComfirm msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCalibrateInit msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCalibrateSlot msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCarRepair msg, object obj)
            {
            }
        
            /// <summary>
            /// RspCarRepair, RspCarRepairPick and RspCarRepairSpeedUp share a prefix but are three
            /// separate overloads, and overriding one leaves the others empty.
            /// </summary>
            public virtual void onMessage(RspCarRepairPick msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCarRepairSpeedUp msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCollectLadderLvupAward msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCollectTaskAward msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCollectUserLadderAward msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCompleteTutorialTask msg, object obj)
            {
            }
        
            /// <summary>
            /// RspCpntFit, RspCpntOpenChest, RspCpntStrth and RspCpntUnFit are four overloads. An
            /// override of RspCpntFit does nothing for RspCpntUnFit.
            /// </summary>
            public virtual void onMessage(RspCpntFit msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCpntOpenChest msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCpntStrth msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCpntUnFit msg, object obj)
            {
            }
        
            public virtual void onMessage(RspDelPrivateInform msg, object obj)
            {
            }
        
            public virtual void onMessage(RspExtendBag msg, object obj)
            {
            }
        
            /// <summary>
            /// This Rsp type sits beside ResponseGetGuildRank above under the other prefix style,
            /// and the two parameter types bind to different handlers.
            /// </summary>
            public virtual void onMessage(RspGetGuildWeeklyRank msg, object obj)
            {
            }
        
            /// <summary>
            /// RspGetMaxGiftNum and RspGetMaxProclaimNum are separate overloads. The base reads
            /// neither, so any value they carry is seen only by an override.
            /// </summary>
            public virtual void onMessage(RspGetMaxGiftNum msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGetMaxProclaimNum msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGetProclaimInfos msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGetRandomAvatars msg, object obj)
            {
            }
        
            public virtual void onMessage(RspGetUserLadderRank msg, object obj)
            {
            }
        
            public virtual void onMessage(RspIGoodsBuy msg, object obj)
            {
            }
        
            public virtual void onMessage(RspIGoodsRefresh msg, object obj)
            {
            }
        
            public virtual void onMessage(RspIGoodsShow msg, object obj)
            {
            }
        
            public virtual void onMessage(RspPraiseCar msg, object obj)
            {
            }
        
            /// <summary>
            /// RspPublish, RspPublishPrivateInform and RspDelPrivateInform take three different
            /// types. None of them routes to PublishStartRound or the other Publish handlers
            /// further down.
            /// </summary>
            public virtual void onMessage(RspPublish msg, object obj)
            {
            }
        
            public virtual void onMessage(RspPublishPrivateInform msg, object obj)
            {
            }
        
            public virtual void onMessage(RspPurchaseVipTool msg, object obj)
            {
            }
        
            public virtual void onMessage(RspQueryTask msg, object obj)
            {
            }
        
            public virtual void onMessage(RspRefreshOpps msg, object obj)
            {
            }
        
            public virtual void onMessage(RspTaskRefresh msg, object obj)
            {
            }
        
            public virtual void onMessage(RspUpdateName msg, object obj)
            {
            }
        
            public virtual void onMessage(RspVideoAssemblySpeedUp msg, object obj)
            {
            }
        
            /// <summary>
            /// Data-record types such as info, bean and award types also have handlers, not just
            /// request and response types. An override for one of these fires only when an argument
            /// of exactly that type is passed.
            /// </summary>
            public virtual void onMessage(SimpleEliminatinInfo msg, object obj)
            {
            }
        
            /// <summary>
            /// If one listed type ever derives from another, an argument whose static type is the
            /// derived one binds to the derived overload, so overriding only the base type's
            /// handler misses it.
            /// </summary>
            public virtual void onMessage(SimpleGuildInfo msg, object obj)
            {
            }
        
            public virtual void onMessage(SortAwardConfig msg, object obj)
            {
            }
        
            public virtual void onMessage(StoreEquipCars msg, object obj)
            {
            }
        
            public virtual void onMessage(StoreGoods msg, object obj)
            {
            }
        
            public virtual void onMessage(StoreGuildAward msg, object obj)
            {
            }
        
            public virtual void onMessage(StoreIAPCard msg, object obj)
            {
            }
        
            public virtual void onMessage(StoreUserBag msg, object obj)
            {
            }
        
            public virtual void onMessage(StoreUserSortAward msg, object obj)
            {
            }
        
            /// <summary>
            /// TaskDetail, TaskInfo and TaskVar each have their own handler. Passing one of them
            /// never runs an override written for RspQueryTask or RspTaskRefresh.
            /// </summary>
            public virtual void onMessage(TaskDetail msg, object obj)
            {
            }
        
            public virtual void onMessage(TaskInfo msg, object obj)
            {
            }
        
            public virtual void onMessage(TaskVar msg, object obj)
            {
            }
        
            public virtual void onMessage(TextProclaim msg, object obj)
            {
            }
        
            public virtual void onMessage(TierAchievement msg, object obj)
            {
            }
        
            public virtual void onMessage(TierSortDetail msg, object obj)
            {
            }
        
            public virtual void onMessage(UpdateBean msg, object obj)
            {
            }
        
            public virtual void onMessage(UserInfo msg, object obj)
            {
            }
        
            public virtual void onMessage(UserLadderAward msg, object obj)
            {
            }
        
            /// <summary>
            /// UserLadderAward and UserLadderUpAward differ by one word but are distinct overloads,
            /// so each needs its own override.
            /// </summary>
            public virtual void onMessage(UserLadderUpAward msg, object obj)
            {
            }
        
            public virtual void onMessage(UserRankBean msg, object obj)
            {
            }
        
            public virtual void onMessage(UserSortAward msg, object obj)
            {
            }
        
            public virtual void onMessage(UserTaskTypeBean msg, object obj)
            {
            }
        
            /// <summary>
            /// VerifyPara and VerifyResult get independent handlers, and overriding one gives no
            /// hook for the other.
            /// </summary>
            public virtual void onMessage(VerifyPara msg, object obj)
            {
            }
        
            public virtual void onMessage(VerifyResult msg, object obj)
            {
            }
        
            /// <summary>
            /// Any subclass may override a handler, a subclass of that subclass may override it
            /// again, and the most derived override is the one that runs.
            /// </summary>
            public virtual void onMessage(VIPFavour msg, object obj)
            {
            }
        
            public virtual void onMessage(VipTaskInfo msg, object obj)
            {
            }
        
            /// <summary>
            /// Overloads from this point take types from the other imported protocol namespaces. If
            /// two imported namespaces ever declare a type with the same simple name, these
            /// unqualified parameter names become ambiguous and the file stops compiling until the
            /// name is qualified.
            /// </summary>
            public virtual void onMessage(CareerLevel msg, object obj)
            {
            }
        
            /// <summary>
            /// CareerNPC, NPCCar, RandomNPC and the NPC store types each take their own handler,
            /// and none of them falls through to another.
            /// </summary>
            public virtual void onMessage(CareerNPC msg, object obj)
            {
            }
        
            public virtual void onMessage(CareerPerformance msg, object obj)
            {
            }
        
            public virtual void onMessage(CareerRaceDetail msg, object obj)
            {
            }
        
            public virtual void onMessage(NPCCar msg, object obj)
            {
            }
        
            public virtual void onMessage(NPCCounterStore msg, object obj)
            {
            }
        
            public virtual void onMessage(NPCProgressStore msg, object obj)
            {
            }
        
            /// <summary>
            /// RandomCounterStore and NPCCounterStore share only a suffix. The overloads are
            /// independent, and neither override runs for the other's argument.
            /// </summary>
            public virtual void onMessage(RandomCounterStore msg, object obj)
            {
            }
        
            public virtual void onMessage(RandomNPC msg, object obj)
            {
            }
        
            /// <summary>
            /// ReplayThumb here, ReplayMap in the elimination group and GCBestReplays are separate
            /// overloads, and none of them shares a handler with another.
            /// </summary>
            public virtual void onMessage(ReplayThumb msg, object obj)
            {
            }
        
            /// <summary>
            /// ReqCareer and ReqCareerInfo match RspCareer and RspCareerInfo below by name, but all
            /// four are separate overloads bound by exact type.
            /// </summary>
            public virtual void onMessage(ReqCareer msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqCareerInfo msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqInitRandomRace msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqStartCareer msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqStartRandom msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqSubmitRandomRace msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqTasteRaceInit msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqTasteRaceStart msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqTasteRaceSubmit msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCareer msg, object obj)
            {
            }
        
            public virtual void onMessage(RspCareerInfo msg, object obj)
            {
            }
        
            public virtual void onMessage(RspInitRandomRace msg, object obj)
            {
            }
        
            public virtual void onMessage(RspSubmitRandomRace msg, object obj)
            {
            }
        
            public virtual void onMessage(RspTasteRaceInit msg, object obj)
            {
            }
        
            public virtual void onMessage(RspTasteRaceSubmit msg, object obj)
            {
            }
        
            /// <summary>
            /// A message type without an overload in this class cannot be passed to onMessage. The
            /// compiler rejects the call unless some other overload accepts a base type of it.
            /// Adding a new message type therefore means adding an empty virtual handler here as
            /// well.
            /// </summary>
            public virtual void onMessage(ChallengeDetail msg, object obj)
            {
            }
        
            public virtual void onMessage(ChallengeIDList msg, object obj)
            {
            }
        
            public virtual void onMessage(ChallengeTimeList msg, object obj)
            {
            }
        
            public virtual void onMessage(ChallengeUser msg, object obj)
            {
            }
        
            public virtual void onMessage(RemoveChallengeHistory msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqChallengeList msg, object obj)
            {
            }
        
            /// <summary>
            /// ReqGiveUpChallenge and ReqRefuseChallenge are distinct types with distinct handlers,
            /// so an override of one never runs for the other.
            /// </summary>
            public virtual void onMessage(ReqGiveUpChallenge msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqNewChallenge msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqRefuseChallenge msg, object obj)
            {
            }
        
            public virtual void onMessage(RspChallengeList msg, object obj)
            {
            }
        
            public virtual void onMessage(RspNewChallenge msg, object obj)
            {
            }
        
            public virtual void onMessage(SimpleChallegeBean msg, object obj)
            {
            }
        
            /// <summary>
            /// SubmitChallengeResult carries neither a Req nor an Rsp prefix, so a search by prefix
            /// misses it. Like the rest, it binds only by its exact type.
            /// </summary>
            public virtual void onMessage(SubmitChallengeResult msg, object obj)
            {
            }
        
            public virtual void onMessage(UserIdList msg, object obj)
            {
            }
        
            /// <summary>
            /// Overrides for these handlers must keep the virtual or override chain intact.
            /// Declaring a method with the same signature without override hides the base method
            /// instead. Calls made through a MessageCracker reference would then still run the
            /// empty default.
            /// </summary>
            public virtual void onMessage(EliminationRacingDetail msg, object obj)
            {
            }
        
            public virtual void onMessage(EliminationRacingMatcher msg, object obj)
            {
            }
        
            public virtual void onMessage(EliminationRacingUser msg, object obj)
            {
            }
        
            public virtual void onMessage(EliminationRank msg, object obj)
            {
            }
        
            /// <summary>
            /// Publish types form a third naming style beside request and response.
            /// PublishSubmitEliminationResult, RequestSubmitEliminationResult and
            /// ResponseSubmitEliminationResult below are three different overloads.
            /// </summary>
            public virtual void onMessage(PublishJoinEliminationRacing msg, object obj)
            {
            }
        
            public virtual void onMessage(PublishStartRound msg, object obj)
            {
            }
        
            public virtual void onMessage(PublishSubmitEliminationResult msg, object obj)
            {
            }
        
            public virtual void onMessage(ReplayMap msg, object obj)
            {
            }
        
            public virtual void onMessage(ReqStartElimination msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestCollectRacingAward msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestExitRacing msg, object obj)
            {
            }
        
            /// <summary>
            /// RequestJoinRacing and ResponseJoinElimination differ in name beyond the prefix.
            /// Nothing in this class links them, and each is overridden on its own.
            /// </summary>
            public virtual void onMessage(RequestJoinRacing msg, object obj)
            {
            }
        
            public virtual void onMessage(RequestSubmitEliminationResult msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseCollectRacingAward msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseJoinElimination msg, object obj)
            {
            }
        
            public virtual void onMessage(ResponseSubmitEliminationResult msg, object obj)
            {
            }
        
            /// <summary>
            /// RspStartElimination uses the Req/Rsp style while the collect and submit handlers
            /// beside it use Request/Response, so both styles appear in this one group.
            /// </summary>
            public virtual void onMessage(RspStartElimination msg, object obj)
            {
            }
        
            /// <summary>
            /// From here the parameter types share one name prefix. As elsewhere, each binds only
            /// to its own handler, and overriding one leaves the rest empty.
            /// </summary>
            public virtual void onMessage(GCAwardBean msg, object obj)
            {
            }
        
            public virtual void onMessage(GCAwardPair msg, object obj)
            {
            }
        
            public virtual void onMessage(GCBeanDetail msg, object obj)
            {
            }
        
            public virtual void onMessage(GCBeanInit msg, object obj)
            {
            }
        
            public virtual void onMessage(GCBestReplays msg, object obj)
            {
            }
        
            public virtual void onMessage(GCChallengedInfo msg, object obj)
            {
            }
        
            /// <summary>
            /// GCHistoryBean here and GloryChallengedHistory below are different parameter types,
            /// so a subclass reacting to both overrides both.
            /// </summary>
            public virtual void onMessage(GCHistoryBean msg, object obj)
            {
            }
        
            public virtual void onMessage(GCTierRecord msg, object obj)
            {
            }
        
            public virtual void onMessage(GCUserBasic msg, object obj)
            {
            }
        
            public virtual void onMessage(GloryChallengedHistory msg, object obj)
            {
            }
        
            public virtual void onMessage(GloryChallenger msg, object obj)
            {
            }
        
    }
}
