/*
 * Declares two components, and neither does anything yet: both Start and Update are empty.
 */
using UnityEngine;

public class CarDealerTLabel : MonoBehaviour { }

public class DealerCarPage : MonoBehaviour {
    private void Start() {

    }
	
    private void Update() {
	
    }
}
