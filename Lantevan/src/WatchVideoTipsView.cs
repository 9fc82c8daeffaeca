using UnityEngine;

/// <summary>
/// The speech bubble over the menu's video icon. One bubble is shared; its owner re-parents it
/// each time it is shown.
/// </summary>
public class WatchVideoTipsView : MonoBehaviour
{
	[SerializeField] private NativeTextSprite _tips;
	[SerializeField] private Sprite9 _bubble;

	public string tips
	{
		set
		{
			_tips.SetTextWithLimitWidth(value, 200);
			// The bubble grows with the text, 20 units of margin around it.
			Vector2 size = _tips.textMesh.LocalSize * _tips.transform.localScale.x;
			_bubble.rectangle.Size = new Vector2(size.x + 20, size.y + 20);
		}
	}

	public void Hide()
	{
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}

	private static WatchVideoTipsView _instance;

	/// <summary>
	/// Unity's null check also catches a bubble destroyed with its old parent, so a new one is made.
	/// </summary>
	public static WatchVideoTipsView Load()
	{
		if (_instance == null)
		{
			_instance = (Instantiate(UIPrefabManager.Load("Commons/WatchVideoTips", false, false)) as GameObject).GetComponent<WatchVideoTipsView>();
			_instance.gameObject.SetActive(false);
		}
		return _instance;
	}
}
