/*
 * Maps Thrift message classes to short numeric codes and back, so a message can be sent as a code
 * plus compact-protocol bytes and rebuilt on the other side. The constructor fills one dictionary
 * that maps full type names to codes. getIndex reads that dictionary using the runtime type name
 * of a message, and serialize encodes the message's fields alone. create goes the other way: a
 * switch picks the class by code, and the new object then reads its own fields from the bytes. The
 * dictionary and the switch are two separate lists of the same pairs, so a class makes the round
 * trip only when both name it under the same code. Nothing writes the dictionary after
 * construction, and the public methods keep no other state between calls.
 */
using System.Collections.Generic;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;
using com.ft.core;

namespace Lantevan.JallaBex.Messages
{
    /// <summary>
    /// Holds no per-message state. Each call to serialize or create builds its own stream and
    /// protocol objects, and getIndex only reads the dictionary, so one instance can handle any
    /// number of messages in turn. Codes are grouped by namespace in steps of a hundred, for
    /// example Cloudfile at 100, Common at 200, Logon at 700 and Manage at 800. Inside a group the
    /// codes run without gaps, in the order the classes are added below.
    /// </summary>
    public class MessageFactory : IGameMessageFactory
    {
        /// <summary>
        /// Keys are full type names exactly as Type.ToString returns them for the runtime type, and
        /// values are the wire codes. The default string comparer is case-sensitive, so the mixed
        /// casings below ("JallaBex", "Jallabex", "jallabex.protocol") must stay exactly
        /// as the real namespaces are spelled. A misspelt or miscased key still compiles. It only
        /// shows up at runtime, when getIndex returns -1 for that class.
        /// </summary>
        private Dictionary<string, short> indexDict = new Dictionary<string, short>();

		/// <summary>
		/// Registers the message classes. add is called only from this constructor, so the
		/// dictionary is fixed once the constructor returns. indexDict.Add rejects a key that is
		/// already present, so listing the same type name twice makes the constructor throw
		/// ArgumentException and no factory is built. Two different names under one code are not
		/// rejected. A new class given a code already in use therefore compiles and runs, but
		/// getIndex would then hand out a code that create turns into whichever class its switch
		/// names.
		/// </summary>
		public MessageFactory()
        {
			// Client block, codes 1 to 4. These are the only codes below 100. Like the Common
			// block, they use the "JallaBex" spelling of the namespace, so these four keys must
			// keep that spelling for getIndex to match the runtime type names.
			add(1, "Lantevan.JallaBex.Protocol.Client.FriendChatCache");
			add(2, "Lantevan.JallaBex.Protocol.Client.PrivateChatCache");
			add(3, "Lantevan.JallaBex.Protocol.Client.PrivateChatMsg");
			// 4 is the last Client code, so 0 and 5 to 99 are unused. create has no case for those
			// values and returns null for them.
			add(4, "Lantevan.JallaBex.Protocol.Client.TutorialCustomData");
			// Cloudfile block, codes 100 to 106. Here the namespace is spelled "Jallabex" with
			// a lowercase s, unlike the Client and Common blocks, and the key must keep that
			// spelling.
			add(100, "Lantevan.Jallabex.Protocol.Cloudfile.AvatarFileInfoMapper");
			add(101, "Lantevan.Jallabex.Protocol.Cloudfile.CloudFile");
			add(102, "Lantevan.Jallabex.Protocol.Cloudfile.DeleteFile");
			add(103, "Lantevan.Jallabex.Protocol.Cloudfile.RequestFile");
			add(104, "Lantevan.Jallabex.Protocol.Cloudfile.RequestSubmitFile");
			add(105, "Lantevan.Jallabex.Protocol.Cloudfile.ResponseSubmitFile");
			// 106 closes the Cloudfile block, since its seven classes take 100 + 6 = 106. A new
			// Cloudfile class would take 107, and 107 to 199 stay free until the Common block
			// starts at 200.
			add(106, "Lantevan.Jallabex.Protocol.Cloudfile.RspDeleteFile");
			// Common block, codes 200 to 251. There are 52 classes, so 200 + 51 = 251, and 252 to
			// 299 are free. This namespace uses "JallaBex" with a capital S.
			add(200, "Lantevan.JallaBex.Protocol.Common.Award");
			add(201, "Lantevan.JallaBex.Protocol.Common.AwardCar");
			add(202, "Lantevan.JallaBex.Protocol.Common.AwardStuff");
			add(203, "Lantevan.JallaBex.Protocol.Common.CustomProperty");
			add(204, "Lantevan.JallaBex.Protocol.Common.IAPItem");
			add(205, "Lantevan.JallaBex.Protocol.Common.IMMessage");
			add(206, "Lantevan.JallaBex.Protocol.Common.IMUser");
			add(207, "Lantevan.JallaBex.Protocol.Common.IntPair");
			add(208, "Lantevan.JallaBex.Protocol.Common.LeagueAward");
			add(209, "Lantevan.JallaBex.Protocol.Common.LvUpResult");
			add(210, "Lantevan.JallaBex.Protocol.Common.PublishAccountFill");
			add(211, "Lantevan.JallaBex.Protocol.Common.PublishRealTimeInfo");
			add(212, "Lantevan.JallaBex.Protocol.Common.PurchaseTokenInfo");
			add(213, "Lantevan.JallaBex.Protocol.Common.PVPAward");
			add(214, "Lantevan.JallaBex.Protocol.Common.RefreshIAPItems");
			add(215, "Lantevan.JallaBex.Protocol.Common.ReputationLevel");
			add(216, "Lantevan.JallaBex.Protocol.Common.ReqAdvertiseComplete");
			add(217, "Lantevan.JallaBex.Protocol.Common.ReqAdvertiseInit");
			add(218, "Lantevan.JallaBex.Protocol.Common.ReqAwardAction");
			add(219, "Lantevan.JallaBex.Protocol.Common.ReqCloseGlobalMsg");
			add(220, "Lantevan.JallaBex.Protocol.Common.ReqCollectActionAward");
			add(221, "Lantevan.JallaBex.Protocol.Common.ReqCompleteOfferwall");
			add(222, "Lantevan.JallaBex.Protocol.Common.ReqCustomProperty");
			add(223, "Lantevan.JallaBex.Protocol.Common.ReqGetMarkAward");
			add(224, "Lantevan.JallaBex.Protocol.Common.ReqOpenGlobalMsg");
			add(225, "Lantevan.JallaBex.Protocol.Common.ReqRegGcmCode");
			add(226, "Lantevan.JallaBex.Protocol.Common.ReqResend");
			add(227, "Lantevan.JallaBex.Protocol.Common.ReqRSToken");
			add(228, "Lantevan.JallaBex.Protocol.Common.RequestAssetVersion");
			add(229, "Lantevan.JallaBex.Protocol.Common.RequestRegMsg");
			add(230, "Lantevan.JallaBex.Protocol.Common.RequestThirdPartyIAP");
			add(231, "Lantevan.JallaBex.Protocol.Common.RequestUnRegTopicMsg");
			add(232, "Lantevan.JallaBex.Protocol.Common.RspAdvertiseComplete");
			add(233, "Lantevan.JallaBex.Protocol.Common.RspAdvertiseInit");
			add(234, "Lantevan.JallaBex.Protocol.Common.RspAwardAction");
			add(235, "Lantevan.JallaBex.Protocol.Common.RspCollectActionAward");
			add(236, "Lantevan.JallaBex.Protocol.Common.RspCompleteOfferwall");
			add(237, "Lantevan.JallaBex.Protocol.Common.RspCustomProperty");
			add(238, "Lantevan.JallaBex.Protocol.Common.RspGetMarkAward");
			add(239, "Lantevan.JallaBex.Protocol.Common.RspOpenGlobalMsg");
			add(240, "Lantevan.JallaBex.Protocol.Common.RspRefreshIAPItems");
			add(241, "Lantevan.JallaBex.Protocol.Common.RspRegMsg");
			add(242, "Lantevan.JallaBex.Protocol.Common.RspResend");
			add(243, "Lantevan.JallaBex.Protocol.Common.RspToken");
			add(244, "Lantevan.JallaBex.Protocol.Common.SharedReplayInfo");
			add(245, "Lantevan.JallaBex.Protocol.Common.StoreActionAward");
			add(246, "Lantevan.JallaBex.Protocol.Common.StoreActionAwardBean");
			add(247, "Lantevan.JallaBex.Protocol.Common.StoreAdvertiseCnt");
			add(248, "Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo");
			add(249, "Lantevan.JallaBex.Protocol.Common.StoreIapFirstRecord");
			add(250, "Lantevan.JallaBex.Protocol.Common.StorePopAdvertiseCnt");
			// 251 is the last Common code. A new Common class would take 252, and create would
			// need a matching case 252 among its JallaBex cases. Without that case the class would
			// still get a code from getIndex and still serialize, but create would return null for
			// it.
			add(251, "Lantevan.JallaBex.Protocol.Common.ToolCnt");
			// Config block, codes 300 and 301, back in the "Jallabex" spelling. From here to the
			// end of the constructor every block uses that spelling except Logon at 700 to 708.
			// With only two classes here, 302 to 399 are unused.
			add(300, "Lantevan.Jallabex.Protocol.Config.ColorInfo");
			add(301, "Lantevan.Jallabex.Protocol.Config.DecalInfo");
			// Error block, codes 400 and 401. These classes use the same lookup as any other
			// message: a ServerError or ServerWarning instance gets its code from getIndex and is
			// rebuilt by create like the rest.
			add(400, "Lantevan.Jallabex.Protocol.Error.ServerError");
			add(401, "Lantevan.Jallabex.Protocol.Error.ServerWarning");
			// GameData block, seven classes at 500 to 506 (500 + 6). The next free code in this
			// hundred is 507.
			add(500, "Lantevan.Jallabex.Protocol.GameData.CourseAward");
			add(501, "Lantevan.Jallabex.Protocol.GameData.PvpDollorData");
			add(502, "Lantevan.Jallabex.Protocol.GameData.ServerGameData");
			add(503, "Lantevan.Jallabex.Protocol.GameData.SpreadData");
			add(504, "Lantevan.Jallabex.Protocol.GameData.ToolInfo");
			add(505, "Lantevan.Jallabex.Protocol.GameData.UpgradeCoinPair");
			add(506, "Lantevan.Jallabex.Protocol.GameData.UpgradeMaster");
			// GuildHelp block, twenty classes at 600 + 19 = 619. That leaves 620 to 699 free
			// before the Logon block at 700.
			add(600, "Lantevan.Jallabex.Protocol.GuildHelp.PublishAssemblySpeedUp");
			add(601, "Lantevan.Jallabex.Protocol.GuildHelp.PublishWantGuildHelp");
			add(602, "Lantevan.Jallabex.Protocol.GuildHelp.ReqGetGuildIapGift");
			add(603, "Lantevan.Jallabex.Protocol.GuildHelp.ReqGiveGuildHelp");
			add(604, "Lantevan.Jallabex.Protocol.GuildHelp.ReqGuildHelpList");
			add(605, "Lantevan.Jallabex.Protocol.GuildHelp.ReqGuildIapGiftCnt");
			add(606, "Lantevan.Jallabex.Protocol.GuildHelp.ReqListGuildIapGifts");
			add(607, "Lantevan.Jallabex.Protocol.GuildHelp.ReqWantGuildHelp");
			add(608, "Lantevan.Jallabex.Protocol.GuildHelp.RspGetGuildIapGift");
			add(609, "Lantevan.Jallabex.Protocol.GuildHelp.RspGiveGuildHelp");
			add(610, "Lantevan.Jallabex.Protocol.GuildHelp.RspGuildHelpList");
			add(611, "Lantevan.Jallabex.Protocol.GuildHelp.RspGuildIapGiftCnt");
			add(612, "Lantevan.Jallabex.Protocol.GuildHelp.RspListGuildIapGifts");
			add(613, "Lantevan.Jallabex.Protocol.GuildHelp.RspWantGuildHelp");
			add(614, "Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildHelpBean");
			add(615, "Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildHelpDetail");
			add(616, "Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildHelpSimpleBean");
			add(617, "Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildIapGiftBean");
			add(618, "Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildIapGiftsDetail");
			add(619, "Lantevan.Jallabex.Protocol.GuildHelp.StoreUserGuildGiftsSet");
			// Logon block, codes 700 to 708. Its namespace is spelled
			// "Lantevan.jallabex.protocol" in lowercase, matching the type names used for 700 to
			// 708 in create. The strings here must keep that casing or getIndex will not find
			// these classes.
			add(700, "Lantevan.jallabex.protocol.Logon.BindDetail");
			add(701, "Lantevan.jallabex.protocol.Logon.BindRequest");
			add(702, "Lantevan.jallabex.protocol.Logon.BindResponse");
			add(703, "Lantevan.jallabex.protocol.Logon.LogonRequest");
			add(704, "Lantevan.jallabex.protocol.Logon.LogonResponse");
			add(705, "Lantevan.jallabex.protocol.Logon.UnbindRequest");
			add(706, "Lantevan.jallabex.protocol.Logon.UnbindResponse");
			add(707, "Lantevan.jallabex.protocol.Logon.ZReqBind");
			// 708 ends the Logon block, whose nine classes take 700 + 8. Like every other key,
			// these strings are compared case-sensitively, which is why their lowercase namespace
			// has to stay as written.
			add(708, "Lantevan.jallabex.protocol.Logon.ZRspBind");
			// Manage block, 29 classes at 800 to 828 (800 + 28). In create these cases sit after
			// the RaceApproach cases rather than in numeric order. That changes nothing, because a
			// switch matches by value and not by position.
			add(800, "Lantevan.Jallabex.Protocol.Manage.PublishForbidUserTalk");
			add(801, "Lantevan.Jallabex.Protocol.Manage.PublishUpdateExp");
			add(802, "Lantevan.Jallabex.Protocol.Manage.PublishUpdateGlory");
			add(803, "Lantevan.Jallabex.Protocol.Manage.PublishUpdateMoney");
			add(804, "Lantevan.Jallabex.Protocol.Manage.RefreshConfig");
			add(805, "Lantevan.Jallabex.Protocol.Manage.ReqAllUserImpeach");
			add(806, "Lantevan.Jallabex.Protocol.Manage.ReqBanUser");
			add(807, "Lantevan.Jallabex.Protocol.Manage.ReqImpeach");
			add(808, "Lantevan.Jallabex.Protocol.Manage.ReqPutGcmMsg");
			add(809, "Lantevan.Jallabex.Protocol.Manage.RequestUpdateExp");
			add(810, "Lantevan.Jallabex.Protocol.Manage.RequestUpdateGlory");
			add(811, "Lantevan.Jallabex.Protocol.Manage.RequestUpdateMoney");
			add(812, "Lantevan.Jallabex.Protocol.Manage.RequestUpdateMoneyAll");
			add(813, "Lantevan.Jallabex.Protocol.Manage.ReqUnbanUser");
			add(814, "Lantevan.Jallabex.Protocol.Manage.ReqUserBannedDetail");
			add(815, "Lantevan.Jallabex.Protocol.Manage.ReqUserImpeachedDetail");
			add(816, "Lantevan.Jallabex.Protocol.Manage.ResponseUpdateExp");
			add(817, "Lantevan.Jallabex.Protocol.Manage.ResponseUpdateGlory");
			add(818, "Lantevan.Jallabex.Protocol.Manage.ResponseUpdateMoney");
			add(819, "Lantevan.Jallabex.Protocol.Manage.RspAllUserImpeach");
			add(820, "Lantevan.Jallabex.Protocol.Manage.RspBanUser");
			add(821, "Lantevan.Jallabex.Protocol.Manage.RspImpeach");
			add(822, "Lantevan.Jallabex.Protocol.Manage.RspUnbanUser");
			add(823, "Lantevan.Jallabex.Protocol.Manage.RspUserBannedDetail");
			add(824, "Lantevan.Jallabex.Protocol.Manage.RspUserImpeachedDetail");
			add(825, "Lantevan.Jallabex.Protocol.Manage.StoreImpeachBean");
			add(826, "Lantevan.Jallabex.Protocol.Manage.StoreUserForbiddenDetail");
			add(827, "Lantevan.Jallabex.Protocol.Manage.StoreUserImpeachedDetail");
			add(828, "Lantevan.Jallabex.Protocol.Manage.StoreUserKillDetail");
			// Race block, 15 classes at 900 to 914. The name Race also begins many later
			// namespaces (RaceApproach, RaceBasic and so on), but each of those has its own block
			// and its own key prefix.
			add(900, "Lantevan.Jallabex.Protocol.Race.CarOperator");
			add(901, "Lantevan.Jallabex.Protocol.Race.CarReplayData");
			add(902, "Lantevan.Jallabex.Protocol.Race.RaceCounter");
			add(903, "Lantevan.Jallabex.Protocol.Race.RacingInfo");
			add(904, "Lantevan.Jallabex.Protocol.Race.RacingInfoHeader");
			add(905, "Lantevan.Jallabex.Protocol.Race.RacingTier");
			add(906, "Lantevan.Jallabex.Protocol.Race.ReqOneRacingInfo");
			add(907, "Lantevan.Jallabex.Protocol.Race.ReqRacingInfo");
			add(908, "Lantevan.Jallabex.Protocol.Race.ReqSharedReplays");
			add(909, "Lantevan.Jallabex.Protocol.Race.RequestReplay");
			add(910, "Lantevan.Jallabex.Protocol.Race.RspRacingInfo");
			add(911, "Lantevan.Jallabex.Protocol.Race.RspSharedReplays");
			add(912, "Lantevan.Jallabex.Protocol.Race.StoreRacingCounter");
			add(913, "Lantevan.Jallabex.Protocol.Race.StoreRacingInfo");
			add(914, "Lantevan.Jallabex.Protocol.Race.StoreRacingInfoMap");
			// RaceApproach block at 1000, 15 classes ending at 1014. The codes in this constructor
			// stay far below 32767, the largest value the short parameter of add can hold. A
			// constant outside that range would fail to compile rather than wrap to a negative
			// code.
			add(1000, "Lantevan.Jallabex.Protocol.RaceApproach.ActTaskDetail");
			add(1001, "Lantevan.Jallabex.Protocol.RaceApproach.ActTaskInfo");
			add(1002, "Lantevan.Jallabex.Protocol.RaceApproach.ActTaskMap");
			add(1003, "Lantevan.Jallabex.Protocol.RaceApproach.ActTaskVar");
			add(1004, "Lantevan.Jallabex.Protocol.RaceApproach.ApproachDetail");
			add(1005, "Lantevan.Jallabex.Protocol.RaceApproach.ApproachNpcBean");
			add(1006, "Lantevan.Jallabex.Protocol.RaceApproach.PublishFinishActTask");
			add(1007, "Lantevan.Jallabex.Protocol.RaceApproach.ReqApproachSubmit");
			add(1008, "Lantevan.Jallabex.Protocol.RaceApproach.ReqCollectActTaskAward");
			add(1009, "Lantevan.Jallabex.Protocol.RaceApproach.ReqQueryActTask");
			add(1010, "Lantevan.Jallabex.Protocol.RaceApproach.RspApproachSubmit");
			add(1011, "Lantevan.Jallabex.Protocol.RaceApproach.RspCollectActTaskAward");
			add(1012, "Lantevan.Jallabex.Protocol.RaceApproach.RspQueryActTask");
			add(1013, "Lantevan.Jallabex.Protocol.RaceApproach.StoreUserApproach");
			add(1014, "Lantevan.Jallabex.Protocol.RaceApproach.UserActTaskTypeBean");
			// RaceBasic is the one block that outgrows its hundred: 222 classes starting at 1100
			// end at 1100 + 221 = 1321, running through the 1200s and into the 1300s. The next
			// block therefore starts at 1400. Only 1322 to 1399 are left for new RaceBasic classes
			// before a code would match one already used by RaceCareer.
			add(1100, "Lantevan.Jallabex.Protocol.RaceBasic.Achievement");
			add(1101, "Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfo");
			add(1102, "Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfos");
			add(1103, "Lantevan.Jallabex.Protocol.RaceBasic.BagInit");
			add(1104, "Lantevan.Jallabex.Protocol.RaceBasic.BagItem");
			add(1105, "Lantevan.Jallabex.Protocol.RaceBasic.CarDeliverInfo");
			add(1106, "Lantevan.Jallabex.Protocol.RaceBasic.CarDeliverInfos");
			add(1107, "Lantevan.Jallabex.Protocol.RaceBasic.CarDiscountProclaim");
			add(1108, "Lantevan.Jallabex.Protocol.RaceBasic.CarInfo");
			add(1109, "Lantevan.Jallabex.Protocol.RaceBasic.CarRepairDeliverInfo");
			add(1110, "Lantevan.Jallabex.Protocol.RaceBasic.CarRepairDeliverInfos");
			add(1111, "Lantevan.Jallabex.Protocol.RaceBasic.CarTypes");
			add(1112, "Lantevan.Jallabex.Protocol.RaceBasic.Chest");
			add(1113, "Lantevan.Jallabex.Protocol.RaceBasic.ChestBean");
			add(1114, "Lantevan.Jallabex.Protocol.RaceBasic.DecalDiscountProclaim");
			add(1115, "Lantevan.Jallabex.Protocol.RaceBasic.DiscountCarItem");
			add(1116, "Lantevan.Jallabex.Protocol.RaceBasic.DiscountDecalItem");
			add(1117, "Lantevan.Jallabex.Protocol.RaceBasic.DiscountInfo");
			add(1118, "Lantevan.Jallabex.Protocol.RaceBasic.FirstPayProclaim");
			add(1119, "Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo");
			add(1120, "Lantevan.Jallabex.Protocol.RaceBasic.GiftPackageBean");
			add(1121, "Lantevan.Jallabex.Protocol.RaceBasic.GiftPackages");
			add(1122, "Lantevan.Jallabex.Protocol.RaceBasic.GiftProclaim");
			add(1123, "Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo");
			add(1124, "Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo4Sort");
			add(1125, "Lantevan.Jallabex.Protocol.RaceBasic.GuildMemberAwardBean");
			add(1126, "Lantevan.Jallabex.Protocol.RaceBasic.IAPCard");
			add(1127, "Lantevan.Jallabex.Protocol.RaceBasic.IAPCardRefreshReq");
			add(1128, "Lantevan.Jallabex.Protocol.RaceBasic.IAPCardRefreshRsp");
			add(1129, "Lantevan.Jallabex.Protocol.RaceBasic.IAPCardUseTodayReq");
			add(1130, "Lantevan.Jallabex.Protocol.RaceBasic.IAPCardUseTodayRsp");
			add(1131, "Lantevan.Jallabex.Protocol.RaceBasic.IAPGiftCar");
			add(1132, "Lantevan.Jallabex.Protocol.RaceBasic.IAPGiftItem");
			add(1133, "Lantevan.Jallabex.Protocol.RaceBasic.IllegalGoods");
			add(1134, "Lantevan.Jallabex.Protocol.RaceBasic.InGuildRankSnap");
			add(1135, "Lantevan.Jallabex.Protocol.RaceBasic.MoneyUpdateWhenLogon");
			add(1136, "Lantevan.Jallabex.Protocol.RaceBasic.NewCarProclaim");
			add(1137, "Lantevan.Jallabex.Protocol.RaceBasic.NewDecalProclaim");
			add(1138, "Lantevan.Jallabex.Protocol.RaceBasic.NPCEntry");
			add(1139, "Lantevan.Jallabex.Protocol.RaceBasic.OwnCardBean");
			add(1140, "Lantevan.Jallabex.Protocol.RaceBasic.PayDiscountProclaim");
			add(1141, "Lantevan.Jallabex.Protocol.RaceBasic.PrivateInform");
			add(1142, "Lantevan.Jallabex.Protocol.RaceBasic.PrivateInformBean");
			add(1143, "Lantevan.Jallabex.Protocol.RaceBasic.ProclaimInfo");
			add(1144, "Lantevan.Jallabex.Protocol.RaceBasic.PubGuildWeeklyAward");
			add(1145, "Lantevan.Jallabex.Protocol.RaceBasic.PublishDeleteGuild");
			add(1146, "Lantevan.Jallabex.Protocol.RaceBasic.PublishFinishTask");
			add(1147, "Lantevan.Jallabex.Protocol.RaceBasic.PublishGuildAward");
			add(1148, "Lantevan.Jallabex.Protocol.RaceBasic.PublishJoinGuild");
			add(1149, "Lantevan.Jallabex.Protocol.RaceBasic.PublishMainTaskProgress");
			add(1150, "Lantevan.Jallabex.Protocol.RaceBasic.PublishQuitGuild");
			add(1151, "Lantevan.Jallabex.Protocol.RaceBasic.PublishVIPUpdate");
			add(1152, "Lantevan.Jallabex.Protocol.RaceBasic.RefreshDiscountInfo");
			add(1153, "Lantevan.Jallabex.Protocol.RaceBasic.RepCpntFit");
			add(1154, "Lantevan.Jallabex.Protocol.RaceBasic.RepCpntUnFit");
			add(1155, "Lantevan.Jallabex.Protocol.RaceBasic.ReqBagCheck");
			add(1156, "Lantevan.Jallabex.Protocol.RaceBasic.ReqBagSellItem");
			add(1157, "Lantevan.Jallabex.Protocol.RaceBasic.ReqBuyFirstCar");
			add(1158, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCalibrateComfirm");
			add(1159, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCalibrateInit");
			add(1160, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCalibrateSlot");
			add(1161, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCarRepair");
			add(1162, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCarRepairPick");
			add(1163, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCarRepairSpeedUp");
			add(1164, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCollectLadderLvupAward");
			add(1165, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCollectTaskAward");
			add(1166, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCollectUserLadderAward");
			add(1167, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCompleteTutorialTask");
			add(1168, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCpntOpenChest");
			add(1169, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCpntOpenPack");
			add(1170, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCpntStrth");
			add(1171, "Lantevan.Jallabex.Protocol.RaceBasic.ReqDelPrivateInform");
			add(1172, "Lantevan.Jallabex.Protocol.RaceBasic.ReqEquipCars");
			add(1173, "Lantevan.Jallabex.Protocol.RaceBasic.ReqExtendBag");
			add(1174, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetDiscountInfo");
			add(1175, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetGiftPackage");
			add(1176, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetGuildWeeklyRank");
			add(1177, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetMaxGiftNum");
			add(1178, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetMaxProclaimNum");
			add(1179, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetProclaimInfos");
			add(1180, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetRandomAvatars");
			add(1181, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetUserLadderRank");
			add(1182, "Lantevan.Jallabex.Protocol.RaceBasic.ReqIGoodsBuy");
			add(1183, "Lantevan.Jallabex.Protocol.RaceBasic.ReqIGoodsRefresh");
			add(1184, "Lantevan.Jallabex.Protocol.RaceBasic.ReqIGoodsShow");
			add(1185, "Lantevan.Jallabex.Protocol.RaceBasic.ReqPraiseCar");
			add(1186, "Lantevan.Jallabex.Protocol.RaceBasic.ReqPublish");
			add(1187, "Lantevan.Jallabex.Protocol.RaceBasic.ReqPublishPrivateInform");
			add(1188, "Lantevan.Jallabex.Protocol.RaceBasic.ReqPurchaseVipTool");
			add(1189, "Lantevan.Jallabex.Protocol.RaceBasic.ReqQueryTask");
			add(1190, "Lantevan.Jallabex.Protocol.RaceBasic.ReqQuickJoinGuild");
			add(1191, "Lantevan.Jallabex.Protocol.RaceBasic.ReqRefreshOpps");
			add(1192, "Lantevan.Jallabex.Protocol.RaceBasic.ReqTaskRefresh");
			add(1193, "Lantevan.Jallabex.Protocol.RaceBasic.RequestApproveFriend");
			add(1194, "Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyCar");
			add(1195, "Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyGiftPackage");
			add(1196, "Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyPower");
			add(1197, "Lantevan.Jallabex.Protocol.RaceBasic.RequestChangeMainCar");
			add(1198, "Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectGuildAward");
			add(1199, "Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectLoginReward");
			// 1200 here is still RaceBasic, not the start of another namespace block. Codes 1200
			// to 1299 and 1300 to 1321 continue the same run, and their create cases sit in the
			// same RaceBasic group.
			add(1200, "Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectUserDailySortAward");
			add(1201, "Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectUserWeeklySortAward");
			add(1202, "Lantevan.Jallabex.Protocol.RaceBasic.RequestConfigGuild");
			add(1203, "Lantevan.Jallabex.Protocol.RaceBasic.RequestCreateGuild");
			add(1204, "Lantevan.Jallabex.Protocol.RaceBasic.RequestDeleteGuild");
			add(1205, "Lantevan.Jallabex.Protocol.RaceBasic.RequestDesignCar");
			add(1206, "Lantevan.Jallabex.Protocol.RaceBasic.RequestFitCar");
			add(1207, "Lantevan.Jallabex.Protocol.RaceBasic.RequestFriend");
			add(1208, "Lantevan.Jallabex.Protocol.RaceBasic.RequestGetGuildRank");
			add(1209, "Lantevan.Jallabex.Protocol.RaceBasic.RequestGetUserDailyRank");
			add(1210, "Lantevan.Jallabex.Protocol.RaceBasic.RequestGetUserWeeklyRank");
			add(1211, "Lantevan.Jallabex.Protocol.RaceBasic.RequestGuildUnknowUser");
			add(1212, "Lantevan.Jallabex.Protocol.RaceBasic.RequestInit");
			add(1213, "Lantevan.Jallabex.Protocol.RaceBasic.RequestJoinGuild");
			add(1214, "Lantevan.Jallabex.Protocol.RaceBasic.RequestModifyPlate");
			add(1215, "Lantevan.Jallabex.Protocol.RaceBasic.RequestOtherGarage");
			add(1216, "Lantevan.Jallabex.Protocol.RaceBasic.RequestPermitJoinGuild");
			add(1217, "Lantevan.Jallabex.Protocol.RaceBasic.RequestPickupAssembly");
			add(1218, "Lantevan.Jallabex.Protocol.RaceBasic.RequestPickupCar");
			add(1219, "Lantevan.Jallabex.Protocol.RaceBasic.RequestQueryGuild");
			add(1220, "Lantevan.Jallabex.Protocol.RaceBasic.RequestQueryUser");
			add(1221, "Lantevan.Jallabex.Protocol.RaceBasic.RequestQuitGuild");
			add(1222, "Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdateAvatar");
			add(1223, "Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdatePower");
			add(1224, "Lantevan.Jallabex.Protocol.RaceBasic.RequestUpgradeCar");
			add(1225, "Lantevan.Jallabex.Protocol.RaceBasic.RequestUploadAvatar");
			add(1226, "Lantevan.Jallabex.Protocol.RaceBasic.RequestVerifyIAP");
			add(1227, "Lantevan.Jallabex.Protocol.RaceBasic.ReqUpdateName");
			add(1228, "Lantevan.Jallabex.Protocol.RaceBasic.ReqVideoAssemblySpeedUp");
			add(1229, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseApproveFriend");
			add(1230, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyCar");
			add(1231, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyGiftPackage");
			add(1232, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyPower");
			add(1233, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectGuildAward");
			add(1234, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectLoginReward");
			add(1235, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectUserDailySortAward");
			add(1236, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectUserWeeklySortAward");
			add(1237, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseDesignCar");
			add(1238, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseFriend");
			add(1239, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGarage");
			add(1240, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetGuildRank");
			add(1241, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetUserDailyRank");
			add(1242, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetUserWeeklyRank");
			add(1243, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildInfo");
			add(1244, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildUnknowUser");
			add(1245, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseInit");
			add(1246, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseJoinGuild");
			add(1247, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseModifyPlate");
			add(1248, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseOtherGarage");
			add(1249, "Lantevan.Jallabex.Protocol.RaceBasic.ResponsePickupAssembly");
			add(1250, "Lantevan.Jallabex.Protocol.RaceBasic.ResponsePickupCar");
			add(1251, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseStatus");
			add(1252, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpdateAvatar");
			add(1253, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpdatePower");
			add(1254, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpgradeCar");
			add(1255, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseUploadAvatar");
			add(1256, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseVerifyIAP");
			add(1257, "Lantevan.Jallabex.Protocol.RaceBasic.RspBagCheck");
			add(1258, "Lantevan.Jallabex.Protocol.RaceBasic.RspBagSellItem");
			add(1259, "Lantevan.Jallabex.Protocol.RaceBasic.RspBuyFirstCar");
			add(1260, "Lantevan.Jallabex.Protocol.RaceBasic.RspCalibrateComfirm");
			add(1261, "Lantevan.Jallabex.Protocol.RaceBasic.RspCalibrateInit");
			add(1262, "Lantevan.Jallabex.Protocol.RaceBasic.RspCalibrateSlot");
			add(1263, "Lantevan.Jallabex.Protocol.RaceBasic.RspCarRepair");
			add(1264, "Lantevan.Jallabex.Protocol.RaceBasic.RspCarRepairPick");
			add(1265, "Lantevan.Jallabex.Protocol.RaceBasic.RspCarRepairSpeedUp");
			add(1266, "Lantevan.Jallabex.Protocol.RaceBasic.RspCollectLadderLvupAward");
			add(1267, "Lantevan.Jallabex.Protocol.RaceBasic.RspCollectTaskAward");
			add(1268, "Lantevan.Jallabex.Protocol.RaceBasic.RspCollectUserLadderAward");
			add(1269, "Lantevan.Jallabex.Protocol.RaceBasic.RspCompleteTutorialTask");
			add(1270, "Lantevan.Jallabex.Protocol.RaceBasic.RspCpntFit");
			add(1271, "Lantevan.Jallabex.Protocol.RaceBasic.RspCpntOpenChest");
			add(1272, "Lantevan.Jallabex.Protocol.RaceBasic.RspCpntOpenPack");
			add(1273, "Lantevan.Jallabex.Protocol.RaceBasic.RspCpntStrth");
			add(1274, "Lantevan.Jallabex.Protocol.RaceBasic.RspCpntUnFit");
			add(1275, "Lantevan.Jallabex.Protocol.RaceBasic.RspDelPrivateInform");
			add(1276, "Lantevan.Jallabex.Protocol.RaceBasic.RspExtendBag");
			add(1277, "Lantevan.Jallabex.Protocol.RaceBasic.RspGetGuildWeeklyRank");
			add(1278, "Lantevan.Jallabex.Protocol.RaceBasic.RspGetMaxGiftNum");
			add(1279, "Lantevan.Jallabex.Protocol.RaceBasic.RspGetMaxProclaimNum");
			add(1280, "Lantevan.Jallabex.Protocol.RaceBasic.RspGetProclaimInfos");
			add(1281, "Lantevan.Jallabex.Protocol.RaceBasic.RspGetRandomAvatars");
			add(1282, "Lantevan.Jallabex.Protocol.RaceBasic.RspGetUserLadderRank");
			add(1283, "Lantevan.Jallabex.Protocol.RaceBasic.RspIGoodsBuy");
			add(1284, "Lantevan.Jallabex.Protocol.RaceBasic.RspIGoodsRefresh");
			add(1285, "Lantevan.Jallabex.Protocol.RaceBasic.RspIGoodsShow");
			add(1286, "Lantevan.Jallabex.Protocol.RaceBasic.RspPraiseCar");
			add(1287, "Lantevan.Jallabex.Protocol.RaceBasic.RspPublish");
			add(1288, "Lantevan.Jallabex.Protocol.RaceBasic.RspPublishPrivateInform");
			add(1289, "Lantevan.Jallabex.Protocol.RaceBasic.RspPurchaseVipTool");
			add(1290, "Lantevan.Jallabex.Protocol.RaceBasic.RspQueryTask");
			add(1291, "Lantevan.Jallabex.Protocol.RaceBasic.RspRefreshOpps");
			add(1292, "Lantevan.Jallabex.Protocol.RaceBasic.RspTaskRefresh");
			add(1293, "Lantevan.Jallabex.Protocol.RaceBasic.RspUpdateName");
			add(1294, "Lantevan.Jallabex.Protocol.RaceBasic.RspVideoAssemblySpeedUp");
			add(1295, "Lantevan.Jallabex.Protocol.RaceBasic.SimpleEliminatinInfo");
			add(1296, "Lantevan.Jallabex.Protocol.RaceBasic.SimpleGuildInfo");
			add(1297, "Lantevan.Jallabex.Protocol.RaceBasic.SortAwardConfig");
			add(1298, "Lantevan.Jallabex.Protocol.RaceBasic.StoreEquipCars");
			add(1299, "Lantevan.Jallabex.Protocol.RaceBasic.StoreGoods");
			// 1300 continues RaceBasic as well. In this range the hundreds digit does not identify
			// the namespace the way it does for the other blocks.
			add(1300, "Lantevan.Jallabex.Protocol.RaceBasic.StoreGuildAward");
			add(1301, "Lantevan.Jallabex.Protocol.RaceBasic.StoreIAPCard");
			add(1302, "Lantevan.Jallabex.Protocol.RaceBasic.StoreUserBag");
			add(1303, "Lantevan.Jallabex.Protocol.RaceBasic.StoreUserSortAward");
			add(1304, "Lantevan.Jallabex.Protocol.RaceBasic.StoreUserTutorial");
			add(1305, "Lantevan.Jallabex.Protocol.RaceBasic.TaskDetail");
			add(1306, "Lantevan.Jallabex.Protocol.RaceBasic.TaskInfo");
			add(1307, "Lantevan.Jallabex.Protocol.RaceBasic.TaskVar");
			add(1308, "Lantevan.Jallabex.Protocol.RaceBasic.TextProclaim");
			add(1309, "Lantevan.Jallabex.Protocol.RaceBasic.TierAchievement");
			add(1310, "Lantevan.Jallabex.Protocol.RaceBasic.TierSortDetail");
			add(1311, "Lantevan.Jallabex.Protocol.RaceBasic.UpdateBean");
			add(1312, "Lantevan.Jallabex.Protocol.RaceBasic.UserInfo");
			add(1313, "Lantevan.Jallabex.Protocol.RaceBasic.UserLadderAward");
			add(1314, "Lantevan.Jallabex.Protocol.RaceBasic.UserLadderUpAward");
			add(1315, "Lantevan.Jallabex.Protocol.RaceBasic.UserRankBean");
			add(1316, "Lantevan.Jallabex.Protocol.RaceBasic.UserSortAward");
			add(1317, "Lantevan.Jallabex.Protocol.RaceBasic.UserTaskTypeBean");
			add(1318, "Lantevan.Jallabex.Protocol.RaceBasic.VerifyPara");
			add(1319, "Lantevan.Jallabex.Protocol.RaceBasic.VerifyResult");
			add(1320, "Lantevan.Jallabex.Protocol.RaceBasic.VIPFavour");
			// 1321 is the last RaceBasic code, so the next RaceBasic class would take 1322.
			add(1321, "Lantevan.Jallabex.Protocol.RaceBasic.VipTaskInfo");
			// RaceCareer block, 27 classes at 1400 to 1426 (1400 + 26).
			add(1400, "Lantevan.Jallabex.Protocol.RaceCareer.CareerLevel");
			add(1401, "Lantevan.Jallabex.Protocol.RaceCareer.CareerNPC");
			add(1402, "Lantevan.Jallabex.Protocol.RaceCareer.CareerPerformance");
			add(1403, "Lantevan.Jallabex.Protocol.RaceCareer.CareerRaceDetail");
			add(1404, "Lantevan.Jallabex.Protocol.RaceCareer.NPCCar");
			add(1405, "Lantevan.Jallabex.Protocol.RaceCareer.NPCCounterStore");
			add(1406, "Lantevan.Jallabex.Protocol.RaceCareer.NPCProgressStore");
			add(1407, "Lantevan.Jallabex.Protocol.RaceCareer.RandomCounterStore");
			add(1408, "Lantevan.Jallabex.Protocol.RaceCareer.RandomNPC");
			add(1409, "Lantevan.Jallabex.Protocol.RaceCareer.ReplayThumb");
			add(1410, "Lantevan.Jallabex.Protocol.RaceCareer.ReqCareer");
			add(1411, "Lantevan.Jallabex.Protocol.RaceCareer.ReqCareerAdvertiseComplete");
			add(1412, "Lantevan.Jallabex.Protocol.RaceCareer.ReqCareerInfo");
			add(1413, "Lantevan.Jallabex.Protocol.RaceCareer.ReqInitRandomRace");
			add(1414, "Lantevan.Jallabex.Protocol.RaceCareer.ReqStartCareer");
			add(1415, "Lantevan.Jallabex.Protocol.RaceCareer.ReqStartRandom");
			add(1416, "Lantevan.Jallabex.Protocol.RaceCareer.ReqSubmitRandomRace");
			add(1417, "Lantevan.Jallabex.Protocol.RaceCareer.ReqTasteRaceInit");
			add(1418, "Lantevan.Jallabex.Protocol.RaceCareer.ReqTasteRaceStart");
			add(1419, "Lantevan.Jallabex.Protocol.RaceCareer.ReqTasteRaceSubmit");
			add(1420, "Lantevan.Jallabex.Protocol.RaceCareer.RspCareer");
			add(1421, "Lantevan.Jallabex.Protocol.RaceCareer.RspCareerAdvertiseComplete");
			add(1422, "Lantevan.Jallabex.Protocol.RaceCareer.RspCareerInfo");
			add(1423, "Lantevan.Jallabex.Protocol.RaceCareer.RspInitRandomRace");
			add(1424, "Lantevan.Jallabex.Protocol.RaceCareer.RspSubmitRandomRace");
			add(1425, "Lantevan.Jallabex.Protocol.RaceCareer.RspTasteRaceInit");
			add(1426, "Lantevan.Jallabex.Protocol.RaceCareer.RspTasteRaceSubmit");
			// RaceChallenge block, 14 classes at 1500 to 1513.
			add(1500, "Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeDetail");
			add(1501, "Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeIDList");
			add(1502, "Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeTimeList");
			add(1503, "Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeUser");
			add(1504, "Lantevan.Jallabex.Protocol.RaceChallenge.RemoveChallengeHistory");
			add(1505, "Lantevan.Jallabex.Protocol.RaceChallenge.ReqChallengeList");
			add(1506, "Lantevan.Jallabex.Protocol.RaceChallenge.ReqGiveUpChallenge");
			add(1507, "Lantevan.Jallabex.Protocol.RaceChallenge.ReqNewChallenge");
			add(1508, "Lantevan.Jallabex.Protocol.RaceChallenge.ReqRefuseChallenge");
			add(1509, "Lantevan.Jallabex.Protocol.RaceChallenge.RspChallengeList");
			add(1510, "Lantevan.Jallabex.Protocol.RaceChallenge.RspNewChallenge");
			add(1511, "Lantevan.Jallabex.Protocol.RaceChallenge.SimpleChallegeBean");
			add(1512, "Lantevan.Jallabex.Protocol.RaceChallenge.SubmitChallengeResult");
			add(1513, "Lantevan.Jallabex.Protocol.RaceChallenge.UserIdList");
			// RaceElimination block, 17 classes at 1600 to 1616. These codes are separate from
			// RaceManualElimination at 1800, even though both names mention elimination.
			add(1600, "Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingDetail");
			add(1601, "Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingMatcher");
			add(1602, "Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingUser");
			add(1603, "Lantevan.Jallabex.Protocol.RaceElimination.EliminationRank");
			add(1604, "Lantevan.Jallabex.Protocol.RaceElimination.PublishJoinEliminationRacing");
			add(1605, "Lantevan.Jallabex.Protocol.RaceElimination.PublishStartRound");
			add(1606, "Lantevan.Jallabex.Protocol.RaceElimination.PublishSubmitEliminationResult");
			add(1607, "Lantevan.Jallabex.Protocol.RaceElimination.ReplayMap");
			add(1608, "Lantevan.Jallabex.Protocol.RaceElimination.ReqStartElimination");
			add(1609, "Lantevan.Jallabex.Protocol.RaceElimination.RequestCollectRacingAward");
			add(1610, "Lantevan.Jallabex.Protocol.RaceElimination.RequestExitRacing");
			add(1611, "Lantevan.Jallabex.Protocol.RaceElimination.RequestJoinRacing");
			add(1612, "Lantevan.Jallabex.Protocol.RaceElimination.RequestSubmitEliminationResult");
			add(1613, "Lantevan.Jallabex.Protocol.RaceElimination.ResponseCollectRacingAward");
			add(1614, "Lantevan.Jallabex.Protocol.RaceElimination.ResponseJoinElimination");
			add(1615, "Lantevan.Jallabex.Protocol.RaceElimination.ResponseSubmitEliminationResult");
			add(1616, "Lantevan.Jallabex.Protocol.RaceElimination.RspStartElimination");
			// RaceGloryChallenge block, 25 classes at 1700 to 1724 (1700 + 24).
			add(1700, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCAwardBean");
			add(1701, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCAwardPair");
			add(1702, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCBeanDetail");
			add(1703, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCBeanInit");
			add(1704, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCBestReplays");
			add(1705, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCChallengedInfo");
			add(1706, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCHistoryBean");
			add(1707, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCTierRecord");
			add(1708, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCUserBasic");
			add(1709, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GloryChallengedHistory");
			add(1710, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.GloryChallenger");
			add(1711, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCAdvertiseComplete");
			add(1712, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCHistory");
			add(1713, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCReplay");
			add(1714, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCRevenge");
			add(1715, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCSearchOpp");
			add(1716, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCStart");
			add(1717, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCSubmitResult");
			add(1718, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCAdvertiseComplete");
			add(1719, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCHistory");
			add(1720, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCReplay");
			add(1721, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCRevenge");
			add(1722, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCSearchOpp");
			add(1723, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCStart");
			add(1724, "Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCSubmitResult");
			// RaceManualElimination block, only three classes at 1800 to 1802.
			add(1800, "Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationDelete");
			add(1801, "Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationFillAI");
			add(1802, "Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationRound");
			// RaceRank block, 13 classes at 1900 to 1912.
			add(1900, "Lantevan.Jallabex.Protocol.RaceRank.PublishRankDown");
			add(1901, "Lantevan.Jallabex.Protocol.RaceRank.PublishRankEnd");
			add(1902, "Lantevan.Jallabex.Protocol.RaceRank.RankBean");
			add(1903, "Lantevan.Jallabex.Protocol.RaceRank.RankBeanSameTime");
			add(1904, "Lantevan.Jallabex.Protocol.RaceRank.RankRacingDetail");
			add(1905, "Lantevan.Jallabex.Protocol.RaceRank.ReqJoinRank");
			add(1906, "Lantevan.Jallabex.Protocol.RaceRank.ReqRankList");
			add(1907, "Lantevan.Jallabex.Protocol.RaceRank.ReqStartRank");
			add(1908, "Lantevan.Jallabex.Protocol.RaceRank.ReqSubmitRankResult");
			add(1909, "Lantevan.Jallabex.Protocol.RaceRank.RspJoinRank");
			add(1910, "Lantevan.Jallabex.Protocol.RaceRank.RspRankList");
			add(1911, "Lantevan.Jallabex.Protocol.RaceRank.RspStartRank");
			add(1912, "Lantevan.Jallabex.Protocol.RaceRank.RspSubmitRankResult");
			// RaceVs3 block, 31 classes at 2000 to 2030 (2000 + 30).
			add(2000, "Lantevan.Jallabex.Protocol.RaceVs3.LadderUpResult");
			add(2001, "Lantevan.Jallabex.Protocol.RaceVs3.PublishAttacked");
			add(2002, "Lantevan.Jallabex.Protocol.RaceVs3.ReqBuyTool");
			add(2003, "Lantevan.Jallabex.Protocol.RaceVs3.ReqCollectUserVs3SortAward");
			add(2004, "Lantevan.Jallabex.Protocol.RaceVs3.ReqGetUserVs3Rank");
			add(2005, "Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3CarOrder");
			add(2006, "Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3Join");
			add(2007, "Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3Replay");
			add(2008, "Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3Start");
			add(2009, "Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3Submit");
			add(2010, "Lantevan.Jallabex.Protocol.RaceVs3.RspBuyTool");
			add(2011, "Lantevan.Jallabex.Protocol.RaceVs3.RspCollectUserVs3SortAward");
			add(2012, "Lantevan.Jallabex.Protocol.RaceVs3.RspGetUserVs3Rank");
			add(2013, "Lantevan.Jallabex.Protocol.RaceVs3.RspVs3CarOrder");
			add(2014, "Lantevan.Jallabex.Protocol.RaceVs3.RspVs3Join");
			add(2015, "Lantevan.Jallabex.Protocol.RaceVs3.RspVs3Replay");
			add(2016, "Lantevan.Jallabex.Protocol.RaceVs3.RspVs3Start");
			add(2017, "Lantevan.Jallabex.Protocol.RaceVs3.RspVs3Submit");
			add(2018, "Lantevan.Jallabex.Protocol.RaceVs3.StoreOppUserSnap");
			add(2019, "Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3DefenceInfo");
			add(2020, "Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3Detail");
			add(2021, "Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3RaceInfo");
			add(2022, "Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3UserCar");
			add(2023, "Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3UserReplay");
			add(2024, "Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3UserTool");
			add(2025, "Lantevan.Jallabex.Protocol.RaceVs3.UserTool");
			add(2026, "Lantevan.Jallabex.Protocol.RaceVs3.Vs3DefenceInfo");
			add(2027, "Lantevan.Jallabex.Protocol.RaceVs3.Vs3HistoryBean");
			add(2028, "Lantevan.Jallabex.Protocol.RaceVs3.Vs3SingleRace");
			add(2029, "Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolInfo");
			add(2030, "Lantevan.Jallabex.Protocol.RaceVs3.VsUserBean");
			// UniqueCode block, 14 classes at 2100 to 2113.
			add(2100, "Lantevan.Jallabex.Protocol.UniqueCode.ReqClearAllEqCode");
			add(2101, "Lantevan.Jallabex.Protocol.UniqueCode.ReqCodeFromOldEq");
			add(2102, "Lantevan.Jallabex.Protocol.UniqueCode.ReqGenCode4User");
			add(2103, "Lantevan.Jallabex.Protocol.UniqueCode.ReqGetUniqueCode");
			add(2104, "Lantevan.Jallabex.Protocol.UniqueCode.ReqUseCodeOnNewEq");
			add(2105, "Lantevan.Jallabex.Protocol.UniqueCode.ReqUseUniqueCode");
			add(2106, "Lantevan.Jallabex.Protocol.UniqueCode.RspClearAllEqCode");
			add(2107, "Lantevan.Jallabex.Protocol.UniqueCode.RspCodeFromOldEq");
			add(2108, "Lantevan.Jallabex.Protocol.UniqueCode.RspGenCode4User");
			add(2109, "Lantevan.Jallabex.Protocol.UniqueCode.RspGetUniqueCode");
			add(2110, "Lantevan.Jallabex.Protocol.UniqueCode.RspUseCodeOnNewEq");
			add(2111, "Lantevan.Jallabex.Protocol.UniqueCode.RspUserUniqueCode");
			add(2112, "Lantevan.Jallabex.Protocol.UniqueCode.StoreEqCode");
			// 2113 is the highest code registered. For a registered class getIndex therefore
			// returns a value between 1 and 2113, and -1 for any other class. Following the
			// pattern above, a new namespace block would start at 2200.
			add(2113, "Lantevan.Jallabex.Protocol.UniqueCode.VersionCompensate");
        }

		/// <summary>
		/// Stores the pair with the class name as key and the code as value, the reverse of the
		/// argument order, because lookups in getIndex start from a type name. The code itself is
		/// never checked, so zero, negative or repeated codes are all accepted. Only a repeated
		/// name fails, with the ArgumentException that Dictionary.Add throws for a duplicate key. A
		/// null name also throws, since a dictionary key cannot be null.
		/// </summary>
		private void add(short index, string messageClass) 
		{
			// Add is used instead of the indexer so that a duplicate name stops construction
			// rather than silently replacing the earlier code.
			indexDict.Add(messageClass, index);
		}
		/// <summary>
		/// Returns the code for the runtime class of msg, or -1 when that class is not registered.
		/// The key comes from the object's actual type, not the declared type of the argument, so a
		/// RaceBasic.UserInfo passed through a TBase variable still yields 1312. A subclass of a
		/// registered message has a different full name and gets -1. A null msg makes GetType throw
		/// NullReferenceException before any lookup happens.
		/// </summary>
		public short getIndex(Thrift.Protocol.TBase msg) 
		{
			// For a top-level, non-generic class, Type.ToString gives the namespace followed by
			// the class name, e.g. "Lantevan.Jallabex.Protocol.RaceBasic.UserInfo", which is the
			// form the constructor's keys use. A nested class would include its outer class and a
			// '+' in the name and would match no key here.
			string messageClass = msg.GetType().ToString();
			// The indexer throws KeyNotFoundException for an unknown name, so this check comes
			// first. It costs a second hash lookup but turns an unregistered class into the -1
			// result instead of an exception.
			if (indexDict.ContainsKey(messageClass))
			{
				// Returns the short stored by add for this name, e.g. 704 for
				// "Lantevan.jallabex.protocol.Logon.LogonResponse".
				return indexDict[messageClass];
			}
			// -1 cannot collide with a registered code, since every code added in the constructor
			// is positive. create has no case for -1, so passing this result on to create returns
			// null.
			return -1;
		}
		
		/// <summary>
		/// Encodes msg with the Thrift compact protocol and returns the bytes. Only the message's
		/// own fields are written. The code from getIndex is not part of the output, so the
		/// receiver has to get it some other way to choose the class in create. Passing these bytes
		/// to create together with the code rebuilds an object of the same class, because both
		/// methods use the same protocol class.
		/// </summary>
		public byte[] serialize(Thrift.Protocol.TBase msg)
		{
			// A fresh MemoryStream is made on each call, so nothing from an earlier message ends
			// up in this result. The stream grows as Write appends bytes.
			MemoryStream m = new MemoryStream();
			// TStreamTransport takes an input stream and an output stream, and the same
			// MemoryStream is passed for both. Only the output side is used here. The protocol has
			// to be the same TCompactProtocol that create reads with, or the bytes would be
			// misread on the way back.
			Thrift.Protocol.TProtocol oprot = new Thrift.Protocol.TCompactProtocol(
				 new Thrift.Transport.TStreamTransport(m,m));
			// Write walks the message's fields and emits them through oprot into m. Any exception
			// it throws is not caught here, so the caller gets no bytes at all.
			msg.Write(oprot);
			// ToArray copies the whole stream content regardless of the current position. The
			// array therefore holds exactly the bytes Write produced, without the spare capacity
			// of the stream's internal buffer.
			return m.ToArray();
		}

		/// <summary>
		/// Rebuilds a message from a code and its compact-protocol bytes. The switch creates a new,
		/// empty instance of the class registered under that code, and Read fills it from data. The
		/// result is null when the code has no case, for example -1 from getIndex or a value
		/// between blocks such as 252, and then data is never read. index is an int, so a short
		/// from getIndex widens without a cast, and values outside the short range simply reach the
		/// default case.
		/// </summary>
		public Thrift.Protocol.TBase create(int index,byte[] data) 
		{
			// Starts as null so that an unknown code can produce a null result. Every case below
			// replaces it with a new object of one class.
			Thrift.Protocol.TBase msg = null;

			// The stream wraps the caller's array over its full length. The MemoryStream
			// constructor throws ArgumentNullException when data is null, and this happens before
			// the switch runs, so null data fails even when the code is unknown.
			MemoryStream m = new MemoryStream(data);
			// The protocol object is built before the class is known and is used only if a case
			// matches. It must be the same protocol type serialize writes with.
			Thrift.Protocol.TProtocol iprot = new Thrift.Protocol.TCompactProtocol(
					new Thrift.Transport.TStreamTransport(m,m));					

			// Cases are matched by value, so their order has no effect on the result; here it
			// starts with RaceBasic at 1100 and ends with Client at 1 to 4. Each case must name
			// the same class as the add call with that code in the constructor. If the two differ,
			// bytes written for one class would be read into another, and Thrift would match
			// fields only by their numeric field ids.
			switch(index)
			{
				// 1100 opens the RaceBasic group, the largest in the switch. Its cases run to 1321
				// in the same order the constructor lists them, so the two lists can be compared
				// line by line.
				case 1100:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.Achievement(); break;
				case 1101:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfo(); break;
				case 1102:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfos(); break;
				case 1103:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.BagInit(); break;
				case 1104:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.BagItem(); break;
				case 1105:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.CarDeliverInfo(); break;
				case 1106:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.CarDeliverInfos(); break;
				case 1107:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.CarDiscountProclaim(); break;
				case 1108:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.CarInfo(); break;
				case 1109:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.CarRepairDeliverInfo(); break;
				case 1110:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.CarRepairDeliverInfos(); break;
				case 1111:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.CarTypes(); break;
				case 1112:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.Chest(); break;
				case 1113:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ChestBean(); break;
				case 1114:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.DecalDiscountProclaim(); break;
				case 1115:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.DiscountCarItem(); break;
				case 1116:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.DiscountDecalItem(); break;
				case 1117:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.DiscountInfo(); break;
				case 1118:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.FirstPayProclaim(); break;
				case 1119:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo(); break;
				case 1120:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.GiftPackageBean(); break;
				case 1121:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.GiftPackages(); break;
				case 1122:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.GiftProclaim(); break;
				case 1123:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo(); break;
				case 1124:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo4Sort(); break;
				case 1125:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.GuildMemberAwardBean(); break;
				case 1126:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.IAPCard(); break;
				case 1127:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.IAPCardRefreshReq(); break;
				case 1128:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.IAPCardRefreshRsp(); break;
				case 1129:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.IAPCardUseTodayReq(); break;
				case 1130:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.IAPCardUseTodayRsp(); break;
				case 1131:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.IAPGiftCar(); break;
				case 1132:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.IAPGiftItem(); break;
				case 1133:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.IllegalGoods(); break;
				case 1134:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.InGuildRankSnap(); break;
				case 1135:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.MoneyUpdateWhenLogon(); break;
				case 1136:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.NewCarProclaim(); break;
				case 1137:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.NewDecalProclaim(); break;
				case 1138:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.NPCEntry(); break;
				case 1139:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.OwnCardBean(); break;
				case 1140:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PayDiscountProclaim(); break;
				case 1141:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PrivateInform(); break;
				case 1142:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PrivateInformBean(); break;
				case 1143:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ProclaimInfo(); break;
				case 1144:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PubGuildWeeklyAward(); break;
				case 1145:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PublishDeleteGuild(); break;
				case 1146:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PublishFinishTask(); break;
				case 1147:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PublishGuildAward(); break;
				case 1148:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PublishJoinGuild(); break;
				case 1149:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PublishMainTaskProgress(); break;
				case 1150:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PublishQuitGuild(); break;
				case 1151:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.PublishVIPUpdate(); break;
				case 1152:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RefreshDiscountInfo(); break;
				case 1153:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RepCpntFit(); break;
				case 1154:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RepCpntUnFit(); break;
				case 1155:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqBagCheck(); break;
				case 1156:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqBagSellItem(); break;
				case 1157:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqBuyFirstCar(); break;
				case 1158:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCalibrateComfirm(); break;
				case 1159:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCalibrateInit(); break;
				case 1160:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCalibrateSlot(); break;
				case 1161:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCarRepair(); break;
				case 1162:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCarRepairPick(); break;
				case 1163:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCarRepairSpeedUp(); break;
				case 1164:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCollectLadderLvupAward(); break;
				case 1165:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCollectTaskAward(); break;
				case 1166:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCollectUserLadderAward(); break;
				case 1167:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCompleteTutorialTask(); break;
				case 1168:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCpntOpenChest(); break;
				case 1169:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCpntOpenPack(); break;
				case 1170:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqCpntStrth(); break;
				case 1171:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqDelPrivateInform(); break;
				case 1172:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqEquipCars(); break;
				case 1173:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqExtendBag(); break;
				case 1174:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqGetDiscountInfo(); break;
				case 1175:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqGetGiftPackage(); break;
				case 1176:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqGetGuildWeeklyRank(); break;
				case 1177:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqGetMaxGiftNum(); break;
				case 1178:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqGetMaxProclaimNum(); break;
				case 1179:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqGetProclaimInfos(); break;
				case 1180:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqGetRandomAvatars(); break;
				case 1181:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqGetUserLadderRank(); break;
				case 1182:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqIGoodsBuy(); break;
				case 1183:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqIGoodsRefresh(); break;
				case 1184:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqIGoodsShow(); break;
				case 1185:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqPraiseCar(); break;
				case 1186:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqPublish(); break;
				case 1187:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqPublishPrivateInform(); break;
				case 1188:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqPurchaseVipTool(); break;
				case 1189:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqQueryTask(); break;
				case 1190:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqQuickJoinGuild(); break;
				case 1191:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqRefreshOpps(); break;
				case 1192:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqTaskRefresh(); break;
				case 1193:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestApproveFriend(); break;
				case 1194:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyCar(); break;
				case 1195:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyGiftPackage(); break;
				case 1196:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyPower(); break;
				case 1197:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestChangeMainCar(); break;
				case 1198:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectGuildAward(); break;
				case 1199:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectLoginReward(); break;
				// 1200 is still RaceBasic, matching add(1200, ...) in the constructor. The group
				// does not end at a hundred boundary.
				case 1200:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectUserDailySortAward(); break;
				case 1201:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectUserWeeklySortAward(); break;
				case 1202:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestConfigGuild(); break;
				case 1203:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestCreateGuild(); break;
				case 1204:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestDeleteGuild(); break;
				case 1205:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestDesignCar(); break;
				case 1206:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestFitCar(); break;
				case 1207:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestFriend(); break;
				case 1208:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestGetGuildRank(); break;
				case 1209:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestGetUserDailyRank(); break;
				case 1210:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestGetUserWeeklyRank(); break;
				case 1211:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestGuildUnknowUser(); break;
				case 1212:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestInit(); break;
				case 1213:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestJoinGuild(); break;
				case 1214:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestModifyPlate(); break;
				case 1215:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestOtherGarage(); break;
				case 1216:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestPermitJoinGuild(); break;
				case 1217:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestPickupAssembly(); break;
				case 1218:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestPickupCar(); break;
				case 1219:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestQueryGuild(); break;
				case 1220:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestQueryUser(); break;
				case 1221:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestQuitGuild(); break;
				case 1222:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdateAvatar(); break;
				case 1223:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdatePower(); break;
				case 1224:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestUpgradeCar(); break;
				case 1225:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestUploadAvatar(); break;
				case 1226:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RequestVerifyIAP(); break;
				case 1227:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqUpdateName(); break;
				case 1228:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ReqVideoAssemblySpeedUp(); break;
				case 1229:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseApproveFriend(); break;
				case 1230:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyCar(); break;
				case 1231:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyGiftPackage(); break;
				case 1232:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyPower(); break;
				case 1233:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectGuildAward(); break;
				case 1234:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectLoginReward(); break;
				case 1235:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectUserDailySortAward(); break;
				case 1236:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectUserWeeklySortAward(); break;
				case 1237:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseDesignCar(); break;
				case 1238:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseFriend(); break;
				case 1239:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseGarage(); break;
				case 1240:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetGuildRank(); break;
				case 1241:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetUserDailyRank(); break;
				case 1242:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetUserWeeklyRank(); break;
				case 1243:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildInfo(); break;
				case 1244:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildUnknowUser(); break;
				case 1245:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseInit(); break;
				case 1246:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseJoinGuild(); break;
				case 1247:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseModifyPlate(); break;
				case 1248:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseOtherGarage(); break;
				case 1249:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponsePickupAssembly(); break;
				case 1250:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponsePickupCar(); break;
				case 1251:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseStatus(); break;
				case 1252:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpdateAvatar(); break;
				case 1253:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpdatePower(); break;
				case 1254:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpgradeCar(); break;
				case 1255:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseUploadAvatar(); break;
				case 1256:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.ResponseVerifyIAP(); break;
				case 1257:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspBagCheck(); break;
				case 1258:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspBagSellItem(); break;
				case 1259:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspBuyFirstCar(); break;
				case 1260:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCalibrateComfirm(); break;
				case 1261:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCalibrateInit(); break;
				case 1262:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCalibrateSlot(); break;
				case 1263:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCarRepair(); break;
				case 1264:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCarRepairPick(); break;
				case 1265:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCarRepairSpeedUp(); break;
				case 1266:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCollectLadderLvupAward(); break;
				case 1267:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCollectTaskAward(); break;
				case 1268:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCollectUserLadderAward(); break;
				case 1269:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCompleteTutorialTask(); break;
				case 1270:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCpntFit(); break;
				case 1271:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCpntOpenChest(); break;
				case 1272:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCpntOpenPack(); break;
				case 1273:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCpntStrth(); break;
				case 1274:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspCpntUnFit(); break;
				case 1275:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspDelPrivateInform(); break;
				case 1276:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspExtendBag(); break;
				case 1277:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspGetGuildWeeklyRank(); break;
				case 1278:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspGetMaxGiftNum(); break;
				case 1279:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspGetMaxProclaimNum(); break;
				case 1280:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspGetProclaimInfos(); break;
				case 1281:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspGetRandomAvatars(); break;
				case 1282:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspGetUserLadderRank(); break;
				case 1283:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspIGoodsBuy(); break;
				case 1284:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspIGoodsRefresh(); break;
				case 1285:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspIGoodsShow(); break;
				case 1286:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspPraiseCar(); break;
				case 1287:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspPublish(); break;
				case 1288:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspPublishPrivateInform(); break;
				case 1289:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspPurchaseVipTool(); break;
				case 1290:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspQueryTask(); break;
				case 1291:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspRefreshOpps(); break;
				case 1292:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspTaskRefresh(); break;
				case 1293:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspUpdateName(); break;
				case 1294:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.RspVideoAssemblySpeedUp(); break;
				case 1295:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.SimpleEliminatinInfo(); break;
				case 1296:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.SimpleGuildInfo(); break;
				case 1297:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.SortAwardConfig(); break;
				case 1298:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.StoreEquipCars(); break;
				case 1299:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.StoreGoods(); break;
				case 1300:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.StoreGuildAward(); break;
				case 1301:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.StoreIAPCard(); break;
				case 1302:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.StoreUserBag(); break;
				case 1303:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.StoreUserSortAward(); break;
				case 1304:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.StoreUserTutorial(); break;
				case 1305:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.TaskDetail(); break;
				case 1306:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.TaskInfo(); break;
				case 1307:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.TaskVar(); break;
				case 1308:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.TextProclaim(); break;
				case 1309:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.TierAchievement(); break;
				case 1310:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.TierSortDetail(); break;
				case 1311:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.UpdateBean(); break;
				case 1312:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.UserInfo(); break;
				case 1313:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.UserLadderAward(); break;
				case 1314:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.UserLadderUpAward(); break;
				case 1315:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.UserRankBean(); break;
				case 1316:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.UserSortAward(); break;
				case 1317:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.UserTaskTypeBean(); break;
				case 1318:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.VerifyPara(); break;
				case 1319:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.VerifyResult(); break;
				case 1320:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.VIPFavour(); break;
				// 1321 is the last RaceBasic case. A class added at 1322 in the constructor would
				// need a case 1322 here; otherwise getIndex would give out 1322 while create
				// returned null for it.
				case 1321:  msg = new Lantevan.Jallabex.Protocol.RaceBasic.VipTaskInfo(); break;
				// RaceCareer group, 1400 to 1426. Codes 1322 to 1399 have no case and go to the
				// default.
				case 1400:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.CareerLevel(); break;
				case 1401:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.CareerNPC(); break;
				case 1402:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.CareerPerformance(); break;
				case 1403:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.CareerRaceDetail(); break;
				case 1404:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.NPCCar(); break;
				case 1405:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.NPCCounterStore(); break;
				case 1406:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.NPCProgressStore(); break;
				case 1407:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.RandomCounterStore(); break;
				case 1408:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.RandomNPC(); break;
				case 1409:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReplayThumb(); break;
				case 1410:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqCareer(); break;
				case 1411:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqCareerAdvertiseComplete(); break;
				case 1412:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqCareerInfo(); break;
				case 1413:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqInitRandomRace(); break;
				case 1414:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqStartCareer(); break;
				case 1415:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqStartRandom(); break;
				case 1416:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqSubmitRandomRace(); break;
				case 1417:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqTasteRaceInit(); break;
				case 1418:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqTasteRaceStart(); break;
				case 1419:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.ReqTasteRaceSubmit(); break;
				case 1420:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.RspCareer(); break;
				case 1421:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.RspCareerAdvertiseComplete(); break;
				case 1422:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.RspCareerInfo(); break;
				case 1423:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.RspInitRandomRace(); break;
				case 1424:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.RspSubmitRandomRace(); break;
				case 1425:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.RspTasteRaceInit(); break;
				case 1426:  msg = new Lantevan.Jallabex.Protocol.RaceCareer.RspTasteRaceSubmit(); break;
				// RaceChallenge group, 1500 to 1513. Codes 1427 to 1499 between the two groups
				// return null.
				case 1500:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeDetail(); break;
				case 1501:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeIDList(); break;
				case 1502:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeTimeList(); break;
				case 1503:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeUser(); break;
				case 1504:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.RemoveChallengeHistory(); break;
				case 1505:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.ReqChallengeList(); break;
				case 1506:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.ReqGiveUpChallenge(); break;
				case 1507:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.ReqNewChallenge(); break;
				case 1508:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.ReqRefuseChallenge(); break;
				case 1509:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.RspChallengeList(); break;
				case 1510:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.RspNewChallenge(); break;
				case 1511:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.SimpleChallegeBean(); break;
				case 1512:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.SubmitChallengeResult(); break;
				case 1513:  msg = new Lantevan.Jallabex.Protocol.RaceChallenge.UserIdList(); break;
				// RaceElimination group, 1600 to 1616.
				case 1600:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingDetail(); break;
				case 1601:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingMatcher(); break;
				case 1602:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingUser(); break;
				case 1603:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.EliminationRank(); break;
				case 1604:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.PublishJoinEliminationRacing(); break;
				case 1605:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.PublishStartRound(); break;
				case 1606:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.PublishSubmitEliminationResult(); break;
				case 1607:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.ReplayMap(); break;
				case 1608:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.ReqStartElimination(); break;
				case 1609:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.RequestCollectRacingAward(); break;
				case 1610:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.RequestExitRacing(); break;
				case 1611:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.RequestJoinRacing(); break;
				case 1612:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.RequestSubmitEliminationResult(); break;
				case 1613:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.ResponseCollectRacingAward(); break;
				case 1614:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.ResponseJoinElimination(); break;
				case 1615:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.ResponseSubmitEliminationResult(); break;
				case 1616:  msg = new Lantevan.Jallabex.Protocol.RaceElimination.RspStartElimination(); break;
				// RaceGloryChallenge group, 1700 to 1724. It has 25 cases, matching the 25 add
				// calls in its block.
				case 1700:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCAwardBean(); break;
				case 1701:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCAwardPair(); break;
				case 1702:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCBeanDetail(); break;
				case 1703:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCBeanInit(); break;
				case 1704:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCBestReplays(); break;
				case 1705:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCChallengedInfo(); break;
				case 1706:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCHistoryBean(); break;
				case 1707:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCTierRecord(); break;
				case 1708:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCUserBasic(); break;
				case 1709:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GloryChallengedHistory(); break;
				case 1710:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.GloryChallenger(); break;
				case 1711:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCAdvertiseComplete(); break;
				case 1712:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCHistory(); break;
				case 1713:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCReplay(); break;
				case 1714:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCRevenge(); break;
				case 1715:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCSearchOpp(); break;
				case 1716:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCStart(); break;
				case 1717:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.ReqGCSubmitResult(); break;
				case 1718:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCAdvertiseComplete(); break;
				case 1719:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCHistory(); break;
				case 1720:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCReplay(); break;
				case 1721:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCRevenge(); break;
				case 1722:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCSearchOpp(); break;
				case 1723:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCStart(); break;
				case 1724:  msg = new Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCSubmitResult(); break;
				// RaceManualElimination group, only three cases. 1803 and every other code up to
				// 1899 go to the default case.
				case 1800:  msg = new Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationDelete(); break;
				case 1801:  msg = new Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationFillAI(); break;
				case 1802:  msg = new Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationRound(); break;
				// RaceRank group, 1900 to 1912.
				case 1900:  msg = new Lantevan.Jallabex.Protocol.RaceRank.PublishRankDown(); break;
				case 1901:  msg = new Lantevan.Jallabex.Protocol.RaceRank.PublishRankEnd(); break;
				case 1902:  msg = new Lantevan.Jallabex.Protocol.RaceRank.RankBean(); break;
				case 1903:  msg = new Lantevan.Jallabex.Protocol.RaceRank.RankBeanSameTime(); break;
				case 1904:  msg = new Lantevan.Jallabex.Protocol.RaceRank.RankRacingDetail(); break;
				case 1905:  msg = new Lantevan.Jallabex.Protocol.RaceRank.ReqJoinRank(); break;
				case 1906:  msg = new Lantevan.Jallabex.Protocol.RaceRank.ReqRankList(); break;
				case 1907:  msg = new Lantevan.Jallabex.Protocol.RaceRank.ReqStartRank(); break;
				case 1908:  msg = new Lantevan.Jallabex.Protocol.RaceRank.ReqSubmitRankResult(); break;
				case 1909:  msg = new Lantevan.Jallabex.Protocol.RaceRank.RspJoinRank(); break;
				case 1910:  msg = new Lantevan.Jallabex.Protocol.RaceRank.RspRankList(); break;
				case 1911:  msg = new Lantevan.Jallabex.Protocol.RaceRank.RspStartRank(); break;
				case 1912:  msg = new Lantevan.Jallabex.Protocol.RaceRank.RspSubmitRankResult(); break;
				// RaceVs3 group, 2000 to 2030, 31 cases.
				case 2000:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.LadderUpResult(); break;
				case 2001:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.PublishAttacked(); break;
				case 2002:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.ReqBuyTool(); break;
				case 2003:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.ReqCollectUserVs3SortAward(); break;
				case 2004:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.ReqGetUserVs3Rank(); break;
				case 2005:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3CarOrder(); break;
				case 2006:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3Join(); break;
				case 2007:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3Replay(); break;
				case 2008:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3Start(); break;
				case 2009:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.ReqVs3Submit(); break;
				case 2010:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.RspBuyTool(); break;
				case 2011:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.RspCollectUserVs3SortAward(); break;
				case 2012:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.RspGetUserVs3Rank(); break;
				case 2013:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.RspVs3CarOrder(); break;
				case 2014:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.RspVs3Join(); break;
				case 2015:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.RspVs3Replay(); break;
				case 2016:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.RspVs3Start(); break;
				case 2017:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.RspVs3Submit(); break;
				case 2018:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.StoreOppUserSnap(); break;
				case 2019:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3DefenceInfo(); break;
				case 2020:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3Detail(); break;
				case 2021:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3RaceInfo(); break;
				case 2022:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3UserCar(); break;
				case 2023:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3UserReplay(); break;
				case 2024:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.StoreVs3UserTool(); break;
				case 2025:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.UserTool(); break;
				case 2026:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.Vs3DefenceInfo(); break;
				case 2027:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.Vs3HistoryBean(); break;
				case 2028:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.Vs3SingleRace(); break;
				case 2029:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.Vs3ToolInfo(); break;
				case 2030:  msg = new Lantevan.Jallabex.Protocol.RaceVs3.VsUserBean(); break;
				// UniqueCode group, 2100 to 2113. 2113 is the highest value any case accepts, so
				// every larger code returns null.
				case 2100:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.ReqClearAllEqCode(); break;
				case 2101:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.ReqCodeFromOldEq(); break;
				case 2102:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.ReqGenCode4User(); break;
				case 2103:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.ReqGetUniqueCode(); break;
				case 2104:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.ReqUseCodeOnNewEq(); break;
				case 2105:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.ReqUseUniqueCode(); break;
				case 2106:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.RspClearAllEqCode(); break;
				case 2107:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.RspCodeFromOldEq(); break;
				case 2108:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.RspGenCode4User(); break;
				case 2109:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.RspGetUniqueCode(); break;
				case 2110:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.RspUseCodeOnNewEq(); break;
				case 2111:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.RspUserUniqueCode(); break;
				case 2112:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.StoreEqCode(); break;
				case 2113:  msg = new Lantevan.Jallabex.Protocol.UniqueCode.VersionCompensate(); break;
				// Common cases 200 to 251, in the "JallaBex" namespace spelling.
				case 200:  msg = new Lantevan.JallaBex.Protocol.Common.Award(); break;
				case 201:  msg = new Lantevan.JallaBex.Protocol.Common.AwardCar(); break;
				case 202:  msg = new Lantevan.JallaBex.Protocol.Common.AwardStuff(); break;
				case 203:  msg = new Lantevan.JallaBex.Protocol.Common.CustomProperty(); break;
				case 204:  msg = new Lantevan.JallaBex.Protocol.Common.IAPItem(); break;
				case 205:  msg = new Lantevan.JallaBex.Protocol.Common.IMMessage(); break;
				case 206:  msg = new Lantevan.JallaBex.Protocol.Common.IMUser(); break;
				case 207:  msg = new Lantevan.JallaBex.Protocol.Common.IntPair(); break;
				case 208:  msg = new Lantevan.JallaBex.Protocol.Common.LeagueAward(); break;
				case 209:  msg = new Lantevan.JallaBex.Protocol.Common.LvUpResult(); break;
				case 210:  msg = new Lantevan.JallaBex.Protocol.Common.PublishAccountFill(); break;
				case 211:  msg = new Lantevan.JallaBex.Protocol.Common.PublishRealTimeInfo(); break;
				case 212:  msg = new Lantevan.JallaBex.Protocol.Common.PurchaseTokenInfo(); break;
				case 213:  msg = new Lantevan.JallaBex.Protocol.Common.PVPAward(); break;
				case 214:  msg = new Lantevan.JallaBex.Protocol.Common.RefreshIAPItems(); break;
				case 215:  msg = new Lantevan.JallaBex.Protocol.Common.ReputationLevel(); break;
				case 216:  msg = new Lantevan.JallaBex.Protocol.Common.ReqAdvertiseComplete(); break;
				case 217:  msg = new Lantevan.JallaBex.Protocol.Common.ReqAdvertiseInit(); break;
				case 218:  msg = new Lantevan.JallaBex.Protocol.Common.ReqAwardAction(); break;
				case 219:  msg = new Lantevan.JallaBex.Protocol.Common.ReqCloseGlobalMsg(); break;
				case 220:  msg = new Lantevan.JallaBex.Protocol.Common.ReqCollectActionAward(); break;
				case 221:  msg = new Lantevan.JallaBex.Protocol.Common.ReqCompleteOfferwall(); break;
				case 222:  msg = new Lantevan.JallaBex.Protocol.Common.ReqCustomProperty(); break;
				case 223:  msg = new Lantevan.JallaBex.Protocol.Common.ReqGetMarkAward(); break;
				case 224:  msg = new Lantevan.JallaBex.Protocol.Common.ReqOpenGlobalMsg(); break;
				case 225:  msg = new Lantevan.JallaBex.Protocol.Common.ReqRegGcmCode(); break;
				case 226:  msg = new Lantevan.JallaBex.Protocol.Common.ReqResend(); break;
				case 227:  msg = new Lantevan.JallaBex.Protocol.Common.ReqRSToken(); break;
				case 228:  msg = new Lantevan.JallaBex.Protocol.Common.RequestAssetVersion(); break;
				case 229:  msg = new Lantevan.JallaBex.Protocol.Common.RequestRegMsg(); break;
				case 230:  msg = new Lantevan.JallaBex.Protocol.Common.RequestThirdPartyIAP(); break;
				case 231:  msg = new Lantevan.JallaBex.Protocol.Common.RequestUnRegTopicMsg(); break;
				case 232:  msg = new Lantevan.JallaBex.Protocol.Common.RspAdvertiseComplete(); break;
				case 233:  msg = new Lantevan.JallaBex.Protocol.Common.RspAdvertiseInit(); break;
				case 234:  msg = new Lantevan.JallaBex.Protocol.Common.RspAwardAction(); break;
				case 235:  msg = new Lantevan.JallaBex.Protocol.Common.RspCollectActionAward(); break;
				case 236:  msg = new Lantevan.JallaBex.Protocol.Common.RspCompleteOfferwall(); break;
				case 237:  msg = new Lantevan.JallaBex.Protocol.Common.RspCustomProperty(); break;
				case 238:  msg = new Lantevan.JallaBex.Protocol.Common.RspGetMarkAward(); break;
				case 239:  msg = new Lantevan.JallaBex.Protocol.Common.RspOpenGlobalMsg(); break;
				case 240:  msg = new Lantevan.JallaBex.Protocol.Common.RspRefreshIAPItems(); break;
				case 241:  msg = new Lantevan.JallaBex.Protocol.Common.RspRegMsg(); break;
				case 242:  msg = new Lantevan.JallaBex.Protocol.Common.RspResend(); break;
				case 243:  msg = new Lantevan.JallaBex.Protocol.Common.RspToken(); break;
				case 244:  msg = new Lantevan.JallaBex.Protocol.Common.SharedReplayInfo(); break;
				case 245:  msg = new Lantevan.JallaBex.Protocol.Common.StoreActionAward(); break;
				case 246:  msg = new Lantevan.JallaBex.Protocol.Common.StoreActionAwardBean(); break;
				case 247:  msg = new Lantevan.JallaBex.Protocol.Common.StoreAdvertiseCnt(); break;
				case 248:  msg = new Lantevan.JallaBex.Protocol.Common.StoreAdvertiseInfo(); break;
				case 249:  msg = new Lantevan.JallaBex.Protocol.Common.StoreIapFirstRecord(); break;
				case 250:  msg = new Lantevan.JallaBex.Protocol.Common.StorePopAdvertiseCnt(); break;
				// End of the Common cases at 251. As in the constructor, 252 to 299 have no class
				// and fall through to the default.
				case 251:  msg = new Lantevan.JallaBex.Protocol.Common.ToolCnt(); break;
				// From here the cases go back to the "Jallabex" spelling, starting with Config at
				// 300 and Error at 400. Each of those has two cases, so 302 and 402 return null.
				case 300:  msg = new Lantevan.Jallabex.Protocol.Config.ColorInfo(); break;
				case 301:  msg = new Lantevan.Jallabex.Protocol.Config.DecalInfo(); break;
				case 400:  msg = new Lantevan.Jallabex.Protocol.Error.ServerError(); break;
				case 401:  msg = new Lantevan.Jallabex.Protocol.Error.ServerWarning(); break;
				// GameData group, 500 to 506, seven cases matching the constructor's seven add
				// calls.
				case 500:  msg = new Lantevan.Jallabex.Protocol.GameData.CourseAward(); break;
				case 501:  msg = new Lantevan.Jallabex.Protocol.GameData.PvpDollorData(); break;
				case 502:  msg = new Lantevan.Jallabex.Protocol.GameData.ServerGameData(); break;
				case 503:  msg = new Lantevan.Jallabex.Protocol.GameData.SpreadData(); break;
				case 504:  msg = new Lantevan.Jallabex.Protocol.GameData.ToolInfo(); break;
				case 505:  msg = new Lantevan.Jallabex.Protocol.GameData.UpgradeCoinPair(); break;
				case 506:  msg = new Lantevan.Jallabex.Protocol.GameData.UpgradeMaster(); break;
				// GuildHelp group, 600 to 619.
				case 600:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.PublishAssemblySpeedUp(); break;
				case 601:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.PublishWantGuildHelp(); break;
				case 602:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.ReqGetGuildIapGift(); break;
				case 603:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.ReqGiveGuildHelp(); break;
				case 604:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.ReqGuildHelpList(); break;
				case 605:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.ReqGuildIapGiftCnt(); break;
				case 606:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.ReqListGuildIapGifts(); break;
				case 607:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.ReqWantGuildHelp(); break;
				case 608:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.RspGetGuildIapGift(); break;
				case 609:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.RspGiveGuildHelp(); break;
				case 610:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.RspGuildHelpList(); break;
				case 611:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.RspGuildIapGiftCnt(); break;
				case 612:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.RspListGuildIapGifts(); break;
				case 613:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.RspWantGuildHelp(); break;
				case 614:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildHelpBean(); break;
				case 615:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildHelpDetail(); break;
				case 616:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildHelpSimpleBean(); break;
				case 617:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildIapGiftBean(); break;
				case 618:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.StoreGuildIapGiftsDetail(); break;
				case 619:  msg = new Lantevan.Jallabex.Protocol.GuildHelp.StoreUserGuildGiftsSet(); break;
				// The Race group, 900 to 914, comes here before RaceApproach and Manage, even
				// though 800 is lower. The switch is not in numeric order, so check by value, not
				// by position, that a code is present.
				case 900:  msg = new Lantevan.Jallabex.Protocol.Race.CarOperator(); break;
				case 901:  msg = new Lantevan.Jallabex.Protocol.Race.CarReplayData(); break;
				case 902:  msg = new Lantevan.Jallabex.Protocol.Race.RaceCounter(); break;
				case 903:  msg = new Lantevan.Jallabex.Protocol.Race.RacingInfo(); break;
				case 904:  msg = new Lantevan.Jallabex.Protocol.Race.RacingInfoHeader(); break;
				case 905:  msg = new Lantevan.Jallabex.Protocol.Race.RacingTier(); break;
				case 906:  msg = new Lantevan.Jallabex.Protocol.Race.ReqOneRacingInfo(); break;
				case 907:  msg = new Lantevan.Jallabex.Protocol.Race.ReqRacingInfo(); break;
				case 908:  msg = new Lantevan.Jallabex.Protocol.Race.ReqSharedReplays(); break;
				case 909:  msg = new Lantevan.Jallabex.Protocol.Race.RequestReplay(); break;
				case 910:  msg = new Lantevan.Jallabex.Protocol.Race.RspRacingInfo(); break;
				case 911:  msg = new Lantevan.Jallabex.Protocol.Race.RspSharedReplays(); break;
				case 912:  msg = new Lantevan.Jallabex.Protocol.Race.StoreRacingCounter(); break;
				case 913:  msg = new Lantevan.Jallabex.Protocol.Race.StoreRacingInfo(); break;
				case 914:  msg = new Lantevan.Jallabex.Protocol.Race.StoreRacingInfoMap(); break;
				// RaceApproach group, 1000 to 1014.
				case 1000:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.ActTaskDetail(); break;
				case 1001:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.ActTaskInfo(); break;
				case 1002:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.ActTaskMap(); break;
				case 1003:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.ActTaskVar(); break;
				case 1004:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.ApproachDetail(); break;
				case 1005:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.ApproachNpcBean(); break;
				case 1006:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.PublishFinishActTask(); break;
				case 1007:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.ReqApproachSubmit(); break;
				case 1008:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.ReqCollectActTaskAward(); break;
				case 1009:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.ReqQueryActTask(); break;
				case 1010:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.RspApproachSubmit(); break;
				case 1011:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.RspCollectActTaskAward(); break;
				case 1012:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.RspQueryActTask(); break;
				case 1013:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.StoreUserApproach(); break;
				case 1014:  msg = new Lantevan.Jallabex.Protocol.RaceApproach.UserActTaskTypeBean(); break;
				// Manage group, 800 to 828, placed after the 1000s. Placement has no effect, but a
				// case added for 829 must not repeat a value already used elsewhere in the switch,
				// which the compiler would reject as a duplicate case label.
				case 800:  msg = new Lantevan.Jallabex.Protocol.Manage.PublishForbidUserTalk(); break;
				case 801:  msg = new Lantevan.Jallabex.Protocol.Manage.PublishUpdateExp(); break;
				case 802:  msg = new Lantevan.Jallabex.Protocol.Manage.PublishUpdateGlory(); break;
				case 803:  msg = new Lantevan.Jallabex.Protocol.Manage.PublishUpdateMoney(); break;
				case 804:  msg = new Lantevan.Jallabex.Protocol.Manage.RefreshConfig(); break;
				case 805:  msg = new Lantevan.Jallabex.Protocol.Manage.ReqAllUserImpeach(); break;
				case 806:  msg = new Lantevan.Jallabex.Protocol.Manage.ReqBanUser(); break;
				case 807:  msg = new Lantevan.Jallabex.Protocol.Manage.ReqImpeach(); break;
				case 808:  msg = new Lantevan.Jallabex.Protocol.Manage.ReqPutGcmMsg(); break;
				case 809:  msg = new Lantevan.Jallabex.Protocol.Manage.RequestUpdateExp(); break;
				case 810:  msg = new Lantevan.Jallabex.Protocol.Manage.RequestUpdateGlory(); break;
				case 811:  msg = new Lantevan.Jallabex.Protocol.Manage.RequestUpdateMoney(); break;
				case 812:  msg = new Lantevan.Jallabex.Protocol.Manage.RequestUpdateMoneyAll(); break;
				case 813:  msg = new Lantevan.Jallabex.Protocol.Manage.ReqUnbanUser(); break;
				case 814:  msg = new Lantevan.Jallabex.Protocol.Manage.ReqUserBannedDetail(); break;
				case 815:  msg = new Lantevan.Jallabex.Protocol.Manage.ReqUserImpeachedDetail(); break;
				case 816:  msg = new Lantevan.Jallabex.Protocol.Manage.ResponseUpdateExp(); break;
				case 817:  msg = new Lantevan.Jallabex.Protocol.Manage.ResponseUpdateGlory(); break;
				case 818:  msg = new Lantevan.Jallabex.Protocol.Manage.ResponseUpdateMoney(); break;
				case 819:  msg = new Lantevan.Jallabex.Protocol.Manage.RspAllUserImpeach(); break;
				case 820:  msg = new Lantevan.Jallabex.Protocol.Manage.RspBanUser(); break;
				case 821:  msg = new Lantevan.Jallabex.Protocol.Manage.RspImpeach(); break;
				case 822:  msg = new Lantevan.Jallabex.Protocol.Manage.RspUnbanUser(); break;
				case 823:  msg = new Lantevan.Jallabex.Protocol.Manage.RspUserBannedDetail(); break;
				case 824:  msg = new Lantevan.Jallabex.Protocol.Manage.RspUserImpeachedDetail(); break;
				case 825:  msg = new Lantevan.Jallabex.Protocol.Manage.StoreImpeachBean(); break;
				case 826:  msg = new Lantevan.Jallabex.Protocol.Manage.StoreUserForbiddenDetail(); break;
				case 827:  msg = new Lantevan.Jallabex.Protocol.Manage.StoreUserImpeachedDetail(); break;
				// 828 is the last Manage case. Codes 829 to 899 reach the default.
				case 828:  msg = new Lantevan.Jallabex.Protocol.Manage.StoreUserKillDetail(); break;
				// Logon cases 700 to 708, in the lowercase "jallabex.protocol" namespace used
				// by the constructor.
				case 700:  msg = new Lantevan.jallabex.protocol.Logon.BindDetail(); break;
				case 701:  msg = new Lantevan.jallabex.protocol.Logon.BindRequest(); break;
				case 702:  msg = new Lantevan.jallabex.protocol.Logon.BindResponse(); break;
				case 703:  msg = new Lantevan.jallabex.protocol.Logon.LogonRequest(); break;
				case 704:  msg = new Lantevan.jallabex.protocol.Logon.LogonResponse(); break;
				case 705:  msg = new Lantevan.jallabex.protocol.Logon.UnbindRequest(); break;
				case 706:  msg = new Lantevan.jallabex.protocol.Logon.UnbindResponse(); break;
				case 707:  msg = new Lantevan.jallabex.protocol.Logon.ZReqBind(); break;
				case 708:  msg = new Lantevan.jallabex.protocol.Logon.ZRspBind(); break;
				// Cloudfile group, 100 to 106, near the end of the switch although its codes are
				// among the lowest.
				case 100:  msg = new Lantevan.Jallabex.Protocol.Cloudfile.AvatarFileInfoMapper(); break;
				case 101:  msg = new Lantevan.Jallabex.Protocol.Cloudfile.CloudFile(); break;
				case 102:  msg = new Lantevan.Jallabex.Protocol.Cloudfile.DeleteFile(); break;
				case 103:  msg = new Lantevan.Jallabex.Protocol.Cloudfile.RequestFile(); break;
				case 104:  msg = new Lantevan.Jallabex.Protocol.Cloudfile.RequestSubmitFile(); break;
				case 105:  msg = new Lantevan.Jallabex.Protocol.Cloudfile.ResponseSubmitFile(); break;
				case 106:  msg = new Lantevan.Jallabex.Protocol.Cloudfile.RspDeleteFile(); break;
				// Client group, 1 to 4, in the "JallaBex" spelling like the Common cases.
				case 1:  msg = new Lantevan.JallaBex.Protocol.Client.FriendChatCache(); break;
				case 2:  msg = new Lantevan.JallaBex.Protocol.Client.PrivateChatCache(); break;
				case 3:  msg = new Lantevan.JallaBex.Protocol.Client.PrivateChatMsg(); break;
				case 4:  msg = new Lantevan.JallaBex.Protocol.Client.TutorialCustomData(); break;

			// Codes without a case end here: 0, negative values, gaps such as 5 to 99, 107 to 199
			// or 1322 to 1399, and anything above 2113. msg stays null and the Read below is
			// skipped.
			default: msg = null; break;
			}

			// Without this null check, the call to Read on a null msg would throw
			// NullReferenceException for an unknown code instead of returning null.
			if ( msg!=null )
			{
				// Read fills the new object's fields from the compact-protocol bytes and stops at
				// the end of the struct, leaving any later bytes in the stream unread. Malformed
				// or truncated data, including an empty array, is not handled here. Whatever Read
				// throws reaches the caller, and no partly filled message is returned.
				msg.Read(iprot);
			}
			// The result is typed as TBase, so a caller that needs the concrete class has to cast
			// it. The code passed in tells the caller which class to expect; for example, 1245
			// gives RaceBasic.ResponseInit.
			return msg;
		}
	}
}
