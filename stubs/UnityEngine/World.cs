// Stand-in for the Unity engine: the scene and the player loop behind EngineDriver (object
// registry, message dispatch by reflection, serialized-field defaults, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
#pragma warning disable SYSLIB0050 // [Serializable] and [NonSerialized] decide what Unity's serializer fills

namespace UnityEngine
{
	// Unity's message methods of one script type, found once by name whatever their visibility.
	internal sealed class ScriptInfo
	{
		static readonly Dictionary<Type, ScriptInfo> s_cache = new Dictionary<Type, ScriptInfo>();
		public MethodInfo awake, onEnable, onDisable, start, update, lateUpdate, onDestroy;

		public static ScriptInfo Get(Type t)
		{
			if (s_cache.TryGetValue(t, out ScriptInfo info)) return info;
			info = new ScriptInfo
			{
				awake = World.FindMethod(t, "Awake", 0), onEnable = World.FindMethod(t, "OnEnable", 0),
				onDisable = World.FindMethod(t, "OnDisable", 0), start = World.FindMethod(t, "Start", 0),
				update = World.FindMethod(t, "Update", 0), lateUpdate = World.FindMethod(t, "LateUpdate", 0),
				onDestroy = World.FindMethod(t, "OnDestroy", 0),
			};
			s_cache[t] = info;
			return info;
		}
	}

	internal static partial class World
	{
		internal static readonly Assembly EngineAssembly = typeof(World).Assembly;
		[ThreadStatic] internal static GameObject constructingFor;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Transform> roots = new List<Transform>();
		static readonly List<MonoBehaviour> s_unstarted = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_updaters = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_lateUpdaters = new List<MonoBehaviour>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static bool s_dirty;
		// Float time drifts a little frame by frame; a wait due within this much is due.
		internal const float TimeSlack = 1e-4f;

		internal static bool IsEngineType(Type t) { return t.Assembly == EngineAssembly; }
		internal static bool IsAutoAddable(Type t)
		{
			return IsEngineType(t) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
				&& t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
		}

		internal static MethodInfo FindMethod(Type t, string name, int argCount)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(flags))
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) return m;
			return null;
		}

		internal static void Register(Component c)
		{
			if (!(c is MonoBehaviour mb) || IsEngineType(c.GetType())) return;
			ScriptInfo info = c.m_info = ScriptInfo.Get(c.GetType());
			s_unstarted.Add(mb);
			if (info.update != null) s_updaters.Add(mb);
			if (info.lateUpdate != null) s_lateUpdaters.Add(mb);
		}

		// Calls a message; an exception is logged and the frame goes on.
		internal static object Call(MethodInfo m, object target, params object[] args)
		{
			if (m == null) return null;
			try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Debug.LogException(e); return null; }
		}

		// ---- frame ----
		internal static void RunFrame()
		{
			foreach (MonoBehaviour mb in s_unstarted.ToArray())
			{
				if (mb.m_destroyed || mb.m_started || !mb.m_awoken || !mb.isActiveAndEnabled) continue;
				mb.m_started = true;
				if (Call(mb.m_info.start, mb) is IEnumerator e) mb.StartCoroutine(e);
			}
			s_unstarted.RemoveAll(mb => mb.m_started || mb.m_destroyed);
			foreach (MonoBehaviour mb in s_updaters.ToArray())
				if (mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled) Call(mb.m_info.update, mb);
			StepCoroutines();
			foreach (MonoBehaviour mb in s_lateUpdaters.ToArray())
				if (mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled) Call(mb.m_info.lateUpdate, mb);
			for (int guard = 0; guard < 10 && destroyQueue.Count > 0; guard++)
			{
				var due = destroyQueue.FindAll(kv => kv.Value <= Time.time + TimeSlack);
				if (due.Count == 0) break;
				destroyQueue.RemoveAll(kv => kv.Value <= Time.time + TimeSlack);
				foreach (var kv in due) DestroyNow(kv.Key);
			}
			if (s_dirty)
			{
				s_dirty = false;
				objects.RemoveAll(go => go.m_destroyed);
				s_updaters.RemoveAll(mb => mb.m_destroyed);
				s_lateUpdaters.RemoveAll(mb => mb.m_destroyed);
			}
		}

		internal static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components) c.m_destroyed = true;
			}
			foreach (Coroutine c in coroutines) c.m_done = true;
			objects.Clear(); roots.Clear(); s_unstarted.Clear(); s_updaters.Clear(); s_lateUpdaters.Clear();
			coroutines.Clear(); destroyQueue.Clear(); Camera.s_all.Clear();
			s_dirty = false;
		}

		// ---- Destroy ----
		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			if (obj is GameObject go) DestroyGameObject(go);
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component c)
			{
				c.BecameInactive();
				if (c.m_awoken && c.m_info != null) Call(c.m_info.onDestroy, c);
				c.m_go.m_components.Remove(c);
				c.m_destroyed = true;
				s_dirty = true;
			}
			else obj.m_destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			var all = new List<GameObject>();
			Subtree(go, all);
			foreach (GameObject g in all)
				foreach (Component c in g.m_components.ToArray()) c.BecameInactive();
			foreach (GameObject g in all)
				foreach (Component c in g.m_components.ToArray())
					if (c.m_awoken && c.m_info != null && !c.m_destroyed) Call(c.m_info.onDestroy, c);
			go.m_transform.Detach();
			foreach (GameObject g in all)
			{
				g.m_destroyed = true;
				g.m_activeInHierarchy = false;
				foreach (Component c in g.m_components) c.m_destroyed = true;
			}
			s_dirty = true;
		}
		static void Subtree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform t in go.m_transform.m_children) Subtree(t.m_go, list);
		}

		// ---- serialized-field defaults (what Unity's serializer gives a new component) ----
		sealed class FieldPlan { public FieldInfo field; public int kind; }
		static readonly Dictionary<Type, FieldPlan[]> s_plans = new Dictionary<Type, FieldPlan[]>();
		const int KChild = 1, KArray = 2, KList = 3, KString = 4, KClass = 5;

		static FieldPlan[] PlanFor(Type type)
		{
			if (s_plans.TryGetValue(type, out FieldPlan[] plan)) return plan;
			var list = new List<FieldPlan>();
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && !IsEngineType(t) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(flags))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					Type ft = f.FieldType;
					int kind = ft == typeof(GameObject) || IsAutoAddable(ft) || ft == typeof(Transform) || ft == typeof(RectTransform) ? KChild
						: ft.IsArray ? KArray
						: ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? KList
						: ft == typeof(string) ? KString
						: IsSerializableClass(ft) ? KClass : 0;
					if (kind != 0) list.Add(new FieldPlan { field = f, kind = kind });
				}
			plan = list.ToArray();
			s_plans[type] = plan;
			return plan;
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0
				&& !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
				&& t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System");
		}

		internal static void SetSerializedDefaults(Component c)
		{
			foreach (FieldPlan p in PlanFor(c.GetType()))
			{
				if (p.field.GetValue(c) != null) continue;
				// Unity leaves an unassigned GameObject, Transform or component field null; here a
				// child named after the field is created and the field gets that child, its
				// Transform or a component added to it.
				if (p.kind == KChild)
				{
					Transform child = c.m_go.m_transform.CreateChild(p.field.Name);
					Type ft = p.field.FieldType;
					object v = ft == typeof(GameObject) ? child.m_go : typeof(Transform).IsAssignableFrom(ft) ? child : (object)child.m_go.AddComponent(ft);
					p.field.SetValue(c, v);
				}
				else p.field.SetValue(c, NewValue(p.field.FieldType, p.kind, new HashSet<Type>()));
			}
		}

		static object NewValue(Type ft, int kind, HashSet<Type> inProgress)
		{
			switch (kind)
			{
				case KArray: return Array.CreateInstance(ft.GetElementType(), 0);
				case KList: return Activator.CreateInstance(ft);
				case KString: return "";
			}
			if (!inProgress.Add(ft)) return null;
			object o = ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(ft, true) : RuntimeHelpers.GetUninitializedObject(ft);
			foreach (FieldPlan p in PlanFor(ft))
				if (p.kind != KChild && p.field.GetValue(o) == null) p.field.SetValue(o, NewValue(p.field.FieldType, p.kind, inProgress));
			inProgress.Remove(ft);
			return o;
		}

		// ---- Instantiate: references into the copied hierarchy point at the copy ----
		static readonly Dictionary<Type, FieldInfo[]> s_cloneFields = new Dictionary<Type, FieldInfo[]>();
		static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static FieldInfo[] CloneFields(Type type, Type stop)
		{
			if (s_cloneFields.TryGetValue(type, out FieldInfo[] fields)) return fields;
			var list = new List<FieldInfo>();
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != stop && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(flags))
					if (!f.FieldType.IsPrimitive && !f.FieldType.IsEnum) list.Add(f);
			fields = list.ToArray();
			s_cloneFields[type] = fields;
			return fields;
		}

		internal static void RemapFields(Component c, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in CloneFields(c.GetType(), null))
			{
				object v = f.GetValue(c);
				object r = Remap(v, map);
				if (!ReferenceEquals(v, r)) f.SetValue(c, r);
			}
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v is Delegate) return v;
			if (map.TryGetValue(v, out object r)) return r;
			if (v is Object) return v;
			Type t = v.GetType();
			if (t.IsValueType) return v;
			if (v is Array a)
			{
				var copy = (Array)a.Clone();
				map[v] = copy;
				if (!t.GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(t);
				map[v] = copy;
				foreach (object e in (IList)v) copy.Add(Remap(e, map));
				return copy;
			}
			if (v is Events.UnityEvent) return Activator.CreateInstance(t);
			if (IsSerializableClass(t))
			{
				object copy = s_memberwiseClone.Invoke(v, null);
				map[v] = copy;
				foreach (FieldInfo f in CloneFields(t, typeof(object))) f.SetValue(copy, Remap(f.GetValue(copy), map));
				return copy;
			}
			return v;
		}
	}
}
