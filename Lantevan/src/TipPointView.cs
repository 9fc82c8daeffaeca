/*
 * A tip point marker that starts hidden and is shown only while its count is above zero.
 */
using UnityEngine;

public class TipPointView : MonoBehaviour
{
	#region Variables
	
	#endregion

	#region MonoBehaviour
	private void Awake()
	{
		// Resets the sprite's scale factor to 1 by 1 before first display.
		GetComponent<Sprite>().meshWrapper.ScaleFactor = new Vector2(1f, 1f);
		isVisible = false;
	}
	#endregion

	#region Public Methods
	#endregion

	#region Properties
	public bool isVisible
	{
		set
		{
			gameObject.SetActive(value);
		}
	}

	public int number
	{
		set
		{
			// Any count above zero shows the marker; zero or negative hides it.
			isVisible = (value > 0) ? true : false;
		}
	}

	/// <summary>
	/// Instantiates the shared "Commons/TipPointView" prefab; the caller parents and places it.
	/// </summary>
	public static TipPointView Load()
	{
		GameObject obj = Instantiate(UIPrefabManager.Load("Commons/TipPointView", false, false)) as GameObject;
		return obj.GetComponent<TipPointView>();
	}
	#endregion
}
