/*
 * Fills one ranking row with a rank number, an avatar, a player name, a point count and an award,
 * and shows or hides a selection background. The avatar is built from a prefab the first time it
 * is read, and each numeric text is refit to its box after it changes.
 */
using UnityEngine;
using XLayouts;
using Lantevan.JallaBex.Protocol.Common;


public class ClubRankJieSuanItemView: MonoBehaviour {
	
	[SerializeField]private NativeTextSprite _rankNumber;
	[SerializeField]private GameObject _avatarBar;
	[SerializeField]private GameObject PrefabAvatar;
	private AvatarView _avatar;
	[SerializeField]private NativeTextSprite _playerName;
	[SerializeField]private NativeTextSprite _gloryNumber;
	[SerializeField]private AwardView _award;
	[SerializeField]private GameObject _selectBG;
	
	private static Color[] _rankNumberColor = {
		new Color(255/255f, 232/255f, 146/255f),
		new Color(210/255f, 210/255f, 210/255f),
		new Color(197/255f, 151/255f, 126/255f),
		new Color(147/255f, 157/255f, 167/255f)
	};
		
	/// <summary>
	/// Reading avatar here makes the avatar get created and parented during Awake, so it exists
	/// before any caller touches it; it then sits at a fixed offset inside the avatar bar.
	/// </summary>
	private void Awake () {
		avatar.transform.localPosition = new Vector3(-44.9f, 1.9f, -1f);
	}

	/// <summary>
	/// Ranks 1 to 3 take GameConstant.ColorsForRankNumber at index rank-1, so rank 2 uses index 1.
	/// Any other value, including 0 or negatives, uses the fourth local color.
	/// </summary>
	public int rankNumber {
		set {
			_rankNumber.text = value.ToString ();
			_rankNumber.GetComponent<TextScaleFit>().Fit();
			if (value >= 1 && value <= 3) {
				_rankNumber.textMesh.Color = GameConstant.ColorsForRankNumber[value - 1];
			}
			else {
				_rankNumber.textMesh.Color = _rankNumberColor[3];
			}
			
		}
	}

	/// <summary>
	/// On first read, instantiates the avatar prefab under the avatar bar at 0.35 scale, with
	/// clipping off, a frame, and an added TouchableObject. Later reads return the same instance.
	/// </summary>
	public AvatarView avatar {
		get {
			if (_avatar == null) {
				_avatar = (Instantiate(PrefabAvatar) as GameObject).GetComponent<AvatarView>();
				_avatar.transform.parent = _avatarBar.transform;
				_avatar.transform.localScale = new Vector3(0.35f, 0.35f, 1);
				_avatar.clip = false;
				_avatar.hasFrame = true;
				_avatar.gameObject.AddComponent<TouchableObject>();
			}
			return _avatar;
		}
	}

	public string playerName {
		set {
			// Names wider than 100 are clipped to that width.
			_playerName.SetClipTextWithLimitWidth(value, 100);
		}
	}

	public int point {
		set {
			_gloryNumber.text = value.ToString ();
			_gloryNumber.GetComponent<TextScaleFit>().Fit();
		}
	}

	public void SetAward(AwardType awardType, int awardValue) {
		_award.awardType = awardType;
		_award.awardValue = awardValue;
		_award.textValue.GetComponent<TextScaleFit>().Fit();
	}

	public bool isSelected {
		set {
			_selectBG.SetActive(value);
		}
	}
	
	public void Show() {
		gameObject.SetActive(true);
	}
	
	public void Hide() {
		gameObject.SetActive(false);
	}

}
