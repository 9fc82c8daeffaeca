/*
 * Makes a new GameObject named carName and returns the CarAssemblyControl added to it.
 */
using UnityEngine;

public class PrefabLoader
{
	public static CarAssemblyControl LoadCarAssemblyCtrl(string carName)
	{
		GameObject obj = new GameObject(carName);
		CarAssemblyControl ctrl = obj.AddComponent<CarAssemblyControl>();
		
		return ctrl;
	}
}
