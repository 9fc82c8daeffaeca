/*
 * Slides a friend's garage action buttons (add friend, unfriend, and appreciate with its count) in
 * from the right and back out, and passes their clicks to actions supplied by the caller. Awake
 * parks all three to the right and deactivates the object. Show activates it and tweens the
 * buttons left, with the appreciate button trailing by a short delay. Hide runs a coroutine that
 * tweens them back and deactivates the object once they have moved. Show stops that coroutine by
 * name, so showing again during a hide is not undone by the pending deactivation.
 */
using System;
using System.Collections;
using UnityEngine;

public class FriendGarageBtns : MonoBehaviour
{
	[SerializeField]
	private TouchableObject _addFriendBtn;

	[SerializeField]
	private TouchableObject _appreciateBtn;

	[SerializeField]
	private NativeTextSprite _appreciateCount;

	[SerializeField]
	private CommonButton _unfriendButton;

	private float _aniTimeMove = 0.5f;

	private float _delayTimeMove = 0.1f;

	private void Awake()
	{
		// Add friend and unfriend share one slot at y -82.5, and appreciate sits below it at
		// -173.5.
		Utils.SetLocalPosition(this._addFriendBtn.gameObject, new Vector2(552f, -82.5f));
		Utils.SetLocalPosition(this._appreciateBtn.gameObject, new Vector2(552f, -173.5f));
		Utils.SetLocalPosition(this._unfriendButton.gameObject, new Vector2(552f, -82.5f));
		base.gameObject.SetActive(false);
	}

	public void SetAddFriendEvent(Action action)
	{
		this._addFriendBtn.SetClickEvent(action);
	}

	public void SetAppreciateEvent(Action action)
	{
		this._appreciateBtn.SetClickEvent(action);
	}

	public void SetUnFriendEvent(Action action)
	{
		this._unfriendButton.touchableObject.SetClickEvent(action);
	}

	public int appreciateCount
	{
		set
		{
			// Appending an empty string turns the number into its text, e.g. 12 becomes "12".
			this._appreciateCount.text = value + string.Empty;
		}
	}

	public bool isAddFriendVisible
	{
		set
		{
			this._addFriendBtn.gameObject.SetActive(value);
		}
	}

	public bool isUnfriendVisible
	{
		set
		{
			this._unfriendButton.gameObject.SetActive(value);
		}
	}

	public void AnimAddButtonToDelete()
	{
		// Only x changes; y and z are read from the button's current world position, because this
		// iTween overload moves in world space.
		iTween.MoveTo(this._unfriendButton.gameObject, new Vector3(552f, this._unfriendButton.transform.position.y, this._unfriendButton.transform.position.z), this._aniTimeMove);
		this.isUnfriendVisible = false;
	}

	public void Show()
	{
		base.StopCoroutine("_Hide");
		base.gameObject.SetActive(true);
		base.transform.localPosition = new Vector3(0f, 0f, -1f);
		iTween.MoveTo(this._addFriendBtn.gameObject, new Vector3(353f, this._addFriendBtn.transform.position.y, this._addFriendBtn.transform.position.z), this._aniTimeMove);
		iTween.MoveTo(this._unfriendButton.gameObject, new Vector3(366f, this._unfriendButton.transform.position.y, this._unfriendButton.transform.position.z), this._aniTimeMove);
		iTween.MoveTo(this._appreciateBtn.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(353f, this._appreciateBtn.transform.position.y, this._appreciateBtn.transform.position.z),
			"time",
			this._aniTimeMove,
			"delay",
			this._delayTimeMove
		}));
	}

	public void Hide()
	{
		base.StartCoroutine("_Hide");
	}

	private IEnumerator _Hide()
	{
		iTween.MoveTo(this._addFriendBtn.gameObject, new Vector3(600f, this._addFriendBtn.transform.position.y, this._addFriendBtn.transform.position.z), this._aniTimeMove);
		iTween.MoveTo(this._unfriendButton.gameObject, new Vector3(613f, this._unfriendButton.transform.position.y, this._unfriendButton.transform.position.z), this._aniTimeMove);
		iTween.MoveTo(this._appreciateBtn.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(600f, this._appreciateBtn.transform.position.y, this._appreciateBtn.transform.position.z),
			"time",
			this._aniTimeMove,
			"delay",
			this._delayTimeMove
		}));
		// One second outlasts the slowest tween, the appreciate button's 0.1 s delay plus its 0.5
		// s move, so the buttons finish sliding before the object is deactivated.
		yield return new WaitForSeconds(1f);
		base.gameObject.SetActive(false);
		yield break;
	}
}
