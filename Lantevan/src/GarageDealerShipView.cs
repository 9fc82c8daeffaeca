/*
 * Slides the dealership button in from local x 600 to x 305 over half a second and back out again,
 * deactivating it only when the hide tween completes.
 */
using UnityEngine;	
using System;
public class GarageDealerShipView : MonoBehaviour
{	
		
		[SerializeField]private TouchableObject _touch;
		private void Awake ()
		{	
				this.transform.localPosition = new Vector3 (600, -80, -5);
		}

		public void SetClickEvent (Action action)
		{
				_touch.SetClickEvent (action); 
		}
		
		public void Show ()
		{
				this.gameObject.SetActive (true);
				iTween.MoveTo (this.gameObject,
						iTween.Hash ("islocal", true, "position", new Vector3 (305, -80, -5), "time", .5f));
		}

		public void Hide ()
		{
				iTween.MoveTo (this.gameObject,
						iTween.Hash ("islocal", true, "position", new Vector3 (600, -80, -5), "time", .5f, "oncomplete", "OnHideComplete"));
		}

		/// <summary>
		/// iTween calls this by name through the "oncomplete" entry, so renaming it would leave the
		/// button active after it slides out.
		/// </summary>
		private void OnHideComplete ()
		{
				gameObject.SetActive (false);
		}
		
		public static GarageDealerShipView Load ()
		{			
				var view = UnityEngine.Object.Instantiate (UIPrefabManager.Load ("Garage/GarageDealerShip", false, false)) as GameObject;
				return view.GetComponent<GarageDealerShipView> ();
		}
}
