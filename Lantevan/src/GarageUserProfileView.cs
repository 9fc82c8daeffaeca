/*
 * Slides a player profile panel, with avatar and name, in from the left of the 2D camera view.
 * isFriend chooses the target position. Start and Hide park the panel at x=-600 using the current
 * _posY, and each position is adapted through Camera2D.FitPosition. Show tweens to the target and
 * reports the tutorial animation as done when the move ends.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class GarageUserProfileView : MonoBehaviour {
	[SerializeField]
	GameObject		PrefabAvatarView;
	AvatarView		_avatarView;
	[SerializeField]
	PlayerNameView	_name;
	bool			_isFriend = false;
	float			_posX = 0.0f;
	float			_posY = 0.0f;
	
	void Awake() {
		// The avatar is created once, scaled down and placed to the left of the name.
		_avatarView = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
		_avatarView.transform.parent = transform;
		_avatarView.transform.localScale = new Vector3(0.47f, 0.455f, 1.0f);
		_avatarView.transform.localPosition = new Vector3(-60.5f, 6.5f, -1.0f);
        _avatarView.clip = false;
        _avatarView.hasFrame = true;
		// The setter runs here so the non-friend target (-317.5, 106) is set until a caller
		// changes it.
		isFriend = false;
	}
	
	void Start() {
		// Awake has already set _posY, so the panel is parked off-screen at its final height.
		Vector3 offset = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(-600.0f, _posY, -1.0f));
		transform.localPosition = offset;
		gameObject.SetActive(false);
	}
	
	#region public interface	
	public AvatarView		avatarView {
		get{
			return _avatarView;
		}
	}
	
	public PlayerNameView	nameView {
		get {
			return _name;
		}
	}
	
	public bool				isFriend {
		get {
			return _isFriend;
		} 
		set {
			_isFriend = value;
			if (value) {
				// The friend layout sits further left and higher.
				_posX = -330.0f;
				_posY = 120.0f;
			} else {
				_posX = -317.5f;
				_posY = 106.0f;
			}
		}
	}
	#endregion
	
	#region public func interface
	public void Show() {
		gameObject.SetActive(true);
		Vector3 offset = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(_posX, _posY, -1.0f));
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", offset, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "OnShowComplete"));
	}

    void OnShowComplete()
    {
        GarageController.AniDoneForTutorial((int)OperateCode.AniForRightUp);
    }
	public void Hide() {
		// Only x changes, so the panel slides out horizontally at its current height.
		Vector3 offset = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(-600.0f, _posY, -1.0f));
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", offset, "time", 0.5f, "oncomplete", "OnHideDone"));
	}
	#endregion
	
	void OnHideDone() {
		gameObject.SetActive(false);
	}
}
