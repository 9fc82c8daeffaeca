using UnityEngine;

/// <summary>
/// The garage's photo mode: the garage UI is away and only a frame around the screen stays, with a
/// hint that a tap returns. The frame eases in from slightly larger.
/// </summary>
public class TakePhotoView : MonoBehaviour
{
	[SerializeField]
	private GameObject _frame;

	public void Show()
	{
		gameObject.SetActive(true);
		iTween.Stop(_frame);
		_frame.transform.localScale = new Vector3(1.1f, 1.1f, 1);
		iTween.ScaleTo(_frame, iTween.Hash("scale", Vector3.one, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutExpo));
	}

	public void Hide()
	{
		iTween.Stop(_frame);
		gameObject.SetActive(false);
	}
}
