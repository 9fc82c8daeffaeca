/*
 * Holds the settings and play state of a serializable animation. Play raises the playing flag and
 * marks the next step as a first run, and it can store a callback that Stop fires. ExcuteOn is
 * empty here, so subclasses override it to move the animation forward on a given MonoBehaviour.
 */
using UnityEngine;

[System.Serializable]
public class BaseAnimation
{
	public string name;

	public float duration = 1f;

	public WrapMode wrapMode = WrapMode.Once;

	public AnimationCurve curve;

	[SerializeField]
	protected bool _isPlaying;

	protected float _timeCount = 0f;

	protected bool _firstExcute = true;

	public bool isPlaying {
		get { return _isPlaying; }
	}

	public void Play ()
	{
		_isPlaying = true;
		_firstExcute = true;
	}

	public delegate void DelegateAnimEnd ();
	private DelegateAnimEnd delegateAnimEnd;

	/// <summary>
	/// This replaces any callback already stored, so Stop fires only the most recent one.
	/// </summary>
	public void Play (DelegateAnimEnd whenAnimEnd)
	{
		delegateAnimEnd = whenAnimEnd;
		_isPlaying = true;
		_firstExcute = true;
	}

	public void Stop ()
	{
		_isPlaying = false;
		_firstExcute = true;
		// The callback is cleared and then fired once, so a second Stop does not call it again.
		if (delegateAnimEnd != null) {
			DelegateAnimEnd callback = delegateAnimEnd;
			delegateAnimEnd = null;
			callback ();
		}
	}

	public virtual void ExcuteOn (MonoBehaviour target)
	{

	}
}
