/*
 * Component whose only method, Start, is empty.
 */
using UnityEngine;

public class GarageSlightMove : MonoBehaviour
{
	void Start ()
	{
	}
}
