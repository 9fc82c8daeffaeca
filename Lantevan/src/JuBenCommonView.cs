/*
 * Plays a one-shot reward fly-in. A lazily created singleton holds one prefab icon per reward
 * kind, and ShowRewardAnimation fills in the matching icon and places it at the caller's start
 * point. The icon then fades in, lifts, and shrinks toward a fixed target while fading out. The
 * target comes from one of two position tables, chosen by whether the window has a mask. Each call
 * stops this component's coroutines and the chosen icon's tweens before starting new ones.
 */
using UnityEngine;

/// <summary>
/// 游戏界面的通用动画，比如奖励动画
/// </summary>
public class CommonRewardAnimationView : MonoBehaviour
{
	/// <summary>
	/// Each reward kind reuses one icon object, so a second reward of the same kind restarts that
	/// icon's animation.
	/// </summary>
	[SerializeField] private AwardView _dollarWrapper = null;
	[SerializeField] private AwardView _goldWrapper = null;
	[SerializeField] private AwardView _blackCoinWrapper = null;
	[SerializeField] private AwardView _boxWrapper = null;
	[SerializeField] private PackageIconView _packageWrapper = null;

	private Vector2 targetDollarPos = new Vector2 (233, 228);
	private Vector2 targetGoldPos = new Vector2 (233, 202);

	/// <summary> 这是个该界面没有遮罩层时(GeneralWindow1)的动画位置 </summary>
	Vector3[] _toPos1 = new Vector3[] {
		new Vector3 (234, 228, -330),
		new Vector3 (234, 201, -330),
		new Vector3 (320, 201, -330),
		new Vector3 (183, 220, -330)
	};

	/// <summary> 这是个该界面有遮罩层时(GeneralWindow1Mask)的动画位置 </summary>
	Vector3[] _toPos2 = new Vector3[] {
		new Vector3 (167, 214, -330),
		new Vector3 (271, 214, -330),
		new Vector3 (356, 214, -330),
		new Vector3 (110, 214, -330)
	};

	private static CommonRewardAnimationView _instance;

	/// <summary>
	/// Loads and instantiates the prefab on first access. Once the instance is destroyed, Unity's
	/// overloaded null check makes the next access build a fresh copy.
	/// </summary>
	public static CommonRewardAnimationView instance {
		get {
			if (_instance == null) {
				GameObject prefab = UIPrefabManager.Load ("Commons/CommonRewardAnimation", false, false) as GameObject;
				GameObject wrapper = Instantiate (prefab) as GameObject;
				_instance = wrapper.GetComponent<CommonRewardAnimationView> ();
			}
			return _instance;
		}
	}

	/// <summary> 显示一个奖励动画,包括：钞票，金币，黑币,宝箱,部件,部件包 </summary>
	public void ShowRewardAnimation (RewardAnimtionSetting setting)
	{
		// This check also applies to pack rewards, which never read amount, so a pack reward needs
		// an amount of at least 1 to show.
		if (setting.amount <= 0) {
			return;
		}
        
		GameObject go = _dollarWrapper.gameObject;
		Vector3[] tPos = new Vector3[]{
			new Vector3 (0, 0, 0),
			new Vector3 (0, 0, 0),
			new Vector3 (0, 0, 0),
			new Vector3 (0, 0, 0),
		};
		// In both tables, index 0 is dollar, 1 is gold, 2 is black coin, and 3 is shared by chest,
		// car component and both pack kinds.
		if (setting.hasMask) {
			tPos = _toPos2;
		} else {
			tPos = _toPos1;
		}
		Vector3 targetPos = tPos [0];

		switch (setting.type) {
			
			case Lantevan.JallaBex.Protocol.Common.AwardType.Dollor:
				targetPos = tPos [0];
				_dollarWrapper.awardValue = setting.amount;
				go = _dollarWrapper.gameObject;
				break;
			case Lantevan.JallaBex.Protocol.Common.AwardType.Gold:
				targetPos = tPos [1];
				_goldWrapper.awardValue = setting.amount;
				go = _goldWrapper.gameObject;
				break;
			case Lantevan.JallaBex.Protocol.Common.AwardType.IllegalCoin:
				targetPos = tPos [2];
				_blackCoinWrapper.awardValue = setting.amount;
				go = _blackCoinWrapper.gameObject;
				break;
			case Lantevan.JallaBex.Protocol.Common.AwardType.Chest:
				targetPos = tPos [3];
				_boxWrapper.awardValue = setting.amount;
				go = _boxWrapper.gameObject;
				_boxWrapper.awardType = Lantevan.JallaBex.Protocol.Common.AwardType.Chest;
				_boxWrapper.chestType = setting.chestType;
				break;

			case Lantevan.JallaBex.Protocol.Common.AwardType.CarComponent:
				targetPos = tPos [3];
				_boxWrapper.awardValue = setting.amount;
				go = _boxWrapper.gameObject;
				_boxWrapper.awardType = Lantevan.JallaBex.Protocol.Common.AwardType.CarComponent;
				_boxWrapper.materialId = setting.materialId;
				break;

			case Lantevan.JallaBex.Protocol.Common.AwardType.PartPack:
				targetPos = tPos [3];
				go = _packageWrapper.gameObject;
				_packageWrapper.packageType = setting.packageType;
				break;

			case Lantevan.JallaBex.Protocol.Common.AwardType.RandPack:
				targetPos = tPos [3];
				go = _packageWrapper.gameObject;
				_packageWrapper.packageType = setting.packageType;
				break;
			// Any other award type returns before any icon is activated or moved.
			default:
				return;
		}

		// 按屏幕适配的纵向偏移调整动画目标位置
		targetPos += new Vector3 (0, UIFit.FitDeltaY, 0);
		
		go.SetActive (true);
		
		// Z scale stays 1, and the later ScaleTo target (0, 0, 1) collapses only X and Y.
		go.transform.localScale = new Vector3 (setting.iconScale, setting.iconScale, 1);

		go.transform.position = setting.fromPos + new Vector3 (0, 0, -10);

		float delay = setting.delay;
		
		// This also stops fades that a previous call started on another icon, which can leave that
		// icon partway through a fade.
		StopAllCoroutines ();

		iTween.Stop (go);

		StartCoroutine (AnimationUtils.RectMeshFadeIn (go.transform, 0.5f, 0, 1.0f, delay));

		// With delay d = 1, the lift runs from 1.0 to 1.5 s and the move and shrink run from 1.5
		// to 2.5 s. The fade-out is started with delay d + 1.5 = 2.5 s, when the shrink ends.
		iTween.MoveTo (go, iTween.Hash ("position", setting.fromPos + new Vector3 (0, 20, -10), "delay", delay, "time", 0.5f));

		iTween.MoveTo (go, iTween.Hash ("position", targetPos, "delay", delay + 0.5f, "time", 1.0f));

		iTween.ScaleTo (go, iTween.Hash ("scale", new Vector3 (0, 0, 1), "delay", delay + 0.5f, "time", 1.0f, "easetype", iTween.EaseType.linear));

		StartCoroutine (AnimationUtils.RectMeshFadeOut (go.transform, 0.5f, 1, 0, delay + 1.5f));
	}
	
	private void Hide ()
	{
		_dollarWrapper.gameObject.SetActive (false);
		_goldWrapper.gameObject.SetActive (false);
		_boxWrapper.gameObject.SetActive (false);
		_blackCoinWrapper.gameObject.SetActive (false);
		_packageWrapper.gameObject.SetActive (false);
	}
}

/// <summary>
/// Reward animtion setting.
/// </summary>
public  class RewardAnimtionSetting
{
	// 金钱类型
	public Lantevan.JallaBex.Protocol.Common.AwardType type;
	// 从何处飞到目标点
	public Vector3 fromPos = Vector3.zero;
	// 金钱数量
	public int amount = 1;
	// 延迟时间
	public float delay;
	// 图标大小
	public float iconScale = 0.85f;
	// 带不带遮罩类型
	public bool hasMask = false;

	/// <summary>
	/// Read only for Chest rewards.
	/// </summary>
	public ChestType chestType = ChestType.NotChest;

	/// <summary>
	/// Read only for CarComponent rewards.
	/// </summary>
	public long materialId;

	/// <summary>
	/// Read only for PartPack and RandPack rewards.
	/// </summary>
	public BlackShopPackageType packageType = BlackShopPackageType.Unknow;
}
