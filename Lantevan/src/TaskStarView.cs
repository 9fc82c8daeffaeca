/*
 * Turns the star sprite on for a full star and off for an empty one.
 */
using UnityEngine;

public class TaskStarView : MonoBehaviour {

	[SerializeField] private Sprite _star;
	
	public bool isFull
	{
		
		set
		{
			_star.gameObject.SetActive(value);
		}
	}
}
