// Stand-in for the engine's prefab instantiation and for missing assets: Instantiate copies, blank placeholders.
// A blank prefab holds what any prefab holds, blank: a component of the type its name names; text fields a blank font (the
// one blank font, or a blank kit font), image fields a blank region with a blank material; arrays and lists of engine
// objects, assets, components and serializable classes 16 blank elements each (BlankCount: enough for the tier, level,
// slot and icon indexes the screens use); a blank child object, with the component asked for, for each object field and
// for each child asked for by name (Transform.Find). An object made from a blank field's object gets the control the host
// names for that field (EngineHost.prefabControls).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// Copies an object with its children and components; serialized fields are copied, and references into
		// the copied tree point to the copy. The copy is then woken as a new scene object.
		internal static Object Clone(GameObject src, Component want = null)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var made = new List<(Component s, Component d)>();
			GameObject Make(GameObject s, Transform parent)
			{
				var d = new GameObject(s.name, false) { placeholder = s.placeholder, activeSelfF = s.activeSelfF, layer = s.layer };
				map[s] = d;
				map[s.transform] = d.transform;
				if (parent != null) { d.transform.parentT = parent; parent.children.Add(d.transform); }
				d.transform.localPosition = s.transform.localPosition;
				d.transform.localRotation = s.transform.localRotation;
				d.transform.localScale = s.transform.localScale;
				foreach (var c in s.comps)
				{
					if (c is Transform || c.destroyed) continue;
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = d;
					d.comps.Add(n);
					map[c] = n;
					made.Add((c, n));
					if (c is Behaviour b) ((Behaviour)n)._enabled = b.enabled;
				}
				foreach (var ch in s.transform.children) Make(ch.go, d.transform);
				return d;
			}
			var root = Make(src, null);
			root.name = src.name + "(Clone)";
			root.transform.position = src.transform.position;
			root.transform.rotation = src.transform.rotation;
			foreach (var (s, d) in made) CopyFields(s, d, map);
			foreach (var g in map.Values.OfType<GameObject>())
			{
				g.scene = true;
				EngineHost.objects.Add(g);
				EngineHost.behaviours.AddRange(g.comps.OfType<MonoBehaviour>());
			}
			EngineHost.Refresh(root);
			// An object made from a blank prefab field gets the control the host's table names for that field.
			if (src.prefab != null && EngineHost.prefabControls.TryGetValue(src.prefab, out var control)) root.AddComponent(ComponentNamed(control));
			return want == null ? root : (Object)map[want];
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth = 0)
		{
			for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(Fields))
					if (t.Namespace == "UnityEngine" ? !f.IsDefined(typeof(NonSerializedAttribute)) : Serialized(f)) f.SetValue(dst, Copy(f.GetValue(src), map, depth));
		}

		static bool Serialized(FieldInfo f) =>
			!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType);

		static bool Serializable(Type t) =>
			t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsValueType && t.Namespace == "UnityEngine"
			|| t.IsArray && t.GetArrayRank() == 1 && Serializable(t.GetElementType())
			|| t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0])
			|| t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.Namespace?.StartsWith("System") != true;

		static object Copy(object v, Dictionary<object, object> map, int depth)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var r) ? r : o;
				case string _: return v;
				case Array a:
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(Copy(a.GetValue(i), map, depth), i);
					return arr;
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var list = (IList)Activator.CreateInstance(v.GetType());
					foreach (var x in l) list.Add(Copy(x, map, depth));
					return list;
			}
			var type = v.GetType();
			if (type.IsValueType || depth > 8 || !Serializable(type) || type.Namespace == "UnityEngine") return v;
			var copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
			CopyFields(v, copy, map, depth + 1);
			return copy;
		}

		// A missing asset: a blank object of the asked type. A prefab is a blank object carrying a component of the
		// type its name names (if there is one); GetComponent on anything made from it adds a blank component.
		static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();
		internal static Object Placeholder(string path, Type type)
		{
			type ??= typeof(Object);
			if (placeholders.TryGetValue((path, type), out var found) && found) return found;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Object made;
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				var g = new GameObject(name, false) { placeholder = true };
				var named = ComponentNamed(name);
				if (named != null) g.AddComponent(named);
				made = type == typeof(Object) || type == typeof(GameObject) ? g : (Object)g.GetComponent(type);
			}
			else if (type == typeof(TextAsset)) return null;
			else if (typeof(Texture).IsAssignableFrom(type) && !type.IsSubclassOf(typeof(Texture2D)) && type != typeof(RenderTexture)) made = new Texture2D(1, 1);
			else
			{
				try { made = (Object)Activator.CreateInstance(type, true); }
				catch (MissingMethodException) { return null; }
				FillBlank(made);
			}
			if (made is null) return null;
			made.name = name;
			return placeholders[(path, type)] = made;
		}

		static Assembly[] indexed = new Assembly[0];
		static Dictionary<string, Type> byName = new Dictionary<string, Type>();
		internal static Type ComponentNamed(string name)
		{
			var now = AppDomain.CurrentDomain.GetAssemblies();
			if (now.Length != indexed.Length)
			{
				indexed = now;
				byName = new Dictionary<string, Type>();
				foreach (var t in now.Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } }))
					if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericType && (!byName.ContainsKey(t.Name) || byName[t.Name].Namespace == "UnityEngine"))
						byName[t.Name] = t;
			}
			return byName.TryGetValue(name, out var type) ? type : null;
		}

		// Serialized fields left empty: strings become empty; arrays and lists of engine objects, kit assets, components and
		// serializable classes hold BlankCount blank elements (enough for the tier, level, slot and icon indexes the screens
		// use), other arrays and lists are empty; a font is the one blank font, a material a blank material, a ScriptableObject
		// asset (a kit font, an image region) a blank instance of its type (a blank font lays out no glyphs), a serializable class
		// a blank instance; a component of a placeholder gets blank child objects for its GameObject and component fields.
		internal const int BlankCount = 16;
		[ThreadStatic] static int fillDepth;
		internal static void FillBlank(object o)
		{
			fillDepth++;
			try
			{
				for (var t = o.GetType(); t != null && t.Namespace != "UnityEngine" && t != typeof(object); t = t.BaseType)
					foreach (var f in t.GetFields(Fields))
					{
						if (!Serialized(f)) continue;
						var ft = f.FieldType;
						var et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType ? ft.GetGenericArguments()[0] : null;
						var had = f.GetValue(o);
						// An array or list that a field initializer made, empty or of nulls, is the prefab's as well.
						if (had != null && !(et != null && ((IList)had).Cast<object>().All(x => x == null))) continue;
						object v = null;
						if (ft == typeof(string)) v = "";
						else if (et != null)
						{
							var items = new ArrayList();
							for (object x; items.Count < BlankCount && (x = Blank(o, f.Name + items.Count, et)) != null; ) items.Add(x);
							if (had != null && items.Count == 0) continue;
							if (ft.IsArray) v = items.ToArray(et);
							else { var list = (IList)Activator.CreateInstance(ft); foreach (var x in items) list.Add(x); v = list; }
						}
						else v = Blank(o, f.Name, ft);
						if (v != null) f.SetValue(o, v);
					}
			}
			finally { fillDepth--; }
		}

		static readonly Font blankFont = new Font { name = "Blank" };
		static object Blank(object owner, string name, Type ft)
		{
			if (ft == typeof(Font)) return blankFont;
			if (ft == typeof(Material)) return new Material(Shader.Find("Blank")) { name = name };
			if (typeof(ScriptableObject).IsAssignableFrom(ft) && !ft.IsAbstract)
			{
				var so = (Object)Activator.CreateInstance(ft, true);
				so.name = name;
				if (fillDepth <= 4) FillBlank(so);
				return so;
			}
			// Blank child objects, and the fields of blank assets and classes, go four levels deep.
			if (owner is Component c && fillDepth <= 4 && (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract))
			{
				var g = new GameObject(name, c.go.scene) { placeholder = true, prefab = c.GetType().Name + "." + name };
				g.transform.SetParent(c.transform, false);
				return ft == typeof(GameObject) ? g : ft == typeof(Transform) ? g.transform : (object)g.GetComponent(ft);
			}
			if (!typeof(Object).IsAssignableFrom(ft) && !ft.IsValueType && ft != typeof(string) && ft.GetConstructor(Type.EmptyTypes) != null)
			{
				var made = Activator.CreateInstance(ft);
				if (fillDepth <= 4 && Serializable(ft)) FillBlank(made);
				return made;
			}
			return null;
		}
	}
}
