/*
 * Loads the player's car and, when an opponent profile is set, the opponent's car for a race,
 * takes a small snapshot of each, and hands the result to listeners through
 * delegateOnLoadFinished. LoadResources runs RoutineLoadResources on MainThreadRunner, which fills
 * one Context step by step. Each car goes through LoadCar, RoutineLoadCar and
 * RoutineLoadCarAssembly, which report the built CarAssemblyControl, or null, through a callback.
 * All per-car settings are read from static RacingController state: profiles, tools, replays and
 * AISetting.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 飚车比赛里加载器，包括车模型加载和车辆截屏
/// </summary>
public static class RacingLoader
{
	#region Event && Delegate

	/// <summary>
	/// 加载结束时被调用
	/// 参数为加载的上下文信息
	/// </summary>
	public static event System.Action<Context> delegateOnLoadFinished;

	#endregion

	/// <summary>
	/// Result of one load run. mine and opponent stay null when their car failed to load, and
	/// images holds snapshots under the keys "myCarShot" and "oppCarShot".
	/// </summary>
	public class Context
	{
		/// <summary>
		/// 我的赛车
		/// </summary>
		internal Car mine = null;

		/// <summary>
		/// 对手的赛车 掉线时为Null
		/// </summary>
		internal Car opponent = null;

		/// <summary>
		/// 缓存玩家车辆截屏
		/// </summary>
		public readonly Dictionary< string, TextureRegion > images = new Dictionary<string, TextureRegion>();

		/// <summary>
		/// 玩家车辆截屏
		/// </summary>
		/// <value>The my car shot.</value>
		public TextureRegion myCarShot
		{
			get
			{
				// Returns null when no snapshot was stored, for example when my car failed to
				// load.
				TextureRegion ret = null;
				if ( images.TryGetValue( "myCarShot", out ret ) )
				{
					return ret;
				}

				return null;
			}
		}

		/// <summary>
		/// 电脑车截屏
		/// </summary>
		/// <value>The opp car shot.</value>
		public TextureRegion oppCarShot
		{
			get
			{
				TextureRegion ret = null;
				if ( images.TryGetValue( "oppCarShot", out ret ) )
				{
					return ret;
				}

				return null;
			}
		}
	}

	/// <summary>
	/// Returns the Coroutine so a caller can yield on it until the load finishes and
	/// delegateOnLoadFinished has fired.
	/// </summary>
	public static Coroutine LoadResources()
	{
		return MainThreadRunner.RunCoroutine ( RoutineLoadResources () );
	}

	private static IEnumerator RoutineLoadResources()
	{
		Context ctx = new Context ();

		// 优先加载我的车
		yield return MainThreadRunner.RunCoroutine ( RoutineLoadMyCar ( ctx, RacingController.myCarProfile, RacingController.myToolsInfo ) );
		if ( ctx.mine != null )
		{
			// Set only on success, so a failed load leaves myCar at whatever value it held before.
			myCar = ctx.mine;

			// 初始化完成 截屏
			RenderTexture tex = ShotCar( ctx.mine );
			TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
			region.Init( tex );
			// Each run makes a new Context, so each key is added once and Add does not meet a
			// duplicate.
			ctx.images.Add( "myCarShot", region );
		}

		if ( RacingController.oppCarProfile != null )
		{
			// 加载对手的车
			yield return MainThreadRunner.RunCoroutine( RoutineLoadOppCar( ctx, RacingController.AISetting, RacingController.oppCarProfile, RacingController.oppTools ) );
			if ( ctx.opponent != null )
			{
				// 初始化完成 截屏
				if ( ctx.mine != null )
					ctx.mine.gameObject.SetActive( false );
				// ShotCar moved my car onto the snapshot layer and left it there, so it is hidden
				// here to keep it out of the opponent's picture.
				RenderTexture tex = ShotCar( ctx.opponent );
				TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
				region.Init( tex );
				ctx.images.Add( "oppCarShot", region );
				if ( ctx.mine != null )
					ctx.mine.gameObject.SetActive( true );
			}
		}
		else
		{
			// With no opponent profile, the observer camera uses my car's transform as its
			// opponent target.
			if ( ctx.mine != null )
				SingletonMonoBehaviour<ObserverCamera>.instance.BindOpponent( ctx.mine.transform );
		}

		// Fires after both cars were tried, even when one or both are null.
		delegateOnLoadFinished( ctx );
		yield return 0;
	}

	private static IEnumerator RoutineLoadMyCar( Context ctx, CarProfile carProfile, ToolsInfo toolInfo )
	{
		CarAssemblyControl assemblyCtrl = null;
		// RoutineLoadCar calls this callback before its coroutine ends, so assemblyCtrl is already
		// set when the yield resumes.
		yield return LoadCar( carProfile, toolInfo, ( ctrl ) => {
             assemblyCtrl = ctrl;
		} );

		if ( assemblyCtrl != null )
		{
			assemblyCtrl.LoadSounds();
			assemblyCtrl.EndForLoad();

			Car car = assemblyCtrl.GetComponent<Car>();
			car.RegisteAsMine();

			var binding = assemblyCtrl.gameObject.AddComponent<CarUIBinding>();
			var rigidbody = assemblyCtrl.gameObject.AddComponent<Rigidbody>();
			// A kinematic body is not moved by physics.
			rigidbody.isKinematic = true;
			var collider = assemblyCtrl.gameObject.AddComponent<BoxCollider>();

			// A stored replay puts my car in playback mode. Without one, the car records a replay
			// instead.
			if ( RacingController.myReplay != null )
			{
				car.replayData = RacingController.myReplay;
				car.enableReplayMode = true;
				car.isWriteReplayEnable = false;
			}
			else
			{
				car.replayData = null;
				car.enableReplayMode = false;
				car.isWriteReplayEnable = true;
			}
			ctx.mine = car;
		}
	}

	private static RenderTexture ShotCar( Car car )
	{
		int layer = LayerMask.NameToLayer( "Water" );
		OperatorUtil.SetLayer( car.transform, layer );
		// 160×128 target with a 32-bit depth buffer.
		RenderTexture tex = new RenderTexture ( 160, 128, 32, RenderTextureFormat.ARGB32 );
		// The culling mask has only this layer's bit set (layer n gives 2^n), so only the car is
		// rendered.
		RenderUtil.ShotCarInRacing( tex, 1 << layer, car.transform );
		return tex;
	}

	private static IEnumerator RoutineLoadOppCar( Context ctx, AISetting setting, CarProfile profile, ToolsInfo tools )
	{
		CarAssemblyControl opp = null;
		yield return LoadCar( profile, tools, ( ctrl ) => {
			opp = ctrl;
		} );

		if ( opp != null )
		{
			Car oppCar = opp.GetComponent< Car >();
			
			oppCar.RegisteAsOpp();
			// Replay playback is used only when there is no AI setting and a replay exists. An AI
			// setting adds CarCPU, and any other case records.
			if ( RacingController.AISetting == null && RacingController.oppReplay != null )
			{
				oppCar.replayData = RacingController.oppReplay;
				oppCar.enableReplayMode = true;
				oppCar.isWriteReplayEnable = false;
			}
			else
			{
				oppCar.replayData = null;
				oppCar.enableReplayMode = false;
				oppCar.isWriteReplayEnable = true;

				if ( RacingController.AISetting != null )
				{
					oppCar.gameObject.AddComponent< CarCPU >();
				}
			}

			// 监听赛道数更新
			oppCar.delegatePositionUpdated += ( float position ) => {
				// Forwards the opponent's position to the race UI as its run meters.
				RacingUIController.UpdateOppRunMeters( position );
			};

			ctx.opponent = oppCar;
		}
	}

	public static Car myCar
	{
		get;
		set;
	}

	private static Coroutine LoadCar( CarProfile profile, ToolsInfo toolInfo, Action<CarAssemblyControl> onDone )
	{
		return MainThreadRunner.RunCoroutine ( RoutineLoadCar ( profile, toolInfo, onDone ) );
	}

	private static IEnumerator RoutineLoadCar( CarProfile profile, ToolsInfo toolInfo, Action<CarAssemblyControl> onDone )
	{
		// The assembly prefab is chosen by profile.name.
		CarAssemblyControl carAssemblyControl = PrefabLoader.LoadCarAssemblyCtrl( profile.name );

		yield return carAssemblyControl.PrepareForLoad( profile, () => {

		} );

		// When the assembly is not available, onDone(null) leaves the caller's car field null.
		if ( carAssemblyControl.isAvaliable )
		{
			yield return MainThreadRunner.RunCoroutine ( RoutineLoadCarAssembly ( profile, toolInfo, carAssemblyControl,
				() => {
					onDone( carAssemblyControl );
				} ) );
		}
		else
		{
			onDone( null );
		}
	}

	private static IEnumerator RoutineLoadCarAssembly( CarProfile profile, ToolsInfo toolInfo, CarAssemblyControl carAssemblyControl,
		System.Action onDone )
	{
		int bodyLv = profile.GetLevel( Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Body );
		int wheelLv = profile.GetLevel( Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Tires );
		int intakeLv = profile.GetLevel( Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Intake );

		// The material set depends on whether the current scene is the race track.
		if ( SceneController.current  == SceneController.Type.RaceTrack )
			carAssemblyControl.LoadMaterialsInTrack();
		else
			carAssemblyControl.LoadMaterialsInNightScene();

		carAssemblyControl.LoadCommonAssemblyByProfile ( profile, null );

		// 载入车灯啥的
		carAssemblyControl.LoadCarLight();
		
		// 载入火焰尾气
		carAssemblyControl.LoadNitro();
		
		// 组装
		carAssemblyControl.DoCombine();

		// 接地
		carAssemblyControl.TakeOffset();

		// 添加脚本
		Car car = carAssemblyControl.AddCarScript();
		car.Init( profile, carAssemblyControl, toolInfo );

		OperatorUtil.SetLayer( carAssemblyControl.transform, 4 );
		// Runs at once, before yield break, so the caller's callback fires during this coroutine's
		// first step.
		onDone();

		yield break;
	}
}
