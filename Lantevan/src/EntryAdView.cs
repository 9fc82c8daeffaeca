/*
 * Ad entry button that Awake parks, inactive, at the fitted position (-553, -23). A click slides
 * it back to that position and opens the ad through ADController. When the move ends,
 * OnHideComplete deactivates the object.
 */
using UnityEngine;

using Lantevan;

public class EntryAdView : MonoBehaviour
{
	[SerializeField]
	private TipPointView _tipPointView;

	void Awake()
	{
		Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(-553, -23, -1));

		transform.position = pos;

		GetComponent<TouchableObject>().SetDownEvent(() =>
		{
			return true;
		});

		GetComponent<TouchableObject>().SetClickEvent(() =>
		{
			Hide();
			ADController.Show();
		});

		gameObject.SetActive(false);
	}

	public void Show()
    {
    }

	public void Hide()
    {
		Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(-553, -23, -1));
		// iTween calls OnHideComplete by name when the 0.5 s move finishes.
		iTween.MoveTo(gameObject, iTween.Hash("position", pos, "time", 0.5f, "islocal", true, "oncomplete", "OnHideComplete"));		
    }

    void OnHideComplete()
    {
        gameObject.SetActive(false);
    }
}
