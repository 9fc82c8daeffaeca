/*
 * Offers a write-only flag that toggles the active state of its bar object.
 */
using UnityEngine;

public class CareerNpcProgressUnitView : MonoBehaviour {

		[SerializeField]
		Sprite _bar;
		
		public bool isvisiable{
			set{
				_bar.gameObject.SetActive(value);
			}
		}

	
}
