/*
 * Routes a decoded Thrift message to a handler chosen by an integer index. dispatch asks
 * msgFactory for the index of msg and switches on it. It casts msg to the concrete protocol type
 * paired with that index in the case label, then calls the onMessage overload for that type with
 * msg and the caller's obj. The index-to-type pairing exists only in these case labels, so it has
 * to agree with what msgFactory.getIndex returns; if the two disagree, the cast throws
 * InvalidCastException at run time. Indexes without a label fall to default and nothing is called.
 */
using Thrift.Protocol;
using com.ft.core;

using Lantevan.JallaBex.Protocol.Client;
using Lantevan.Jallabex.Protocol.Cloudfile;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Config;
using Lantevan.Jallabex.Protocol.Error;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.GuildHelp;
using Lantevan.jallabex.protocol.Logon;
using Lantevan.Jallabex.Protocol.Manage;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceGloryChallenge;
using Lantevan.Jallabex.Protocol.RaceManualElimination;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.Jallabex.Protocol.UniqueCode;

using Lantevan.JallaBex.Messages;

namespace Lantevan.JallaBex.Messages
{
	public partial class MessageCracker : IGameMessageCracker
	{
		/// <summary>
		/// Handles one message per call. msg is the only argument this method inspects. obj is
		/// handed unchanged to whichever onMessage overload runs and is not read here, so its
		/// meaning is settled between the handlers and whoever calls dispatch. The call is
		/// synchronous and returns only after the chosen handler returns. Nothing here catches
		/// exceptions, so a handler's exception, or an InvalidCastException from a mismatched case,
		/// propagates to the caller of dispatch.
		/// </summary>
		public void dispatch (TBase msg,object obj)
		{
			// The branch is chosen by this number, not by testing the runtime type of msg, so
			// getIndex alone decides routing; whatever it returns is treated like any other index.
			// Example: if getIndex returns 1212, the case 1212 branch casts msg to RequestInit and
			// calls onMessage with it, and no other branch runs.
			int idx = msgFactory.getIndex (msg);
			// A switch on int constants selects the label by value, so the textual order of cases
			// does not matter: 100 to 106 are written before 1 to 4 and still route the same. C#
			// rejects duplicate labels at compile time, which keeps each index tied to at most one
			// type. Each non-empty section must end in break because falling through is not
			// allowed. All 528 labelled cases share the same cast, call and break shape.
			switch(idx)
			{
				// Labels form bands that begin at multiples of 100 and run through consecutive
				// numbers; this band holds seven cases, 100 through 106. Numbers between bands
				// have no label, so an index of 107, for instance, skips every branch and reaches
				// default.
				case 100:
					// The cast is what makes the right handler run. Overload resolution for
					// onMessage uses the static type of the argument, and msg is statically only a
					// TBase, so the compiler needs the cast to pick the AvatarFileInfoMapper
					// overload. At run time the cast also checks that msg really is an
					// AvatarFileInfoMapper and throws InvalidCastException before the handler
					// starts if it is not.
					onMessage((AvatarFileInfoMapper)msg,obj);
					break;
				case 101:
					// Each case stands alone. Deleting the 101 label would send CloudFile messages
					// to default without affecting 100 or 102. Adding a label needs only a new
					// case whose number getIndex actually returns for that type.
					onMessage((CloudFile)msg,obj);
					break;
				case 102:
					onMessage((DeleteFile)msg,obj);
					break;
				case 103:
					onMessage((RequestFile)msg,obj);
					break;
				case 104:
					onMessage((RequestSubmitFile)msg,obj);
					break;
				case 105:
					onMessage((ResponseSubmitFile)msg,obj);
					break;
				case 106:
					onMessage((RspDeleteFile)msg,obj);
					break;
				// 1 through 4 are the only labels below 100, so 0, negative numbers and 5 to 99
				// all reach default. Example: an index of 2 casts msg to PrivateChatCache and
				// calls its handler, while an index of 5 calls nothing.
				case 1:
					onMessage((FriendChatCache)msg,obj);
					break;
				case 2:
					onMessage((PrivateChatCache)msg,obj);
					break;
				case 3:
					onMessage((PrivateChatMsg)msg,obj);
					break;
				case 4:
					onMessage((TutorialCustomData)msg,obj);
					break;
				// This band runs without a gap from 200 to 251, fifty-two cases. A new type's
				// label must equal the index getIndex produces for it. A number that getIndex
				// never returns leaves the new case unreachable, and reusing one of these numbers
				// will not compile.
				case 200:
					onMessage((Award)msg,obj);
					break;
				case 201:
					onMessage((AwardCar)msg,obj);
					break;
				case 202:
					onMessage((AwardStuff)msg,obj);
					break;
				case 203:
					onMessage((CustomProperty)msg,obj);
					break;
				case 204:
					onMessage((IAPItem)msg,obj);
					break;
				case 205:
					onMessage((IMMessage)msg,obj);
					break;
				case 206:
					onMessage((IMUser)msg,obj);
					break;
				case 207:
					onMessage((IntPair)msg,obj);
					break;
				case 208:
					onMessage((LeagueAward)msg,obj);
					break;
				case 209:
					onMessage((LvUpResult)msg,obj);
					break;
				case 210:
					onMessage((PublishAccountFill)msg,obj);
					break;
				case 211:
					onMessage((PublishRealTimeInfo)msg,obj);
					break;
				case 212:
					onMessage((PurchaseTokenInfo)msg,obj);
					break;
				case 213:
					onMessage((PVPAward)msg,obj);
					break;
				case 214:
					onMessage((RefreshIAPItems)msg,obj);
					break;
				case 215:
					onMessage((ReputationLevel)msg,obj);
					break;
				case 216:
					onMessage((ReqAdvertiseComplete)msg,obj);
					break;
				case 217:
					onMessage((ReqAdvertiseInit)msg,obj);
					break;
				case 218:
					onMessage((ReqAwardAction)msg,obj);
					break;
				case 219:
					onMessage((ReqCloseGlobalMsg)msg,obj);
					break;
				case 220:
					onMessage((ReqCollectActionAward)msg,obj);
					break;
				case 221:
					onMessage((ReqCompleteOfferwall)msg,obj);
					break;
				case 222:
					onMessage((ReqCustomProperty)msg,obj);
					break;
				case 223:
					onMessage((ReqGetMarkAward)msg,obj);
					break;
				case 224:
					onMessage((ReqOpenGlobalMsg)msg,obj);
					break;
				case 225:
					onMessage((ReqRegGcmCode)msg,obj);
					break;
				case 226:
					onMessage((ReqResend)msg,obj);
					break;
				case 227:
					onMessage((ReqRSToken)msg,obj);
					break;
				case 228:
					onMessage((RequestAssetVersion)msg,obj);
					break;
				case 229:
					onMessage((RequestRegMsg)msg,obj);
					break;
				case 230:
					onMessage((RequestThirdPartyIAP)msg,obj);
					break;
				case 231:
					onMessage((RequestUnRegTopicMsg)msg,obj);
					break;
				case 232:
					onMessage((RspAdvertiseComplete)msg,obj);
					break;
				case 233:
					onMessage((RspAdvertiseInit)msg,obj);
					break;
				case 234:
					onMessage((RspAwardAction)msg,obj);
					break;
				case 235:
					onMessage((RspCollectActionAward)msg,obj);
					break;
				case 236:
					onMessage((RspCompleteOfferwall)msg,obj);
					break;
				case 237:
					onMessage((RspCustomProperty)msg,obj);
					break;
				case 238:
					onMessage((RspGetMarkAward)msg,obj);
					break;
				case 239:
					onMessage((RspOpenGlobalMsg)msg,obj);
					break;
				case 240:
					onMessage((RspRefreshIAPItems)msg,obj);
					break;
				case 241:
					onMessage((RspRegMsg)msg,obj);
					break;
				case 242:
					onMessage((RspResend)msg,obj);
					break;
				case 243:
					onMessage((RspToken)msg,obj);
					break;
				case 244:
					onMessage((SharedReplayInfo)msg,obj);
					break;
				case 245:
					onMessage((StoreActionAward)msg,obj);
					break;
				case 246:
					onMessage((StoreActionAwardBean)msg,obj);
					break;
				case 247:
					onMessage((StoreAdvertiseCnt)msg,obj);
					break;
				case 248:
					onMessage((StoreAdvertiseInfo)msg,obj);
					break;
				case 249:
					onMessage((StoreIapFirstRecord)msg,obj);
					break;
				case 250:
					onMessage((StorePopAdvertiseCnt)msg,obj);
					break;
				case 251:
					onMessage((ToolCnt)msg,obj);
					break;
				// Two short bands follow: 300 to 301 here and 400 to 401 below. An index such as
				// 302 or 402 matches nothing and is dropped by default.
				case 300:
					onMessage((ColorInfo)msg,obj);
					break;
				case 301:
					onMessage((DecalInfo)msg,obj);
					break;
				case 400:
					// ServerError and ServerWarning take the same cast-and-call path as every
					// other type. dispatch does not stop, throw or return early for them, so any
					// reaction to them happens inside their onMessage overloads.
					onMessage((ServerError)msg,obj);
					break;
				case 401:
					onMessage((ServerWarning)msg,obj);
					break;
				// 500 to 506, seven cases. Example: index 504 casts to ToolInfo. Similarly named
				// types elsewhere, ToolCnt at 251 and UserTool at 2025, have their own indexes and
				// their own branches; nothing here relates them.
				case 500:
					onMessage((CourseAward)msg,obj);
					break;
				case 501:
					onMessage((PvpDollorData)msg,obj);
					break;
				case 502:
					onMessage((ServerGameData)msg,obj);
					break;
				case 503:
					onMessage((SpreadData)msg,obj);
					break;
				case 504:
					onMessage((ToolInfo)msg,obj);
					break;
				case 505:
					onMessage((UpgradeCoinPair)msg,obj);
					break;
				case 506:
					onMessage((UpgradeMaster)msg,obj);
					break;
				// 600 to 619, twenty cases. Request and response types get separate indexes and
				// are dispatched independently: ReqGetGuildIapGift is 602 and RspGetGuildIapGift
				// is 608, and dispatch does nothing to pair one with the other.
				case 600:
					onMessage((PublishAssemblySpeedUp)msg,obj);
					break;
				case 601:
					onMessage((PublishWantGuildHelp)msg,obj);
					break;
				case 602:
					onMessage((ReqGetGuildIapGift)msg,obj);
					break;
				case 603:
					onMessage((ReqGiveGuildHelp)msg,obj);
					break;
				case 604:
					onMessage((ReqGuildHelpList)msg,obj);
					break;
				case 605:
					onMessage((ReqGuildIapGiftCnt)msg,obj);
					break;
				case 606:
					onMessage((ReqListGuildIapGifts)msg,obj);
					break;
				case 607:
					onMessage((ReqWantGuildHelp)msg,obj);
					break;
				case 608:
					onMessage((RspGetGuildIapGift)msg,obj);
					break;
				case 609:
					onMessage((RspGiveGuildHelp)msg,obj);
					break;
				case 610:
					onMessage((RspGuildHelpList)msg,obj);
					break;
				case 611:
					onMessage((RspGuildIapGiftCnt)msg,obj);
					break;
				case 612:
					onMessage((RspListGuildIapGifts)msg,obj);
					break;
				case 613:
					onMessage((RspWantGuildHelp)msg,obj);
					break;
				case 614:
					onMessage((StoreGuildHelpBean)msg,obj);
					break;
				case 615:
					onMessage((StoreGuildHelpDetail)msg,obj);
					break;
				case 616:
					onMessage((StoreGuildHelpSimpleBean)msg,obj);
					break;
				case 617:
					onMessage((StoreGuildIapGiftBean)msg,obj);
					break;
				case 618:
					onMessage((StoreGuildIapGiftsDetail)msg,obj);
					break;
				case 619:
					onMessage((StoreUserGuildGiftsSet)msg,obj);
					break;
				// 700 to 708, nine cases. ZReqBind at 707 and ZRspBind at 708 route exactly like
				// BindRequest at 701.
				case 700:
					onMessage((BindDetail)msg,obj);
					break;
				case 701:
					onMessage((BindRequest)msg,obj);
					break;
				case 702:
					onMessage((BindResponse)msg,obj);
					break;
				case 703:
					// Example trace: getIndex returns 703, control lands here, and msg must really
					// be a LogonRequest. If it is some other type, the cast throws before
					// onMessage is entered, so this handler never receives a wrongly typed
					// message.
					onMessage((LogonRequest)msg,obj);
					break;
				case 704:
					onMessage((LogonResponse)msg,obj);
					break;
				case 705:
					onMessage((UnbindRequest)msg,obj);
					break;
				case 706:
					onMessage((UnbindResponse)msg,obj);
					break;
				case 707:
					onMessage((ZReqBind)msg,obj);
					break;
				case 708:
					onMessage((ZRspBind)msg,obj);
					break;
				// 800 to 828, twenty-nine consecutive cases. Example: 806 casts to ReqBanUser and
				// 820 to RspBanUser, again as two unrelated branches.
				case 800:
					onMessage((PublishForbidUserTalk)msg,obj);
					break;
				case 801:
					onMessage((PublishUpdateExp)msg,obj);
					break;
				case 802:
					onMessage((PublishUpdateGlory)msg,obj);
					break;
				case 803:
					onMessage((PublishUpdateMoney)msg,obj);
					break;
				case 804:
					onMessage((RefreshConfig)msg,obj);
					break;
				case 805:
					onMessage((ReqAllUserImpeach)msg,obj);
					break;
				case 806:
					onMessage((ReqBanUser)msg,obj);
					break;
				case 807:
					onMessage((ReqImpeach)msg,obj);
					break;
				case 808:
					onMessage((ReqPutGcmMsg)msg,obj);
					break;
				case 809:
					onMessage((RequestUpdateExp)msg,obj);
					break;
				case 810:
					onMessage((RequestUpdateGlory)msg,obj);
					break;
				case 811:
					onMessage((RequestUpdateMoney)msg,obj);
					break;
				case 812:
					onMessage((RequestUpdateMoneyAll)msg,obj);
					break;
				case 813:
					onMessage((ReqUnbanUser)msg,obj);
					break;
				case 814:
					onMessage((ReqUserBannedDetail)msg,obj);
					break;
				case 815:
					onMessage((ReqUserImpeachedDetail)msg,obj);
					break;
				case 816:
					onMessage((ResponseUpdateExp)msg,obj);
					break;
				case 817:
					onMessage((ResponseUpdateGlory)msg,obj);
					break;
				case 818:
					onMessage((ResponseUpdateMoney)msg,obj);
					break;
				case 819:
					onMessage((RspAllUserImpeach)msg,obj);
					break;
				case 820:
					onMessage((RspBanUser)msg,obj);
					break;
				case 821:
					onMessage((RspImpeach)msg,obj);
					break;
				case 822:
					onMessage((RspUnbanUser)msg,obj);
					break;
				case 823:
					onMessage((RspUserBannedDetail)msg,obj);
					break;
				case 824:
					onMessage((RspUserImpeachedDetail)msg,obj);
					break;
				case 825:
					onMessage((StoreImpeachBean)msg,obj);
					break;
				case 826:
					onMessage((StoreUserForbiddenDetail)msg,obj);
					break;
				case 827:
					onMessage((StoreUserImpeachedDetail)msg,obj);
					break;
				case 828:
					onMessage((StoreUserKillDetail)msg,obj);
					break;
				// 900 to 914, fifteen cases; 915 to 999 have no label. Example: 910 casts to
				// RspRacingInfo.
				case 900:
					onMessage((CarOperator)msg,obj);
					break;
				case 901:
					onMessage((CarReplayData)msg,obj);
					break;
				case 902:
					onMessage((RaceCounter)msg,obj);
					break;
				case 903:
					onMessage((RacingInfo)msg,obj);
					break;
				case 904:
					onMessage((RacingInfoHeader)msg,obj);
					break;
				case 905:
					onMessage((RacingTier)msg,obj);
					break;
				case 906:
					onMessage((ReqOneRacingInfo)msg,obj);
					break;
				case 907:
					onMessage((ReqRacingInfo)msg,obj);
					break;
				case 908:
					onMessage((ReqSharedReplays)msg,obj);
					break;
				case 909:
					onMessage((RequestReplay)msg,obj);
					break;
				case 910:
					onMessage((RspRacingInfo)msg,obj);
					break;
				case 911:
					onMessage((RspSharedReplays)msg,obj);
					break;
				case 912:
					onMessage((StoreRacingCounter)msg,obj);
					break;
				case 913:
					onMessage((StoreRacingInfo)msg,obj);
					break;
				case 914:
					onMessage((StoreRacingInfoMap)msg,obj);
					break;
				// 1000 to 1014, fifteen cases. The next label after 1014 is 1100, so 1015 to 1099
				// reach default.
				case 1000:
					onMessage((ActTaskDetail)msg,obj);
					break;
				case 1001:
					onMessage((ActTaskInfo)msg,obj);
					break;
				case 1002:
					onMessage((ActTaskMap)msg,obj);
					break;
				case 1003:
					onMessage((ActTaskVar)msg,obj);
					break;
				case 1004:
					onMessage((ApproachDetail)msg,obj);
					break;
				case 1005:
					onMessage((ApproachNpcBean)msg,obj);
					break;
				case 1006:
					onMessage((PublishFinishActTask)msg,obj);
					break;
				case 1007:
					onMessage((ReqApproachSubmit)msg,obj);
					break;
				case 1008:
					onMessage((ReqCollectActTaskAward)msg,obj);
					break;
				case 1009:
					onMessage((ReqQueryActTask)msg,obj);
					break;
				case 1010:
					onMessage((RspApproachSubmit)msg,obj);
					break;
				case 1011:
					onMessage((RspCollectActTaskAward)msg,obj);
					break;
				case 1012:
					onMessage((RspQueryActTask)msg,obj);
					break;
				case 1013:
					onMessage((StoreUserApproach)msg,obj);
					break;
				case 1014:
					onMessage((UserActTaskTypeBean)msg,obj);
					break;
				// The largest band starts here and runs without a gap from 1100 to 1321, 222
				// cases, passing straight through 1200 and 1300. The hundreds digit of an index
				// therefore does not by itself identify a band. The next label after 1321 is 1400,
				// so 1322 to 1399 reach default.
				case 1100:
					onMessage((Achievement)msg,obj);
					break;
				case 1101:
					onMessage((AssemblyDeliverInfo)msg,obj);
					break;
				case 1102:
					onMessage((AssemblyDeliverInfos)msg,obj);
					break;
				case 1103:
					onMessage((BagInit)msg,obj);
					break;
				case 1104:
					onMessage((BagItem)msg,obj);
					break;
				case 1105:
					onMessage((CarDeliverInfo)msg,obj);
					break;
				case 1106:
					onMessage((CarDeliverInfos)msg,obj);
					break;
				case 1107:
					onMessage((CarDiscountProclaim)msg,obj);
					break;
				case 1108:
					onMessage((CarInfo)msg,obj);
					break;
				case 1109:
					onMessage((CarRepairDeliverInfo)msg,obj);
					break;
				case 1110:
					onMessage((CarRepairDeliverInfos)msg,obj);
					break;
				case 1111:
					onMessage((CarTypes)msg,obj);
					break;
				case 1112:
					onMessage((Chest)msg,obj);
					break;
				case 1113:
					onMessage((ChestBean)msg,obj);
					break;
				case 1114:
					onMessage((DecalDiscountProclaim)msg,obj);
					break;
				case 1115:
					onMessage((DiscountCarItem)msg,obj);
					break;
				case 1116:
					onMessage((DiscountDecalItem)msg,obj);
					break;
				case 1117:
					onMessage((DiscountInfo)msg,obj);
					break;
				case 1118:
					onMessage((FirstPayProclaim)msg,obj);
					break;
				case 1119:
					onMessage((FriendInfo)msg,obj);
					break;
				case 1120:
					onMessage((GiftPackageBean)msg,obj);
					break;
				case 1121:
					onMessage((GiftPackages)msg,obj);
					break;
				case 1122:
					onMessage((GiftProclaim)msg,obj);
					break;
				case 1123:
					onMessage((GuildInfo)msg,obj);
					break;
				case 1124:
					onMessage((GuildInfo4Sort)msg,obj);
					break;
				case 1125:
					onMessage((GuildMemberAwardBean)msg,obj);
					break;
				case 1126:
					onMessage((IAPCard)msg,obj);
					break;
				case 1127:
					onMessage((IAPCardRefreshReq)msg,obj);
					break;
				case 1128:
					onMessage((IAPCardRefreshRsp)msg,obj);
					break;
				case 1129:
					onMessage((IAPCardUseTodayReq)msg,obj);
					break;
				case 1130:
					onMessage((IAPCardUseTodayRsp)msg,obj);
					break;
				case 1131:
					onMessage((IAPGiftCar)msg,obj);
					break;
				case 1132:
					onMessage((IAPGiftItem)msg,obj);
					break;
				case 1133:
					onMessage((IllegalGoods)msg,obj);
					break;
				case 1134:
					onMessage((InGuildRankSnap)msg,obj);
					break;
				case 1135:
					onMessage((MoneyUpdateWhenLogon)msg,obj);
					break;
				case 1136:
					onMessage((NewCarProclaim)msg,obj);
					break;
				case 1137:
					onMessage((NewDecalProclaim)msg,obj);
					break;
				case 1138:
					onMessage((NPCEntry)msg,obj);
					break;
				case 1139:
					onMessage((OwnCardBean)msg,obj);
					break;
				case 1140:
					onMessage((PayDiscountProclaim)msg,obj);
					break;
				case 1141:
					onMessage((PrivateInform)msg,obj);
					break;
				case 1142:
					onMessage((PrivateInformBean)msg,obj);
					break;
				case 1143:
					onMessage((ProclaimInfo)msg,obj);
					break;
				case 1144:
					onMessage((PubGuildWeeklyAward)msg,obj);
					break;
				case 1145:
					onMessage((PublishDeleteGuild)msg,obj);
					break;
				case 1146:
					onMessage((PublishFinishTask)msg,obj);
					break;
				case 1147:
					onMessage((PublishGuildAward)msg,obj);
					break;
				case 1148:
					onMessage((PublishJoinGuild)msg,obj);
					break;
				case 1149:
					onMessage((PublishMainTaskProgress)msg,obj);
					break;
				case 1150:
					onMessage((PublishQuitGuild)msg,obj);
					break;
				case 1151:
					onMessage((PublishVIPUpdate)msg,obj);
					break;
				case 1152:
					onMessage((RefreshDiscountInfo)msg,obj);
					break;
				case 1153:
					onMessage((RepCpntFit)msg,obj);
					break;
				case 1154:
					onMessage((RepCpntUnFit)msg,obj);
					break;
				case 1155:
					onMessage((ReqBagCheck)msg,obj);
					break;
				case 1156:
					onMessage((ReqBagSellItem)msg,obj);
					break;
				case 1157:
					onMessage((ReqBuyFirstCar)msg,obj);
					break;
				case 1158:
					onMessage((ReqCalibrateComfirm)msg,obj);
					break;
				case 1159:
					onMessage((ReqCalibrateInit)msg,obj);
					break;
				case 1160:
					onMessage((ReqCalibrateSlot)msg,obj);
					break;
				case 1161:
					onMessage((ReqCarRepair)msg,obj);
					break;
				case 1162:
					onMessage((ReqCarRepairPick)msg,obj);
					break;
				case 1163:
					onMessage((ReqCarRepairSpeedUp)msg,obj);
					break;
				case 1164:
					onMessage((ReqCollectLadderLvupAward)msg,obj);
					break;
				case 1165:
					onMessage((ReqCollectTaskAward)msg,obj);
					break;
				case 1166:
					onMessage((ReqCollectUserLadderAward)msg,obj);
					break;
				case 1167:
					onMessage((ReqCompleteTutorialTask)msg,obj);
					break;
				case 1168:
					onMessage((ReqCpntOpenChest)msg,obj);
					break;
				case 1169:
					onMessage((ReqCpntOpenPack)msg,obj);
					break;
				case 1170:
					onMessage((ReqCpntStrth)msg,obj);
					break;
				case 1171:
					onMessage((ReqDelPrivateInform)msg,obj);
					break;
				case 1172:
					onMessage((ReqEquipCars)msg,obj);
					break;
				case 1173:
					onMessage((ReqExtendBag)msg,obj);
					break;
				case 1174:
					onMessage((ReqGetDiscountInfo)msg,obj);
					break;
				case 1175:
					onMessage((ReqGetGiftPackage)msg,obj);
					break;
				case 1176:
					onMessage((ReqGetGuildWeeklyRank)msg,obj);
					break;
				case 1177:
					onMessage((ReqGetMaxGiftNum)msg,obj);
					break;
				case 1178:
					onMessage((ReqGetMaxProclaimNum)msg,obj);
					break;
				case 1179:
					onMessage((ReqGetProclaimInfos)msg,obj);
					break;
				case 1180:
					onMessage((ReqGetRandomAvatars)msg,obj);
					break;
				case 1181:
					onMessage((ReqGetUserLadderRank)msg,obj);
					break;
				case 1182:
					onMessage((ReqIGoodsBuy)msg,obj);
					break;
				case 1183:
					onMessage((ReqIGoodsRefresh)msg,obj);
					break;
				case 1184:
					onMessage((ReqIGoodsShow)msg,obj);
					break;
				case 1185:
					onMessage((ReqPraiseCar)msg,obj);
					break;
				case 1186:
					onMessage((ReqPublish)msg,obj);
					break;
				case 1187:
					onMessage((ReqPublishPrivateInform)msg,obj);
					break;
				case 1188:
					onMessage((ReqPurchaseVipTool)msg,obj);
					break;
				case 1189:
					onMessage((ReqQueryTask)msg,obj);
					break;
				case 1190:
					onMessage((ReqQuickJoinGuild)msg,obj);
					break;
				case 1191:
					onMessage((ReqRefreshOpps)msg,obj);
					break;
				case 1192:
					onMessage((ReqTaskRefresh)msg,obj);
					break;
				case 1193:
					onMessage((RequestApproveFriend)msg,obj);
					break;
				case 1194:
					onMessage((RequestBuyCar)msg,obj);
					break;
				case 1195:
					onMessage((RequestBuyGiftPackage)msg,obj);
					break;
				case 1196:
					onMessage((RequestBuyPower)msg,obj);
					break;
				case 1197:
					onMessage((RequestChangeMainCar)msg,obj);
					break;
				case 1198:
					onMessage((RequestCollectGuildAward)msg,obj);
					break;
				case 1199:
					onMessage((RequestCollectLoginReward)msg,obj);
					break;
				// Here the 1100 band crosses 1200 with no break: 1199 casts to
				// RequestCollectLoginReward and 1200 to RequestCollectUserDailySortAward, and both
				// belong to the same run.
				case 1200:
					onMessage((RequestCollectUserDailySortAward)msg,obj);
					break;
				case 1201:
					onMessage((RequestCollectUserWeeklySortAward)msg,obj);
					break;
				case 1202:
					onMessage((RequestConfigGuild)msg,obj);
					break;
				case 1203:
					onMessage((RequestCreateGuild)msg,obj);
					break;
				case 1204:
					onMessage((RequestDeleteGuild)msg,obj);
					break;
				case 1205:
					onMessage((RequestDesignCar)msg,obj);
					break;
				case 1206:
					onMessage((RequestFitCar)msg,obj);
					break;
				case 1207:
					onMessage((RequestFriend)msg,obj);
					break;
				case 1208:
					onMessage((RequestGetGuildRank)msg,obj);
					break;
				case 1209:
					onMessage((RequestGetUserDailyRank)msg,obj);
					break;
				case 1210:
					onMessage((RequestGetUserWeeklyRank)msg,obj);
					break;
				case 1211:
					onMessage((RequestGuildUnknowUser)msg,obj);
					break;
				case 1212:
					onMessage((RequestInit)msg,obj);
					break;
				case 1213:
					onMessage((RequestJoinGuild)msg,obj);
					break;
				case 1214:
					onMessage((RequestModifyPlate)msg,obj);
					break;
				case 1215:
					onMessage((RequestOtherGarage)msg,obj);
					break;
				case 1216:
					onMessage((RequestPermitJoinGuild)msg,obj);
					break;
				case 1217:
					onMessage((RequestPickupAssembly)msg,obj);
					break;
				case 1218:
					onMessage((RequestPickupCar)msg,obj);
					break;
				case 1219:
					onMessage((RequestQueryGuild)msg,obj);
					break;
				case 1220:
					onMessage((RequestQueryUser)msg,obj);
					break;
				case 1221:
					onMessage((RequestQuitGuild)msg,obj);
					break;
				case 1222:
					onMessage((RequestUpdateAvatar)msg,obj);
					break;
				case 1223:
					onMessage((RequestUpdatePower)msg,obj);
					break;
				case 1224:
					onMessage((RequestUpgradeCar)msg,obj);
					break;
				case 1225:
					onMessage((RequestUploadAvatar)msg,obj);
					break;
				case 1226:
					onMessage((RequestVerifyIAP)msg,obj);
					break;
				case 1227:
					onMessage((ReqUpdateName)msg,obj);
					break;
				case 1228:
					onMessage((ReqVideoAssemblySpeedUp)msg,obj);
					break;
				case 1229:
					onMessage((ResponseApproveFriend)msg,obj);
					break;
				case 1230:
					onMessage((ResponseBuyCar)msg,obj);
					break;
				case 1231:
					onMessage((ResponseBuyGiftPackage)msg,obj);
					break;
				case 1232:
					onMessage((ResponseBuyPower)msg,obj);
					break;
				case 1233:
					onMessage((ResponseCollectGuildAward)msg,obj);
					break;
				case 1234:
					onMessage((ResponseCollectLoginReward)msg,obj);
					break;
				case 1235:
					onMessage((ResponseCollectUserDailySortAward)msg,obj);
					break;
				case 1236:
					onMessage((ResponseCollectUserWeeklySortAward)msg,obj);
					break;
				case 1237:
					onMessage((ResponseDesignCar)msg,obj);
					break;
				case 1238:
					onMessage((ResponseFriend)msg,obj);
					break;
				case 1239:
					onMessage((ResponseGarage)msg,obj);
					break;
				case 1240:
					onMessage((ResponseGetGuildRank)msg,obj);
					break;
				case 1241:
					onMessage((ResponseGetUserDailyRank)msg,obj);
					break;
				case 1242:
					onMessage((ResponseGetUserWeeklyRank)msg,obj);
					break;
				case 1243:
					onMessage((ResponseGuildInfo)msg,obj);
					break;
				case 1244:
					onMessage((ResponseGuildUnknowUser)msg,obj);
					break;
				// ResponseInit is at 1245 while RequestInit is at 1212. Matching request and
				// response types are not adjacent, so find a type's case by its name rather than
				// by its position next to a partner type.
				case 1245:
					onMessage((ResponseInit)msg,obj);
					break;
				case 1246:
					onMessage((ResponseJoinGuild)msg,obj);
					break;
				case 1247:
					onMessage((ResponseModifyPlate)msg,obj);
					break;
				case 1248:
					onMessage((ResponseOtherGarage)msg,obj);
					break;
				case 1249:
					onMessage((ResponsePickupAssembly)msg,obj);
					break;
				case 1250:
					onMessage((ResponsePickupCar)msg,obj);
					break;
				case 1251:
					onMessage((ResponseStatus)msg,obj);
					break;
				case 1252:
					onMessage((ResponseUpdateAvatar)msg,obj);
					break;
				case 1253:
					onMessage((ResponseUpdatePower)msg,obj);
					break;
				case 1254:
					onMessage((ResponseUpgradeCar)msg,obj);
					break;
				case 1255:
					onMessage((ResponseUploadAvatar)msg,obj);
					break;
				case 1256:
					onMessage((ResponseVerifyIAP)msg,obj);
					break;
				case 1257:
					onMessage((RspBagCheck)msg,obj);
					break;
				case 1258:
					onMessage((RspBagSellItem)msg,obj);
					break;
				case 1259:
					onMessage((RspBuyFirstCar)msg,obj);
					break;
				case 1260:
					onMessage((RspCalibrateComfirm)msg,obj);
					break;
				case 1261:
					onMessage((RspCalibrateInit)msg,obj);
					break;
				case 1262:
					onMessage((RspCalibrateSlot)msg,obj);
					break;
				case 1263:
					onMessage((RspCarRepair)msg,obj);
					break;
				case 1264:
					onMessage((RspCarRepairPick)msg,obj);
					break;
				case 1265:
					onMessage((RspCarRepairSpeedUp)msg,obj);
					break;
				case 1266:
					onMessage((RspCollectLadderLvupAward)msg,obj);
					break;
				case 1267:
					onMessage((RspCollectTaskAward)msg,obj);
					break;
				case 1268:
					onMessage((RspCollectUserLadderAward)msg,obj);
					break;
				case 1269:
					onMessage((RspCompleteTutorialTask)msg,obj);
					break;
				case 1270:
					onMessage((RspCpntFit)msg,obj);
					break;
				case 1271:
					onMessage((RspCpntOpenChest)msg,obj);
					break;
				case 1272:
					onMessage((RspCpntOpenPack)msg,obj);
					break;
				case 1273:
					onMessage((RspCpntStrth)msg,obj);
					break;
				case 1274:
					onMessage((RspCpntUnFit)msg,obj);
					break;
				case 1275:
					onMessage((RspDelPrivateInform)msg,obj);
					break;
				case 1276:
					onMessage((RspExtendBag)msg,obj);
					break;
				case 1277:
					onMessage((RspGetGuildWeeklyRank)msg,obj);
					break;
				case 1278:
					onMessage((RspGetMaxGiftNum)msg,obj);
					break;
				case 1279:
					onMessage((RspGetMaxProclaimNum)msg,obj);
					break;
				case 1280:
					onMessage((RspGetProclaimInfos)msg,obj);
					break;
				case 1281:
					onMessage((RspGetRandomAvatars)msg,obj);
					break;
				case 1282:
					onMessage((RspGetUserLadderRank)msg,obj);
					break;
				case 1283:
					onMessage((RspIGoodsBuy)msg,obj);
					break;
				case 1284:
					onMessage((RspIGoodsRefresh)msg,obj);
					break;
				case 1285:
					onMessage((RspIGoodsShow)msg,obj);
					break;
				case 1286:
					onMessage((RspPraiseCar)msg,obj);
					break;
				case 1287:
					onMessage((RspPublish)msg,obj);
					break;
				case 1288:
					onMessage((RspPublishPrivateInform)msg,obj);
					break;
				case 1289:
					onMessage((RspPurchaseVipTool)msg,obj);
					break;
				case 1290:
					onMessage((RspQueryTask)msg,obj);
					break;
				case 1291:
					onMessage((RspRefreshOpps)msg,obj);
					break;
				case 1292:
					onMessage((RspTaskRefresh)msg,obj);
					break;
				case 1293:
					onMessage((RspUpdateName)msg,obj);
					break;
				case 1294:
					onMessage((RspVideoAssemblySpeedUp)msg,obj);
					break;
				case 1295:
					onMessage((SimpleEliminatinInfo)msg,obj);
					break;
				case 1296:
					onMessage((SimpleGuildInfo)msg,obj);
					break;
				case 1297:
					onMessage((SortAwardConfig)msg,obj);
					break;
				case 1298:
					onMessage((StoreEquipCars)msg,obj);
					break;
				case 1299:
					onMessage((StoreGoods)msg,obj);
					break;
				// 1300 also continues the 1100 run rather than opening a new band; the run ends at
				// 1321 with VipTaskInfo.
				case 1300:
					onMessage((StoreGuildAward)msg,obj);
					break;
				case 1301:
					onMessage((StoreIAPCard)msg,obj);
					break;
				case 1302:
					onMessage((StoreUserBag)msg,obj);
					break;
				case 1303:
					onMessage((StoreUserSortAward)msg,obj);
					break;
				case 1304:
					onMessage((StoreUserTutorial)msg,obj);
					break;
				case 1305:
					onMessage((TaskDetail)msg,obj);
					break;
				case 1306:
					onMessage((TaskInfo)msg,obj);
					break;
				case 1307:
					onMessage((TaskVar)msg,obj);
					break;
				case 1308:
					onMessage((TextProclaim)msg,obj);
					break;
				case 1309:
					onMessage((TierAchievement)msg,obj);
					break;
				case 1310:
					onMessage((TierSortDetail)msg,obj);
					break;
				case 1311:
					onMessage((UpdateBean)msg,obj);
					break;
				case 1312:
					onMessage((UserInfo)msg,obj);
					break;
				case 1313:
					onMessage((UserLadderAward)msg,obj);
					break;
				case 1314:
					onMessage((UserLadderUpAward)msg,obj);
					break;
				case 1315:
					onMessage((UserRankBean)msg,obj);
					break;
				case 1316:
					onMessage((UserSortAward)msg,obj);
					break;
				case 1317:
					onMessage((UserTaskTypeBean)msg,obj);
					break;
				case 1318:
					onMessage((VerifyPara)msg,obj);
					break;
				case 1319:
					onMessage((VerifyResult)msg,obj);
					break;
				case 1320:
					onMessage((VIPFavour)msg,obj);
					break;
				case 1321:
					onMessage((VipTaskInfo)msg,obj);
					break;
				// 1400 to 1426, twenty-seven cases. Example: 1414 casts to ReqStartCareer and 1420
				// to RspCareer.
				case 1400:
					onMessage((CareerLevel)msg,obj);
					break;
				case 1401:
					onMessage((CareerNPC)msg,obj);
					break;
				case 1402:
					onMessage((CareerPerformance)msg,obj);
					break;
				case 1403:
					onMessage((CareerRaceDetail)msg,obj);
					break;
				case 1404:
					onMessage((NPCCar)msg,obj);
					break;
				case 1405:
					onMessage((NPCCounterStore)msg,obj);
					break;
				case 1406:
					onMessage((NPCProgressStore)msg,obj);
					break;
				case 1407:
					onMessage((RandomCounterStore)msg,obj);
					break;
				case 1408:
					onMessage((RandomNPC)msg,obj);
					break;
				case 1409:
					onMessage((ReplayThumb)msg,obj);
					break;
				case 1410:
					onMessage((ReqCareer)msg,obj);
					break;
				case 1411:
					onMessage((ReqCareerAdvertiseComplete)msg,obj);
					break;
				case 1412:
					onMessage((ReqCareerInfo)msg,obj);
					break;
				case 1413:
					onMessage((ReqInitRandomRace)msg,obj);
					break;
				case 1414:
					onMessage((ReqStartCareer)msg,obj);
					break;
				case 1415:
					onMessage((ReqStartRandom)msg,obj);
					break;
				case 1416:
					onMessage((ReqSubmitRandomRace)msg,obj);
					break;
				case 1417:
					onMessage((ReqTasteRaceInit)msg,obj);
					break;
				case 1418:
					onMessage((ReqTasteRaceStart)msg,obj);
					break;
				case 1419:
					onMessage((ReqTasteRaceSubmit)msg,obj);
					break;
				case 1420:
					onMessage((RspCareer)msg,obj);
					break;
				case 1421:
					onMessage((RspCareerAdvertiseComplete)msg,obj);
					break;
				case 1422:
					onMessage((RspCareerInfo)msg,obj);
					break;
				case 1423:
					onMessage((RspInitRandomRace)msg,obj);
					break;
				case 1424:
					onMessage((RspSubmitRandomRace)msg,obj);
					break;
				case 1425:
					onMessage((RspTasteRaceInit)msg,obj);
					break;
				case 1426:
					onMessage((RspTasteRaceSubmit)msg,obj);
					break;
				// 1500 to 1513, fourteen cases. Example: 1507 casts to ReqNewChallenge and 1510 to
				// RspNewChallenge.
				case 1500:
					onMessage((ChallengeDetail)msg,obj);
					break;
				case 1501:
					onMessage((ChallengeIDList)msg,obj);
					break;
				case 1502:
					onMessage((ChallengeTimeList)msg,obj);
					break;
				case 1503:
					onMessage((ChallengeUser)msg,obj);
					break;
				case 1504:
					onMessage((RemoveChallengeHistory)msg,obj);
					break;
				case 1505:
					onMessage((ReqChallengeList)msg,obj);
					break;
				case 1506:
					onMessage((ReqGiveUpChallenge)msg,obj);
					break;
				case 1507:
					onMessage((ReqNewChallenge)msg,obj);
					break;
				case 1508:
					onMessage((ReqRefuseChallenge)msg,obj);
					break;
				case 1509:
					onMessage((RspChallengeList)msg,obj);
					break;
				case 1510:
					onMessage((RspNewChallenge)msg,obj);
					break;
				case 1511:
					onMessage((SimpleChallegeBean)msg,obj);
					break;
				case 1512:
					onMessage((SubmitChallengeResult)msg,obj);
					break;
				case 1513:
					onMessage((UserIdList)msg,obj);
					break;
				// 1600 to 1616, seventeen cases; 1617 to 1699 reach default.
				case 1600:
					onMessage((EliminationRacingDetail)msg,obj);
					break;
				case 1601:
					onMessage((EliminationRacingMatcher)msg,obj);
					break;
				case 1602:
					onMessage((EliminationRacingUser)msg,obj);
					break;
				case 1603:
					onMessage((EliminationRank)msg,obj);
					break;
				case 1604:
					onMessage((PublishJoinEliminationRacing)msg,obj);
					break;
				case 1605:
					onMessage((PublishStartRound)msg,obj);
					break;
				case 1606:
					onMessage((PublishSubmitEliminationResult)msg,obj);
					break;
				case 1607:
					onMessage((ReplayMap)msg,obj);
					break;
				case 1608:
					// ReqStartElimination is 1608 and RspStartElimination is 1616; as elsewhere,
					// the two are separate branches with no link between them in dispatch.
					onMessage((ReqStartElimination)msg,obj);
					break;
				case 1609:
					onMessage((RequestCollectRacingAward)msg,obj);
					break;
				case 1610:
					onMessage((RequestExitRacing)msg,obj);
					break;
				case 1611:
					onMessage((RequestJoinRacing)msg,obj);
					break;
				case 1612:
					onMessage((RequestSubmitEliminationResult)msg,obj);
					break;
				case 1613:
					onMessage((ResponseCollectRacingAward)msg,obj);
					break;
				case 1614:
					onMessage((ResponseJoinElimination)msg,obj);
					break;
				case 1615:
					onMessage((ResponseSubmitEliminationResult)msg,obj);
					break;
				case 1616:
					onMessage((RspStartElimination)msg,obj);
					break;
				// 1700 to 1724, twenty-five cases. Example: 1716 casts to ReqGCStart and 1723 to
				// RspGCStart.
				case 1700:
					onMessage((GCAwardBean)msg,obj);
					break;
				case 1701:
					onMessage((GCAwardPair)msg,obj);
					break;
				case 1702:
					onMessage((GCBeanDetail)msg,obj);
					break;
				case 1703:
					onMessage((GCBeanInit)msg,obj);
					break;
				case 1704:
					onMessage((GCBestReplays)msg,obj);
					break;
				case 1705:
					onMessage((GCChallengedInfo)msg,obj);
					break;
				case 1706:
					onMessage((GCHistoryBean)msg,obj);
					break;
				case 1707:
					onMessage((GCTierRecord)msg,obj);
					break;
				case 1708:
					onMessage((GCUserBasic)msg,obj);
					break;
				case 1709:
					onMessage((GloryChallengedHistory)msg,obj);
					break;
				case 1710:
					onMessage((GloryChallenger)msg,obj);
					break;
				case 1711:
					onMessage((ReqGCAdvertiseComplete)msg,obj);
					break;
				case 1712:
					onMessage((ReqGCHistory)msg,obj);
					break;
				case 1713:
					onMessage((ReqGCReplay)msg,obj);
					break;
				case 1714:
					onMessage((ReqGCRevenge)msg,obj);
					break;
				case 1715:
					onMessage((ReqGCSearchOpp)msg,obj);
					break;
				case 1716:
					onMessage((ReqGCStart)msg,obj);
					break;
				case 1717:
					onMessage((ReqGCSubmitResult)msg,obj);
					break;
				case 1718:
					onMessage((RspGCAdvertiseComplete)msg,obj);
					break;
				case 1719:
					onMessage((RspGCHistory)msg,obj);
					break;
				case 1720:
					onMessage((RspGCReplay)msg,obj);
					break;
				case 1721:
					onMessage((RspGCRevenge)msg,obj);
					break;
				case 1722:
					onMessage((RspGCSearchOpp)msg,obj);
					break;
				case 1723:
					onMessage((RspGCStart)msg,obj);
					break;
				case 1724:
					onMessage((RspGCSubmitResult)msg,obj);
					break;
				// 1800 to 1802, three cases; only the 300 and 400 bands, with two cases each, are
				// smaller.
				case 1800:
					onMessage((RequestElimanationDelete)msg,obj);
					break;
				case 1801:
					onMessage((RequestElimanationFillAI)msg,obj);
					break;
				case 1802:
					onMessage((RequestElimanationRound)msg,obj);
					break;
				// 1900 to 1912, thirteen cases. Example: 1905 casts to ReqJoinRank and 1909 to
				// RspJoinRank.
				case 1900:
					onMessage((PublishRankDown)msg,obj);
					break;
				case 1901:
					onMessage((PublishRankEnd)msg,obj);
					break;
				case 1902:
					onMessage((RankBean)msg,obj);
					break;
				case 1903:
					onMessage((RankBeanSameTime)msg,obj);
					break;
				case 1904:
					onMessage((RankRacingDetail)msg,obj);
					break;
				case 1905:
					onMessage((ReqJoinRank)msg,obj);
					break;
				case 1906:
					onMessage((ReqRankList)msg,obj);
					break;
				case 1907:
					onMessage((ReqStartRank)msg,obj);
					break;
				case 1908:
					onMessage((ReqSubmitRankResult)msg,obj);
					break;
				case 1909:
					onMessage((RspJoinRank)msg,obj);
					break;
				case 1910:
					onMessage((RspRankList)msg,obj);
					break;
				case 1911:
					onMessage((RspStartRank)msg,obj);
					break;
				case 1912:
					onMessage((RspSubmitRankResult)msg,obj);
					break;
				// 2000 to 2030, thirty-one cases, the third-largest band after 1100 and 200.
				// Example: 2006 casts to ReqVs3Join and 2014 to RspVs3Join.
				case 2000:
					onMessage((LadderUpResult)msg,obj);
					break;
				case 2001:
					onMessage((PublishAttacked)msg,obj);
					break;
				case 2002:
					onMessage((ReqBuyTool)msg,obj);
					break;
				case 2003:
					onMessage((ReqCollectUserVs3SortAward)msg,obj);
					break;
				case 2004:
					onMessage((ReqGetUserVs3Rank)msg,obj);
					break;
				case 2005:
					onMessage((ReqVs3CarOrder)msg,obj);
					break;
				case 2006:
					onMessage((ReqVs3Join)msg,obj);
					break;
				case 2007:
					onMessage((ReqVs3Replay)msg,obj);
					break;
				case 2008:
					onMessage((ReqVs3Start)msg,obj);
					break;
				case 2009:
					onMessage((ReqVs3Submit)msg,obj);
					break;
				case 2010:
					onMessage((RspBuyTool)msg,obj);
					break;
				case 2011:
					onMessage((RspCollectUserVs3SortAward)msg,obj);
					break;
				case 2012:
					onMessage((RspGetUserVs3Rank)msg,obj);
					break;
				case 2013:
					onMessage((RspVs3CarOrder)msg,obj);
					break;
				case 2014:
					onMessage((RspVs3Join)msg,obj);
					break;
				case 2015:
					onMessage((RspVs3Replay)msg,obj);
					break;
				case 2016:
					onMessage((RspVs3Start)msg,obj);
					break;
				case 2017:
					onMessage((RspVs3Submit)msg,obj);
					break;
				case 2018:
					onMessage((StoreOppUserSnap)msg,obj);
					break;
				case 2019:
					onMessage((StoreVs3DefenceInfo)msg,obj);
					break;
				case 2020:
					onMessage((StoreVs3Detail)msg,obj);
					break;
				case 2021:
					onMessage((StoreVs3RaceInfo)msg,obj);
					break;
				case 2022:
					onMessage((StoreVs3UserCar)msg,obj);
					break;
				case 2023:
					onMessage((StoreVs3UserReplay)msg,obj);
					break;
				case 2024:
					onMessage((StoreVs3UserTool)msg,obj);
					break;
				case 2025:
					onMessage((UserTool)msg,obj);
					break;
				case 2026:
					onMessage((Vs3DefenceInfo)msg,obj);
					break;
				case 2027:
					onMessage((Vs3HistoryBean)msg,obj);
					break;
				case 2028:
					onMessage((Vs3SingleRace)msg,obj);
					break;
				case 2029:
					onMessage((Vs3ToolInfo)msg,obj);
					break;
				case 2030:
					onMessage((VsUserBean)msg,obj);
					break;
				// 2100 to 2113, fourteen cases and the highest labels; any index above 2113
				// reaches default.
				case 2100:
					onMessage((ReqClearAllEqCode)msg,obj);
					break;
				case 2101:
					onMessage((ReqCodeFromOldEq)msg,obj);
					break;
				case 2102:
					onMessage((ReqGenCode4User)msg,obj);
					break;
				case 2103:
					// Example: 2103 casts to ReqGetUniqueCode and 2109 to RspGetUniqueCode, each
					// calling its own overload.
					onMessage((ReqGetUniqueCode)msg,obj);
					break;
				case 2104:
					onMessage((ReqUseCodeOnNewEq)msg,obj);
					break;
				case 2105:
					onMessage((ReqUseUniqueCode)msg,obj);
					break;
				case 2106:
					onMessage((RspClearAllEqCode)msg,obj);
					break;
				case 2107:
					onMessage((RspCodeFromOldEq)msg,obj);
					break;
				case 2108:
					onMessage((RspGenCode4User)msg,obj);
					break;
				case 2109:
					onMessage((RspGetUniqueCode)msg,obj);
					break;
				case 2110:
					onMessage((RspUseCodeOnNewEq)msg,obj);
					break;
				case 2111:
					onMessage((RspUserUniqueCode)msg,obj);
					break;
				case 2112:
					onMessage((StoreEqCode)msg,obj);
					break;
				case 2113:
					// VersionCompensate at 2113 is the last label. A case added after it behaves
					// the same as one placed anywhere else, because order within the switch has no
					// effect.
					onMessage((VersionCompensate)msg,obj);
					break;
				// Every index with no label ends here, including negatives, 0, the gaps between
				// bands and values above 2113. msg is not cast, no handler runs, obj is ignored
				// and dispatch returns normally. An unrecognised message therefore disappears
				// without an exception or any other signal to the caller. From outside, that looks
				// the same as a message that was handled.
				default:
					break;
			}
		}
	}
}
