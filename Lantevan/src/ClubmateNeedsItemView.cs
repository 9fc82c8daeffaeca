/*
 * Displays one clubmate's help request: avatar, name, car logo and name, assembly icon, stage
 * stars and a bar showing help received. Its setters write straight into serialized sprites and
 * text, and the avatar is built from a prefab the first time it is read.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubmateNeedsItemView : MonoBehaviour
{
	[SerializeField]
	private GameObject PrefabAvatarView;

	private AvatarView _avatar;

	public AvatarView avatar {
		get { 
			// The avatar is made on first access, parented here at 0.4 scale with a frame and a
			// TouchableObject so it can receive touches.
			if (_avatar == null) {
				_avatar = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
				_avatar.transform.parent = transform;
				_avatar.transform.localScale = new Vector3 (0.4f, 0.4f, 1f);
				_avatar.clip = false;
				_avatar.hasFrame = true;
				_avatar.gameObject.AddComponent<TouchableObject>();
			}
			return _avatar;
		}
	}

	private void Awake()
	{
		// Reading avatar here forces it to be created, so it exists and is placed before any
		// setter runs.
		avatar.transform.localPosition = new Vector3(-249.6f, 0f, -1f);
	}

	[SerializeField]
	private NativeTextSprite _playerName;
	public string playerName {
		set {
			_playerName.SetClipTextWithLimitWidth(value, 75f);
		}
	}

	[SerializeField]
	private BrandLogoView _carLogo;
	public string carLogoName {
		set {
			_carLogo.logoName = value;
		}
	}

	[SerializeField]
	private NativeTextSprite _carName;
	public string carName {
		set {
			_carName.SetTextWithLimitWidth(value, 180f);
		}
	}

	[SerializeField]
	private NativeTextSprite _carAssemblyHelpTimes;

	[SerializeField]
	private Sprite _greenScroll;

	public void SetCarAssemblyHelpTimes(int times, int capacity)
	{
		_carAssemblyHelpTimes.text = times + "/" + capacity;
		// The bar's visible part is the help ratio: 3 of 4 helps shows the left 0.75 of the
		// scroll.
		_greenScroll.meshWrapper.Part = new Rect(0f, 0f, times*1f/capacity, 1f);
	}

	[SerializeField] private TextureRegion[] TextureCarAssemblyIcons;
	[SerializeField] private Sprite _carAssemblyIcon;
	public CarAssembly carAssembly {
		set {
			// The enum value is used directly as an index into TextureCarAssemblyIcons, so the
			// array order must match CarAssembly.
			_carAssemblyIcon.SetImageRegion(TextureCarAssemblyIcons[(int)value]);
		}
	}

	[SerializeField] private Sprite[] _carAssemblyStageStars;
	public int currentCarAssemblyStage {
		set {
			// The first value stars are turned on and the rest off: with value 2, only stars 0 and
			// 1 show.
			for(int i=0; i<_carAssemblyStageStars.Length; ++i) {
				_carAssemblyStageStars[i].gameObject.SetActive(i<value);
			}
		}
	}

	public bool isVisible {
		set {
			gameObject.SetActive(value);
		}
	}

	[SerializeField] private Sprite9 _divideLine;
	public bool showDivideLine {
		set {
			_divideLine.gameObject.SetActive(value);
		}
	}
}
