using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The typed commands: call, shoot, hit, wait, show and quit. Each command but show and wait is
/// followed by one frame, as a UI event is.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Runs one command line; false once the game quits.
	/// </summary>
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		try
		{
			switch (words[0])
			{
				case "call": Call(words[1], words.Length > 2 ? words[2] : null); break;
				case "shoot": Shoot.share.ShootBall(words[2] == "goal", (Area)Enum.Parse(typeof(Area), words[1])); break;
				case "hit": Hit(words[1], words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 10f); break;
				case "wait": Frames(float.Parse(words[1], CultureInfo.InvariantCulture)); return !Engine.quit;
				case "show": Show(); return true;
				case "quit": return false;
				default: Console.WriteLine("Unknown command: " + words[0]); return true;
			}
		}
		catch (TargetInvocationException e)
		{
			Engine.LogException(e.InnerException);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException || e is InvalidOperationException)
		{
			Console.WriteLine("Cannot run: " + line);
		}
		Frames(Engine.frameTime);
		return !Engine.quit;
	}

	/// <summary>
	/// Runs the frames; a scene loaded in the last one gets one more frame, so it has started when
	/// it is seen, as in Unity.
	/// </summary>
	static void Frames(float seconds)
	{
		int loads = Scenes.loads;
		for (int frame = Math.Max(1, (int)Math.Round(seconds / Engine.frameTime)); frame > 0 || loads != Scenes.loads; frame--)
		{
			loads = Scenes.loads;
			Engine.Step();
		}
	}

	/// <summary>
	/// [object path/]Component.Method: the public method of the one active component that fits, as
	/// a click of the scene's buttons wired to it, so refused when none of them can be clicked. The
	/// billing listener's handlers are the billing plug-in's alone.
	/// </summary>
	static void Call(string target, string argument)
	{
		int dot = target.LastIndexOf('.');
		string path = target.Substring(0, dot);
		string typeName = path.Substring(path.LastIndexOf('/') + 1);
		string objectPath = path.Contains("/") ? path.Substring(0, path.LastIndexOf('/')) : null;
		Type type = typeof(Shoot).Assembly.GetTypes().First(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
		MethodInfo method = type.GetMethods().First(m => m.Name == target.Substring(dot + 1) && m.GetParameters().Length == (argument == null ? m.GetParameters().Length : 1) && m.GetParameters().Length <= 1);
		List<GameObject> found = Find(objectPath, go => go.GetComponent(type) != null && (!(go.GetComponent(type) is Behaviour) || ((Behaviour)go.GetComponent(type)).enabled));
		if (found.Count != 1 && !method.IsStatic)
		{
			Console.WriteLine(found.Count == 0 ? "No active " + path : "Several hold " + typeName + ": " + string.Join(", ", found.Select(PathOf)));
			return;
		}
		object component = method.IsStatic ? null : found[0].GetComponent(type);
		if (component is SIS.IAPListener && method.Name.StartsWith("Handle") && method.Name.EndsWith("Purchase"))
		{
			Console.WriteLine("Only the billing plug-in calls " + typeName + "." + method.Name);
			return;
		}
		Button[] wired = SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(go => go.GetComponentsInChildren<Button>(true))
			.Where(b => Enumerable.Range(0, b.onClick.GetPersistentEventCount()).Any(i => ReferenceEquals(b.onClick.GetPersistentTarget(i), component) && b.onClick.GetPersistentMethodName(i) == method.Name)).ToArray();
		if (wired.Length > 0 && !wired.Any(b => b.gameObject.activeInHierarchy && b.enabled && b.interactable))
		{
			Console.WriteLine("Cannot click " + PathOf(wired.OrderBy(b => !b.gameObject.activeInHierarchy).First().gameObject));
			return;
		}
		object[] args = null;
		if (method.GetParameters().Length == 1)
		{
			Type parameter = method.GetParameters()[0].ParameterType;
			if (argument == null) args = new object[] { null };
			else if (parameter.IsEnum) args = new[] { Enum.Parse(parameter, argument) };
			else args = new[] { Convert.ChangeType(argument, parameter, CultureInfo.InvariantCulture) };
		}
		method.Invoke(component, args);
	}

	/// <summary>
	/// The ball strikes the object: a trigger gets OnTriggerEnter, a 2D collider OnTriggerEnter2D,
	/// any other collider OnCollisionEnter at the given speed. Disabled colliders are not struck.
	/// </summary>
	static void Hit(string objectPath, float speed)
	{
		GameObject target = Find(objectPath, go => true).FirstOrDefault();
		GameObject ball = GameObject.Find("Ball");
		Collider collider = target == null ? null : target.GetComponent<Collider>();
		if (target != null && target.GetComponent<Collider2D>() != null) target.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
		else if (collider == null || !collider.enabled) Console.WriteLine("Nothing to hit: " + objectPath);
		else if (collider.isTrigger) target.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
		else target.SendMessage("OnCollisionEnter", new Collision { gameObject = ball, relativeVelocity = new Vector3(0, 0, speed), contacts = new[] { new ContactPoint { point = target.transform.position } } });
	}

	/// <summary>
	/// The active scene, the active panels, every shown Text and Image by object path, and the
	/// player's resources.
	/// </summary>
	public static void Show()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			if (t.name.Contains("Panel")) Console.WriteLine("panel " + PathOf(t.gameObject));
		}
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			if (text.enabled && text.text != "") Console.WriteLine("text " + PathOf(text.gameObject) + ": " + text.text.Replace("\n", "\\n"));
		}
		foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
		{
			if (image.enabled && image.sprite != null) Console.WriteLine("image " + PathOf(image.gameObject) + ": " + image.sprite.name);
		}
		Console.WriteLine("Energy " + ResourcesManager.Energy + "/" + ResourcesManager.MaxEnergy + " Coins " + ResourcesManager.Coins + " Cash " + ResourcesManager.Cash);
	}

	public static string PathOf(GameObject go)
	{
		return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
	}

	/// <summary>
	/// Active objects whose path ends with the given one; a trailing [n] picks the n-th of them.
	/// </summary>
	static List<GameObject> Find(string objectPath, Func<GameObject, bool> holds)
	{
		int pick = -1;
		if (objectPath != null && objectPath.EndsWith("]"))
		{
			pick = int.Parse(objectPath.Substring(objectPath.LastIndexOf('[') + 1).TrimEnd(']'));
			objectPath = objectPath.Substring(0, objectPath.LastIndexOf('['));
		}
		List<GameObject> found = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
			.Where(go => holds(go) && (objectPath == null || PathOf(go) == objectPath || PathOf(go).EndsWith("/" + objectPath))).ToList();
		return pick < 0 ? found : found.Skip(pick).Take(1).ToList();
	}
}
