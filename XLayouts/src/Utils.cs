/*
 * Static helpers for rectangle overlap, recursive walks over a transform hierarchy, and GameObject
 * extensions that move objects while keeping z.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public static class Utils
{
	public static Rect Intersects(Rect r1, Rect r2) {
		float l1 = Mathf.Max(r1.xMin, r2.xMin);
		float r1x = Mathf.Min(r1.xMax, r2.xMax);
		float b1 = Mathf.Max(r1.yMin, r2.yMin);
		float t1 = Mathf.Min(r1.yMax, r2.yMax);
		// Rects that only touch count as overlapping and give a zero-width or zero-height result.
		// Disjoint rects give a zero rect at the origin.
		if (l1 > r1x ||
		    b1 > t1) {
			return new Rect(0, 0, 0, 0);
		}
		
		return Rect.MinMaxRect(l1, b1, r1x, t1);
	}
	
	public static bool isIntersects(Rect r1, Rect r2) {
		float l1 = Mathf.Max(r1.xMin, r2.xMin);
		float r1x = Mathf.Min(r1.xMax, r2.xMax);
		float b1 = Mathf.Max(r1.yMin, r2.yMin);
		float t1 = Mathf.Min(r1.yMax, r2.yMax);
		if (l1 > r1x ||
		    b1 > t1) {
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Depth-first and parent-first. Results are appended to the caller's list, which is not
	/// cleared.
	/// </summary>
	public static void GetComponentsInChildren<T>(GameObject obj, List<T> ret) where T : UnityEngine.Component
	{
		if (obj == null) {
			Debug.Log("error!");
		}
		T ui = obj.GetComponent<T> ();
		if (ui != null) {
			ret.Add(ui);
		}
		for(int i = 0; i < obj.transform.childCount; ++ i) {
			GetComponentsInChildren<T>(obj.transform.GetChild(i).gameObject, ret);
		}
	}

	/// <summary>
	/// Both ends count as inside.
	/// </summary>
	public static bool Between(float value, float min, float max)
	{
		if (value < min) {
			return false;
		}

		if (value > max) {
			return false;
		}

		return true;
	}

	public static void Traversal(this GameObject obj, Type type, string functionName, bool includeSelf = true) {
		if (includeSelf) {
			var component = obj.GetComponent(type) as MonoBehaviour;
			if(component != null) {
				// Invoke with zero delay schedules the named method on that component instead of
				// calling it right away.
				component.Invoke(functionName, 0);
			}
		}
		
		for (int i = 0; i < obj.transform.GetChildCount(); ++i) {
			// Children are always included, whatever includeSelf says for the root.
			Traversal(obj.transform.GetChild(i).gameObject, type, functionName, true);
		}
	}

	public static void Traversal(this Transform root, Action<Transform> action, bool includeSelf = true) {
		
		if (includeSelf) {
			action(root);
		}
		
		for (int i = 0; i < root.GetChildCount(); ++i) {
			Traversal(root.GetChild(i), action, true);
		}
	}
	
	public static void Move(this GameObject obj, float dx, float dy)
	{
		// Moves in world space, so a parent's scale or rotation does not change the offset.
		obj.transform.position += new Vector3(dx, dy, 0);
	}
	
	public static void SetPosition(this GameObject obj, Vector2 pos)
	{
		obj.transform.position = new Vector3(pos.x, pos.y, obj.transform.position.z);
	}

	public static void SetLocalPosition(this GameObject obj, Vector2 pos)
	{
		obj.transform.localPosition = new Vector3(pos.x, pos.y, obj.transform.localPosition.z);
	}
}
