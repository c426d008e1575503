// Stand-in for Unity's player loop: the one part of Unity that has no API. The host lists the
// build settings in Engine.scenes and drives frames with Engine.Step; Time, coroutines, Invoke,
// end-of-frame destroys, Instantiate and scene loads live here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static List<string> scenes = new List<string>();
		public static bool quit;

		static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int pendingScene = -1;
		/// <summary>
		/// Before any scene load, the active scene has an empty name and build index -1, where
		/// Unity always has a loaded scene active.
		/// </summary>
		internal static Scene activeScene = new Scene { name = "", buildIndex = -1 };
		internal static int frameCount;
		static double scaledTime, realTime;

		class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object wait;
			public float until;
			public int frame;
			public Coroutine handle = new Coroutine();
		}

		/// <summary>
		/// Runs frames of 0.02 s until the given time has passed (at least one frame).
		/// </summary>
		public static void Step(float seconds = frameTime)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			destroys.Clear();
			pendingScene = -1;
			activeScene = new Scene { name = "", buildIndex = -1 };
			frameCount = 0;
			quit = false;
			Time.timeScale = 1f;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
			scaledTime = realTime = 0;
			SceneManager.ClearHandlers();
			PlayerPrefs.Forget();
			Random.InitState(0);
		}

		static void Frame()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			scaledTime += Time.deltaTime;
			// Real time advances by a fixed 0.02 s per frame, unaffected by timeScale, where Unity
			// reads it from the wall clock.
			realTime += frameTime;
			Time.time = (float)scaledTime;
			Time.realtimeSinceStartup = (float)realTime;

			foreach (MonoBehaviour behaviour in Live())
			{
				if (!behaviour.started && behaviour.awoken)
				{
					behaviour.started = true;
					object result = Send(behaviour, "Start");
					if (result is IEnumerator) StartCoroutine(behaviour, (IEnumerator)result);
				}
			}
			// No FixedUpdate is ever sent, where Unity calls it on its own fixed timestep.
			foreach (MonoBehaviour behaviour in Live()) Send(behaviour, "Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (routines.Contains(routine) && Ready(routine)) Advance(routine);
			}
			foreach (MonoBehaviour behaviour in Live()) Send(behaviour, "LateUpdate");
			// OnGUI is sent once per frame, where Unity may call it several times per frame, once
			// for each GUI event.
			foreach (MonoBehaviour behaviour in Live()) Send(behaviour, "OnGUI");

			foreach (KeyValuePair<Object, float> pending in destroys.ToArray())
			{
				if (pending.Value <= Time.time)
				{
					destroys.Remove(pending);
					DestroyNow(pending.Key);
				}
			}
			if (pendingScene >= 0) LoadPendingScene();
		}

		static List<MonoBehaviour> Live()
		{
			return behaviours.FindAll(b => b && b.enabled && b.gameObject.activeInHierarchy);
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> Objects() { return objects.FindAll(go => !go.destroyed); }

		/// <summary>
		/// Makes a prefab: a GameObject kept out of the scene, with no lifecycle, until it is
		/// instantiated.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		/// <summary>
		/// Calls a method by name, private ones too, as Unity does for its messages. Exceptions are
		/// logged and play goes on.
		/// </summary>
		internal static object Send(MonoBehaviour target, string methodName, object argument = null)
		{
			MethodInfo method = Method(target.GetType(), methodName);
			if (method == null) return null;
			try
			{
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { argument });
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
		}

		public static void LogException(Exception e)
		{
			string where = e.TargetSite == null ? "" : " (at " + e.TargetSite.DeclaringType.Name + "." + e.TargetSite.Name + ")";
			Debug.LogError("Exception: " + e.GetType().Name + ": " + e.Message + where);
		}

		static MethodInfo Method(Type type, string methodName)
		{
			string key = type.FullName + "." + methodName;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name == methodName && method.GetParameters().Length <= 1) { found = method; break; }
				}
			}
			methods[key] = found;
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator enumerator)
		{
			Routine routine = new Routine { owner = owner };
			routine.stack.Push(enumerator);
			routines.Add(routine);
			Advance(routine);
			return routine.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Routine routine in routines.FindAll(r => r.owner == (object)owner)) Finish(routine);
		}

		static void Finish(Routine routine)
		{
			routines.Remove(routine);
			routine.handle.done = true;
		}

		static bool Ready(Routine routine)
		{
			if (routine.frame == frameCount) return false;
			if (routine.wait is WaitForSeconds) return Time.time >= routine.until;
			if (routine.wait is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= routine.until;
			if (routine.wait is WWW) return ((WWW)routine.wait).isDone;
			if (routine.wait is Coroutine) return ((Coroutine)routine.wait).done;
			return true;
		}

		static void Advance(Routine routine)
		{
			while (routine.stack.Count > 0)
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy) { Finish(routine); return; }
				IEnumerator current = routine.stack.Peek();
				bool more;
				try
				{
					more = current.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					Finish(routine);
					return;
				}
				if (!more) { routine.stack.Pop(); continue; }
				object yielded = current.Current;
				if (yielded is IEnumerator) { routine.stack.Push((IEnumerator)yielded); continue; }
				routine.wait = yielded;
				routine.frame = frameCount;
				if (yielded is WaitForSeconds) routine.until = Time.time + ((WaitForSeconds)yielded).seconds;
				if (yielded is WaitForSecondsRealtime) routine.until = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)yielded).seconds;
				return;
			}
			Finish(routine);
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			StartCoroutine(owner, InvokeLater(owner, methodName, time));
		}

		static IEnumerator InvokeLater(MonoBehaviour owner, string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Send(owner, methodName);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				RemoveComponent((Component)obj);
				return;
			}
			List<GameObject> hierarchy = go.Hierarchy();
			if (go.activeInHierarchy) foreach (GameObject member in hierarchy) member.ActiveChanged(false);
			foreach (GameObject member in hierarchy)
			{
				foreach (Component component in member.components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.awoken) Send(behaviour, "OnDestroy");
					component.destroyed = true;
					behaviours.Remove(behaviour);
				}
				member.destroyed = true;
				objects.Remove(member);
			}
			go.transform.SetParent(null, false);
		}

		static void RemoveComponent(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				StopCoroutines(behaviour);
				if (behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy) Send(behaviour, "OnDisable");
				if (behaviour.awoken) Send(behaviour, "OnDestroy");
				behaviours.Remove(behaviour);
			}
			component.destroyed = true;
			component.gameObject.components.Remove(component);
		}

		internal static void RequestScene(int index) { pendingScene = index; }

		static void LoadPendingScene()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !go.keep && !go.prefab) DestroyNow(go);
			}
			routines.RemoveAll(r => !r.owner);
			activeScene = new Scene { name = scenes[index], buildIndex = index };
			SceneManager.RaiseLoaded(activeScene);
		}

		/// <summary>
		/// Deep copy of a hierarchy and its components, like Unity's Instantiate: fields that point
		/// inside the copied hierarchy point at the copies.
		/// </summary>
		internal static T Clone<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, copies);
			copy.name = source.name + "(Clone)";
			foreach (Object made in copies.Values)
			{
				if (made is Component && !(made is Transform)) Remap(made, copies);
			}
			copy.transform.SetParent(parent, false);
			copy.selfActive = false;
			copy.SetActive(source.selfActive);
			return (T)copies[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies)
		{
			Type transformType = source.transform.GetType();
			GameObject copy = new GameObject(source.name, transformType == typeof(RectTransform) ? new[] { transformType } : new Type[0]);
			copy.selfActive = source.selfActive;
			copy.tag = source.tag;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
			{
				if (component is Transform) continue;
				// MemberwiseClone copies every field, private and non-serialized ones too, where
				// Unity's Instantiate carries over serialized fields only.
				Component made = (Component)component.ShallowCopy();
				made.gameObject = copy;
				MonoBehaviour behaviour = made as MonoBehaviour;
				if (behaviour != null)
				{
					behaviour.awoken = behaviour.started = false;
					behaviours.Add(behaviour);
				}
				copy.components.Add(made);
				copies[component] = made;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, copies);
				childCopy.transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		static void Remap(Object made, Dictionary<Object, Object> copies)
		{
			for (Type t = made.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(made);
					if (value is Object) field.SetValue(made, Mapped(value, copies));
					else if (value is UnityEventBase) field.SetValue(made, ((UnityEventBase)value).Copy(copies));
					else if (value is Array)
					{
						Array array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++) array.SetValue(Mapped(array.GetValue(i), copies), i);
						field.SetValue(made, array);
					}
					else if (value is IList && value.GetType().IsGenericType)
					{
						IList list = (IList)Activator.CreateInstance(value.GetType());
						foreach (object item in (IList)value) list.Add(Mapped(item, copies));
						field.SetValue(made, list);
					}
				}
			}
		}

		internal static object Mapped(object value, Dictionary<Object, Object> copies)
		{
			Object mapped;
			if (value is Object && copies.TryGetValue((Object)value, out mapped)) return mapped;
			return value;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup;
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForSecondsRealtime : YieldInstruction
	{
		internal float seconds;
		public WaitForSecondsRealtime(float time) { seconds = time; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;

		public GameObject[] GetRootGameObjects()
		{
			// Roots marked with DontDestroyOnLoad are included here, where Unity keeps them in a
			// separate scene outside the active one.
			return new List<GameObject>(Engine.Objects()).FindAll(go => go.transform.parent == null && !go.prefab).ToArray();
		}
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return Engine.activeScene; }

		public static void LoadScene(string sceneName)
		{
			// Only a scene name listed in Engine.scenes is accepted, where Unity also takes a
			// scene's path.
			int index = Engine.scenes.IndexOf(sceneName);
			if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
			else Engine.RequestScene(index);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.scenes.Count) Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
			else Engine.RequestScene(sceneBuildIndex);
		}

		internal static void RaiseLoaded(Scene scene)
		{
			if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single);
		}

		internal static void ClearHandlers() { sceneLoaded = null; }
	}
}
