/*
 * Checks the race physics by building one fixed car model, launching a SpeedHelper at a chosen rpm
 * and stepping it in 0.01 s ticks. Each tick's acceleration, speed, rpm, slip state and gear grade
 * is compared with values worked out from the same numbers through Pull. Static cases then pin
 * CarCalculateUtil's start and shift lights and its attribute spread, and check the tools a
 * replayed race takes. The last tests check Race3v3Util's round result, tool shop and running
 * tools, after loading Race3v3Data's statics through Rounds or Join.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using Xunit;

// The race's speed maths (SpeedHelper over CarDataObject's curve, CarCalculateUtil's lights) and Race3v3Util. Race3v3Util
// works on the game's statics (Race3v3Data, UserProfile), so these run in the engine collection, apart from the booted game.
[Collection("Engine")]
public class RaceTests
{
	// Torque 250..350 N·m up to 3000 rpm, peak 400 at 5000, 360 at 7000, 260 at the 8000 limit.
	// Overall gear ratios 13 .. 4, tyres 0.33 m, 1400 kg, grip 30000 N, 0.2 s shifts.
	private static CarDataObject Model(int grip = 30000)
	{
		// Each coeN pair acts as intercept and slope for rpm up to part[N]. For example, coe1
		// gives 275 + 0.025·5000 = 400 at the peak and coe2 gives 500 − 0.02·5000 = 400, so
		// neighbouring pieces meet at each boundary.
		CarDataObject data = ScriptableObject.CreateInstance<CarDataObject>();
		data.part = new[] { 3000, 5000, 7000, 8000 };
		data.coe0 = new[] { 200f, 0.05f };
		data.coe1 = new[] { 275f, 0.025f };
		data.coe2 = new[] { 500f, -0.02f };
		data.coe3 = new[] { 1060f, -0.1f };
		data.coe4 = new float[0];
		data.transmission = new[] { 13f, 9f, 6.5f, 5f, 4f };
		data.tireRadius = 0.33f;
		data.weightBase = 1400;
		data.gripBase = grip;
		data.gearBase = 0.2f;
		// A region of 200 makes 4800..5200 the perfect window around the 5000 peak; the 5201
		// launch and start-light cases sit just outside it.
		data.PerfectStartRegion = 200;
		// Indexed by nitro level: level 0 adds nothing and level 1 adds 0.3 g.
		data.nitroAccAdd = new[] { 0f, 0.3f };
		return data;
	}

	/// <summary>
	/// The launch rpm is set between Init and BootStrap, and the grade read right after Launch
	/// already differs between 5000 and 5201 rpm.
	/// </summary>
	private static SpeedHelper Launch(CarProfile car, int rpm, ToolsInfo tools = null)
	{
		SpeedHelper helper = new SpeedHelper(car, tools);
		helper.Init();
		helper.engineSpeed = rpm;
		helper.BootStrap();
		return helper;
	}

	/// <summary>
	/// Rebuilds the expected acceleration as wheel force over mass. For example, Pull(400, 0) =
	/// 400·13/0.33/1400 ≈ 11.26 m/s². The ratios and radius must match Model's.
	/// </summary>
	private static float Pull(float torque, int gear, int mass = 1400)
	{
		float[] ratios = { 13f, 9f, 6.5f, 5f, 4f };
		return torque * ratios[gear] / 0.33f / mass;
	}

	private static void DriveUntil(SpeedHelper helper, Func<bool> done)
	{
		// At most 5000 ticks, which is 50 simulated seconds; the assert afterwards turns a
		// condition never reached into a failure rather than an endless loop.
		for (int i = 0; i < 5000 && !done(); i++) helper.CalculateNextSpeed(0.01f);
		Assert.True(done());
	}

	[Fact]
	public void LaunchAtTheTorquePeak_IsPerfectAndPullsWithPeakTorqueThroughFirstGear()
	{
		SpeedHelper helper = Launch(new CarProfile(Model()), 5000);
		// tMaxPoint is the rpm of peak torque, 5000 in Model.
		Assert.Equal(5000, helper.tMaxPoint);
		Assert.True(helper.isPerfectStart);
		Assert.Equal(GearPerformance.Perfect, helper.lastGearPerformance);

		helper.CalculateNextSpeed(0.01f);

		Assert.Equal(Pull(400, 0), helper.accleration, 3);
		// From rest, one 0.01 s tick at ≈11.26 m/s² gives ≈0.1126 m/s.
		Assert.Equal(Pull(400, 0) * 0.01f, helper.GetSpeed(), 4);
		Assert.False(helper.isSlip);
		Assert.False(helper.isClutchBindToEngine);
		// The clutch still slips, so the rpm stays at the launch value.
		Assert.Equal(5000, helper.engineSpeed);
	}

	[Fact]
	public void LaunchAboveTheGreenZone_IsLateAndSpinsTheTyres()
	{
		SpeedHelper helper = Launch(new CarProfile(Model()), 5201);
		Assert.False(helper.isPerfectStart);
		Assert.Equal(GearPerformance.Late, helper.lastGearPerformance);

		helper.CalculateNextSpeed(0.01f);

		Assert.True(helper.isSlip);
		// At 5201 rpm the torque is 500 − 0.02·5201 = 395.98 N·m, a wheel force of ≈15 600 N. That
		// is below the 30 000 N grip, so the slip comes from the late launch. The acceleration is
		// 0.8·395.98·13/0.33/1400 ≈ 8.91 m/s².
		Assert.Equal(Pull(500 - 0.02f * 5201, 0) * 0.8f, helper.accleration, 3);
	}

	[Fact]
	public void WheelForceAboveTheGrip_SpinsAndPullsWithFourFifthsOfTheGrip()
	{
		SpeedHelper helper = Launch(new CarProfile(Model(10000)), 5000);
		helper.CalculateNextSpeed(0.01f);
		Assert.True(helper.isSlip);
		// At peak torque first gear puts ≈15 758 N on the road against 10 000 N of grip, so the
		// car pulls 0.8·10 000/1400 ≈ 5.71 m/s².
		Assert.Equal(10000 * 0.8f / 1400, helper.accleration, 3);
	}

	[Fact]
	public void SlippingClutch_HoldsTheLaunchRpmUntilTheWheelsCatchUp()
	{
		SpeedHelper helper = Launch(new CarProfile(Model()), 5000);
		for (int i = 0; i < 5000 && !helper.isClutchBindToEngine; i++)
		{
			Assert.Equal(5000, helper.engineSpeed);
			helper.CalculateNextSpeed(0.01f);
		}
		Assert.True(helper.isClutchBindToEngine);
		Assert.Equal(helper.clutchSpeed, helper.engineSpeed);
		// After binding, the rpm follows the clutch; the range lets the binding tick carry it up
		// to 100 rpm above the launch.
		Assert.InRange(helper.engineSpeed, 5000, 5100);
	}

	[Fact]
	public void AtTheRevLimit_TheEngineStopsPulling()
	{
		SpeedHelper helper = Launch(new CarProfile(Model()), 5000);
		DriveUntil(helper, () => helper.clutchSpeed == helper.engineSpeedMax);
		float speed = helper.GetSpeed();
		helper.CalculateNextSpeed(0.01f);
		// At the 8000 limit the test expects no drive at all, so the speed holds exactly.
		Assert.Equal(0f, helper.accleration);
		Assert.Equal(speed, helper.GetSpeed());
		Assert.Equal(8000, helper.engineSpeed);
	}

	[Fact]
	public void ShiftAtTheBestPoint_IsPerfectAndTheClutchIsOutForHalfTheShiftTime()
	{
		CarProfile car = new CarProfile(Model());
		SpeedHelper helper = Launch(car, 5000);
		// Gear 0 is first gear, and the best point comes from the car profile.
		int best = car.GetBestShiftPointByGear(0);
		DriveUntil(helper, () => helper.clutchSpeed >= best);

		helper.GearUp();

		Assert.Equal(1, helper.GetCurrentGear());
		Assert.Equal(GearPerformance.Perfect, helper.lastGearPerformance);
		Assert.Equal(helper.clutchSpeed, helper.engineSpeed);
		// With gearBase 0.2 s, a perfect shift keeps the clutch out for 0.1 s, which is ten 0.01 s
		// ticks; the first nine must carry no drive.
		for (int i = 0; i < 9; i++)
		{
			helper.CalculateNextSpeed(0.01f);
			Assert.Equal(0f, helper.accleration);
		}
		// The tenth step may still find a rounding crumb of shift time left.
		for (int i = 0; i < 3; i++) helper.CalculateNextSpeed(0.01f);
		Assert.True(helper.accleration > 0);
	}

	[Fact]
	public void ShiftLongBeforeTheLights_IsEarlyAndTheClutchIsOutForOneAndAHalfShiftTimes()
	{
		SpeedHelper helper = Launch(new CarProfile(Model()), 5000);
		DriveUntil(helper, () => helper.isClutchBindToEngine);

		helper.GearUp();

		Assert.Equal(GearPerformance.Early, helper.lastGearPerformance);
		// An early shift keeps the clutch out for 1.5 × 0.2 = 0.3 s, which is thirty ticks; the
		// first 29 are checked.
		for (int i = 0; i < 29; i++)
		{
			helper.CalculateNextSpeed(0.01f);
			Assert.Equal(0f, helper.accleration);
		}
		for (int i = 0; i < 3; i++) helper.CalculateNextSpeed(0.01f);
		Assert.True(helper.accleration > 0);
	}

	[Fact]
	public void Nitro_AddsTheNitroLevelsPushInG_AndIsSpent_AndNeedsANitroLevel()
	{
		// Without a nitro level the car has no nitro to use.
		Assert.False(Launch(new CarProfile(Model()), 5000).isNitroUseble);
		CarProfile car = new CarProfile(Model());
		car.IncreaseLevel(CarAssembly.Nitro);
		SpeedHelper helper = Launch(car, 5000);
		Assert.True(helper.isNitroUseble);

		helper.UseNitro();
		helper.CalculateNextSpeed(0.01f);

		// Level 1's 0.3 g adds 9.8·0.3 = 2.94 m/s² on top of the peak-torque pull, and the only
		// nitro is then spent.
		Assert.Equal(Pull(400, 0) + 9.8f * 0.3f, helper.accleration, 3);
		Assert.Equal(0, helper.nitroCount);
		Assert.False(helper.isNitroUseble);
	}

	[Fact]
	public void MultiNitroTool_GivesASecondNitroOnceTheFirstHasBurnt()
	{
		CarProfile car = new CarProfile(Model());
		car.IncreaseLevel(CarAssembly.Nitro);
		ToolsInfo tools = new ToolsInfo();
		tools.Add(ToolType.NitroCount);
		SpeedHelper helper = Launch(car, 5000, tools);

		helper.UseNitro();
		// The NitroCount tool adds a second nitro, so one is still left after the first is fired.
		Assert.Equal(1, helper.nitroCount);
		DriveUntil(helper, () => helper.nitroTimeLeft <= 0);
		Assert.True(helper.isNitroUseble);
	}

	[Fact]
	public void EcuTool_RaisesTheTorqueByATenth()
	{
		ToolsInfo tools = new ToolsInfo();
		tools.Add(ToolType.ECU);
		SpeedHelper helper = Launch(new CarProfile(Model()), 5000, tools);
		helper.CalculateNextSpeed(0.01f);
		// 440 is the 400 N·m peak raised by a tenth.
		Assert.Equal(Pull(440, 0), helper.accleration, 3);
	}

	[Fact]
	public void StartLight_IsGreenWithinTheRegionOfTheTorquePeak_RedAbove_FillingFromIdle()
	{
		// With a 5000 peak and a 200 region, 4800 and 5200 both give green light 4 and 5201 gives
		// red 5. Lower rpm give fewer lights.
		Assert.Equal(4, CarCalculateUtil.CalculateStartTipLight(4800, 5000, 200));
		Assert.Equal(4, CarCalculateUtil.CalculateStartTipLight(5200, 5000, 200));
		Assert.Equal(5, CarCalculateUtil.CalculateStartTipLight(5201, 5000, 200));
		Assert.Equal(2, CarCalculateUtil.CalculateStartTipLight(3000, 5000, 200));
		Assert.Equal(0, CarCalculateUtil.CalculateStartTipLight(1000, 5000, 200));
	}

	[Fact]
	public void ShiftLight_FillsTheLastIntervalBeforeTheTarget_AndKeepsAGreenZoneBelowALowRedLine()
	{
		// A 0.5 fraction of the 3000 rpm span from 4000 to 7000 starts filling at 5500, one light
		// per 500 rpm, reaching 3 just below 7000. Then 7000..8999 is green 4 and the 9000 red
		// line is 5.
		Assert.Equal(0, CarCalculateUtil.CalculateTipLight(5499, 4000, 7000, 9000, 0.5f));
		Assert.Equal(1, CarCalculateUtil.CalculateTipLight(5500, 4000, 7000, 9000, 0.5f));
		Assert.Equal(3, CarCalculateUtil.CalculateTipLight(6999, 4000, 7000, 9000, 0.5f));
		Assert.Equal(4, CarCalculateUtil.CalculateTipLight(8999, 4000, 7000, 9000, 0.5f));
		Assert.Equal(5, CarCalculateUtil.CalculateTipLight(9000, 4000, 7000, 9000, 0.5f));
		// Red line under the target: green still spans one light (500 rpm).
		Assert.Equal(4, CarCalculateUtil.CalculateTipLight(7499, 4000, 7000, 6000, 0.5f));
		Assert.Equal(5, CarCalculateUtil.CalculateTipLight(7500, 4000, 7000, 6000, 0.5f));
	}

	[Fact]
	public void AttributeSpread_GivesTenSlotsFromMinToMax()
	{
		List<int> sorted = CarCalculateUtil.CalculateAttributeSpread(10, 40, true);
		// The nine gaps of 30/9 ≈ 3.33 are rounded, for example 13.33 → 13 and 16.67 → 17.
		Assert.Equal(new List<int> { 10, 13, 17, 20, 23, 27, 30, 33, 37, 40 }, sorted);
		List<int> rolled = CarCalculateUtil.CalculateAttributeSpread(10, 40, false);
		// Unsorted, the same ten values come back in some order, so sorting makes them comparable.
		rolled.Sort();
		Assert.Equal(sorted, rolled);
	}

	[Fact]
	public void ReplayedRace_TakesItsToolsFromTheReplay()
	{
		CarReplayData data = new CarReplayData { Operators = new List<CarOperator>(), OwnedTools = new Thrift.Collections.THashSet<ToolType>() };
		data.OwnedTools.Add(ToolType.Wheel);
		RacingLoadSetting setting = new RacingLoadSetting(RacingType.PVP, true, RacingLen.ForthMile);
		// The replay's OwnedTools, here only Wheel, become the opponent's tools.
		setting.oppReplay = CarReplay.From(data);
		Assert.True(setting.oppTools.hasWheel);
		Assert.False(setting.oppTools.hasECU);
		// In a replayed race the player's own tools stay unset.
		Assert.Null(setting.myTools);
	}

	private static void Rounds(int myTime, int oppTime)
	{
		// Only round 0 is filled; the two lists' WholeTime values at the same index decide it.
		Race3v3Data.UpdateMyReplayInfo(new List<CarReplayData> { new CarReplayData { WholeTime = myTime } });
		Race3v3Data.UpdateOppReplayInfo(new List<CarReplayData> { new CarReplayData { WholeTime = oppTime } });
	}

	[Fact]
	public void Race3v3Round_IsLostToAFasterOpponentReplay_AndATieIsMyWin()
	{
		Rounds(10000, 9999);
		Assert.Equal(Race3v3RoundResult.Lose, Race3v3Util.GetReplayRoundResult(0));
		Rounds(10000, 10000);
		// Equal times count as a win for the player.
		Assert.Equal(Race3v3RoundResult.Win, Race3v3Util.GetReplayRoundResult(0));
	}

	private static void Join(Dictionary<Vs3ToolType, UserTool> userTools)
	{
		// Loads Race3v3Data's static base info; the lists are empty so that only UserTools and the
		// ECU offers carry data.
		Race3v3Data.UpdateBaseInfo(new RspVs3Join
		{
			CarList = new List<CarInfo>(),
			OppUserList = new List<VsUserBean>(),
			HistoryList = new List<Vs3HistoryBean>(),
			Rank1Award = new List<LeagueAward>(),
			UserTools = userTools,
			ToolList = new Dictionary<Vs3ToolType, List<Vs3ToolInfo>>
			{
				{ Vs3ToolType.ECU, new List<Vs3ToolInfo> { new Vs3ToolInfo { GoldPrice = 10, ActionTime = 90 }, new Vs3ToolInfo { GoldPrice = 25, ActionTime = 180 } } }
			}
		});
	}

	[Fact]
	public void Race3v3ToolShop_ListsGoldPricesAndHoursOfEachOffer()
	{
		Join(new Dictionary<Vs3ToolType, UserTool>());
		Assert.Equal(new[] { 10, 25 }, Race3v3Util.GetToolShopPriceList(Vs3ToolType.ECU));
		// ActionTime values of 90 and 180 come back as 1.5 and 3 hours, that is, divided by 60.
		Assert.Equal(new[] { 1.5f, 3f }, Race3v3Util.GetToolShopTimeList(Vs3ToolType.ECU));
		// A tool type with no offers in ToolList gives an empty price list.
		Assert.Empty(Race3v3Util.GetToolShopPriceList(Vs3ToolType.Wheel));
	}

	[Fact]
	public void Race3v3ToolsStillRunning_GoIntoTheRace()
	{
		Join(new Dictionary<Vs3ToolType, UserTool>
		{
			{ Vs3ToolType.ECU, new UserTool { ToolType = Vs3ToolType.ECU, RemainSeconds = 600 } },
			{ Vs3ToolType.Wheel, new UserTool { ToolType = Vs3ToolType.Wheel, RemainSeconds = 0 } }
		});
		ToolsInfo tools = Race3v3Util.GetMyToolsInfoInRealTime();
		Assert.True(tools.hasECU);
		Assert.False(tools.hasWheel);
		// The Wheel with 0 seconds left is dropped, so only the ECU, with 600 s remaining, reaches
		// the race.
		Assert.Equal(1, tools.Count);
	}
}
