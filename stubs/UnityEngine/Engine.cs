// Stand-in for the Unity engine's player loop (Awake, Start, FixedUpdate, physics, Update, coroutines, OnGUI, Destroy, scene loads), with the small driver the example uses: scene builders by name, frames and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> Persistent = new HashSet<GameObject>();
		internal static readonly List<AsyncOperation> Loading = new List<AsyncOperation>();
		internal static string PendingScene;
		private static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		private static readonly List<Object> DestroyQueue = new List<Object>();
		private static readonly List<Component> PendingAwake = new List<Component>();
		private static readonly Dictionary<string, MethodInfo> Methods = new Dictionary<string, MethodInfo>();
		private static bool Building;
		private static int FrameCount;

		/// <summary>Set by Application.Quit: the run ends.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Called after each physics step, where the host reports the contacts it sees.</summary>
		public static Action AfterPhysics;

		public static IReadOnlyList<GameObject> SceneObjects { get { return Objects; } }

		public static void Register(string scene_name, Action builder)
		{
			Scenes[scene_name] = builder;
		}

		// Builds the scene now: every object not kept by DontDestroyOnLoad goes first.
		public static void LoadScene(string scene_name)
		{
			if (!Scenes.ContainsKey(scene_name))
			{
				Debug.Log("Level '" + scene_name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject game_object in Objects.ToArray())
			{
				if (game_object.transform.parent == null && !Persistent.Contains(game_object))
				{
					DestroyNow(game_object);
				}
			}
			Building = true;
			try
			{
				Scenes[scene_name]();
			}
			finally
			{
				Building = false;
			}
			foreach (Component component in PendingAwake.ToArray())
			{
				Added(component);
			}
			PendingAwake.Clear();
		}

		// A prefab: kept out of the scene, it does not run and Find does not see it.
		public static GameObject Asset(GameObject prefab)
		{
			prefab.IsAsset = true;
			Objects.Remove(prefab);
			PendingAwake.RemoveAll(component => component.gameObject == prefab);
			foreach (Transform child in prefab.transform.Children)
			{
				Asset(child.gameObject);
			}
			return prefab;
		}

		public static void Press(float x, float y)
		{
			Input.MousePosition = new Vector3(x, y, 0);
			Input.MouseHeld = true;
			Input.MouseDown = true;
		}

		public static void Move(float x, float y)
		{
			Input.MousePosition = new Vector3(x, y, 0);
		}

		public static void Release()
		{
			Input.MouseHeld = false;
			Input.MouseUp = true;
		}

		// A key pressed and released within the next frame.
		public static void Key(KeyCode key)
		{
			Input.KeysDown.Add(key);
			Input.KeysUp.Add(key);
		}

		// Everything back to a fresh start: no objects, no saved prefs, time at 0.
		public static void Reset()
		{
			foreach (GameObject game_object in Objects.ToArray())
			{
				DestroyNow(game_object);
			}
			Objects.Clear();
			Persistent.Clear();
			Loading.Clear();
			Coroutines.Clear();
			DestroyQueue.Clear();
			PendingAwake.Clear();
			PlayerPrefs.Values.Clear();
			GameActivity.RankingData = null;
			PendingScene = null;
			QuitRequested = false;
			AfterPhysics = null;
			Time.timeScale = 1;
			Time.ScaledTime = 0;
			Time.RealTime = 0;
			Input.MouseHeld = Input.MouseDown = Input.MouseUp = false;
			Input.KeysDown.Clear();
			Input.KeysUp.Clear();
			Random.Source = new System.Random(1);
			FrameCount = 0;
		}

		public static void Frame()
		{
			RunStarts();
			if (Time.timeScale > 0)
			{
				Time.InFixedStep = true;
				Send("FixedUpdate");
				// Exactly one fixed step runs per frame while timeScale is above zero. Unity
				// instead runs as many fixed steps as the elapsed time calls for, which can be
				// none or several in one frame.
				foreach (Rigidbody body in Running<Rigidbody>())
				{
					body.Step(Time.fixedDeltaTime);
				}
				if (AfterPhysics != null)
				{
					AfterPhysics();
				}
				Time.InFixedStep = false;
			}
			RunStarts();
			Send("Update");
			// A coroutine whose object is inactive is only skipped here, and it resumes once the
			// object turns active again. In Unity, deactivating the object stops its coroutines
			// for good.
			foreach (Coroutine coroutine in Coroutines.ToArray())
			{
				if (coroutine.Owner == null)
				{
					Coroutines.Remove(coroutine);
				}
				else if (coroutine.Owner.gameObject.activeInHierarchy && Time.ScaledTime >= coroutine.ResumeTime && FrameCount >= coroutine.ResumeFrame)
				{
					Advance(coroutine);
				}
			}
			Send("OnGUI");
			EndFrame();
		}

		private static void EndFrame()
		{
			Input.MouseDown = Input.MouseUp = false;
			Input.KeysDown.Clear();
			Input.KeysUp.Clear();
			// Destroyed objects and components get OnDisable at most and never an OnDestroy call.
			// Unity calls OnDestroy on each script it destroys.
			foreach (Object target in DestroyQueue.ToArray())
			{
				if (target is GameObject)
				{
					DestroyNow((GameObject)target);
				}
				else if (!target.Destroyed)
				{
					Disable((Component)target);
					target.Destroyed = true;
					((Component)target).gameObject.Components.Remove((Component)target);
				}
			}
			DestroyQueue.Clear();
			// Loading takes nine frames to 0.9, and activation one frame more once it is allowed.
			foreach (AsyncOperation operation in Loading.ToArray())
			{
				if (operation.isDone)
				{
					Loading.Remove(operation);
					PendingScene = operation.SceneName;
				}
				else if (operation.Steps < 9)
				{
					operation.Steps++;
				}
				else if (operation.allowSceneActivation)
				{
					operation.isDone = true;
				}
			}
			if (PendingScene != null)
			{
				string scene_name = PendingScene;
				PendingScene = null;
				LoadScene(scene_name);
			}
			Time.ScaledTime += Time.FrameTime * Time.timeScale;
			Time.RealTime += Time.FrameTime;
			FrameCount++;
		}

		// Enabled behaviours on active objects, in the order the objects were made.
		private static List<T> Running<T>() where T : Component
		{
			List<T> running = new List<T>();
			foreach (GameObject game_object in Objects.ToArray())
			{
				if (!game_object.activeInHierarchy)
				{
					continue;
				}
				foreach (Component component in game_object.Components.ToArray())
				{
					if (component is T && component.Awoken && !(component is Behaviour && !((Behaviour)component).enabled))
					{
						running.Add((T)component);
					}
				}
			}
			return running;
		}

		private static void RunStarts()
		{
			foreach (Behaviour behaviour in Running<Behaviour>())
			{
				if (!behaviour.Started && behaviour.IsAlive() && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Started = true;
					Call(behaviour, "Start", null);
				}
			}
		}

		private static void Send(string message)
		{
			foreach (Behaviour behaviour in Running<Behaviour>())
			{
				if (behaviour.Started && behaviour.IsAlive() && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Call(behaviour, message, null);
				}
			}
		}

		internal static void Register(GameObject game_object)
		{
			Objects.Add(game_object);
		}

		// Awake runs when a component is added to an active object, after a scene is built, or when its object first turns active; OnEnable follows it and each later turn to active.
		internal static void Added(Component component)
		{
			GameObject owner = component.gameObject;
			if (owner.transform.root.gameObject.IsAsset)
			{
				return;
			}
			if (Building)
			{
				PendingAwake.Add(component);
			}
			else if (owner.activeInHierarchy)
			{
				if (!component.Awoken)
				{
					component.Awoken = true;
					Call(component, "Awake", null);
				}
				if (component is Behaviour && ((Behaviour)component).enabled)
				{
					Call(component, "OnEnable", null);
				}
			}
		}

		internal static void ActiveChanged(GameObject game_object, bool was_active)
		{
			bool now_active = game_object.activeInHierarchy;
			if (was_active == now_active || Building || game_object.transform.root.gameObject.IsAsset)
			{
				return;
			}
			foreach (Component component in Subtree(game_object))
			{
				if (now_active)
				{
					Added(component);
				}
				else
				{
					Disable(component);
				}
			}
		}

		private static List<Component> Subtree(GameObject game_object)
		{
			List<Component> components = new List<Component>(game_object.Components);
			foreach (Transform child in game_object.transform.Children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					components.AddRange(Subtree(child.gameObject));
				}
			}
			return components;
		}

		private static void Disable(Component component)
		{
			if (component.Awoken && component is Behaviour && ((Behaviour)component).enabled)
			{
				Call(component, "OnDisable", null);
			}
		}

		internal static void Destroy(Object target)
		{
			if (!ReferenceEquals(target, null) && !DestroyQueue.Contains(target))
			{
				DestroyQueue.Add(target);
			}
		}

		private static void DestroyNow(GameObject game_object)
		{
			if (game_object.Destroyed)
			{
				return;
			}
			// Each level disables its own components; the children follow in the recursion.
			if (game_object.activeInHierarchy)
			{
				foreach (Component component in game_object.Components)
				{
					Disable(component);
				}
			}
			foreach (Transform child in game_object.transform.Children.ToArray())
			{
				DestroyNow(child.gameObject);
			}
			if (game_object.transform.parent != null)
			{
				game_object.transform.parent.Children.Remove(game_object.transform);
			}
			game_object.Destroyed = true;
			foreach (Component component in game_object.Components)
			{
				component.Destroyed = true;
			}
			Objects.Remove(game_object);
			Persistent.Remove(game_object);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { Owner = owner, Routine = routine };
			Coroutines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		private static void Advance(Coroutine coroutine)
		{
			if (!coroutine.Routine.MoveNext())
			{
				Coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.Routine.Current as WaitForSeconds;
			coroutine.ResumeTime = Time.ScaledTime + (wait == null ? 0 : wait.Seconds);
			coroutine.ResumeFrame = FrameCount + 1;
		}

		// Copies the object, its children and components; references into the copied hierarchy point at the copies.
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			List<Component> made = new List<Component>();
			GameObject copy = CopyTree(source, copies, made);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, copies);
					((Component)pair.Value).OnCopied();
				}
			}
			foreach (Component component in made)
			{
				Added(component);
			}
			return copies[original];
		}

		private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies, List<Component> made)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.Components)
			{
				Component component_copy = (Component)Activator.CreateInstance(component.GetType(), true);
				component_copy.Attach(copy);
				copy.Components.Add(component_copy);
				copies[component] = component_copy;
				made.Add(component_copy);
			}
			foreach (Transform child in source.transform.Children)
			{
				CopyTree(child.gameObject, copies, made).transform.parent = copy.transform;
				((Transform)copies[child]).localPosition = child.localPosition;
			}
			if (!source.activeSelf)
			{
				copy.SetActive(false);
			}
			return copy;
		}

		private static void CopyFields(Object source, Object copy, Dictionary<Object, Object> copies)
		{
			// Every instance field declared below Component is copied, private and non-serialized
			// ones too. Unity's Instantiate copies only serialized fields and leaves the others as
			// a new instance has them.
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					field.SetValue(copy, Remap(field.GetValue(source), copies));
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			if (value is Object && copies.TryGetValue((Object)value, out copy))
			{
				return copy;
			}
			if (value is Object[])
			{
				Array items = (Array)((Array)value).Clone();
				for (int i = 0; i < items.Length; i++)
				{
					items.SetValue(Remap(items.GetValue(i), copies), i);
				}
				return items;
			}
			return value;
		}

		// Finds the method by name on the component's class or its bases, private ones too.
		internal static object Call(Component component, string method_name, object value)
		{
			string key = component.GetType().FullName + "." + method_name;
			MethodInfo method;
			if (!Methods.TryGetValue(key, out method))
			{
				for (Type type = component.GetType(); method == null && type != null; type = type.BaseType)
				{
					foreach (MethodInfo candidate in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == method_name && candidate.GetParameters().Length <= 1)
						{
							method = candidate;
							break;
						}
					}
				}
				Methods[key] = method;
			}
			if (method == null)
			{
				return null;
			}
			// An exception thrown inside a message escapes to the caller, and the remaining calls
			// of that frame are skipped. Unity logs such an exception and goes on calling the
			// other scripts.
			try
			{
				return method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException exception)
			{
				ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
				throw;
			}
		}
	}
}
