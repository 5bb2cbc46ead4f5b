using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh, empty scene with the scripts' statics and the prefs as a fresh
/// start has them, builds the objects a scene would hold and runs frames at 60 a second.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly List<int> loads = new List<int>();
	protected GUISkin skin;
	readonly TextWriter console = Console.Out;

	protected SceneTest()
	{
		foreach (var type in typeof(GameManagerzz).Assembly.GetTypes())
			foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		RCCCarControllerV2.ControlCounter = 1;
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Screen.width = 1000;
		Screen.height = 500;
		Engine.Release(KeyCode.Escape);
		Engine.Release(KeyCode.H);
		Engine.sceneLoader = null;
		Engine.LoadScene(0);
		Engine.sceneLoader = loads.Add;
		Console.SetOut(output);
	}

	public void Dispose() { Console.SetOut(console); }

	protected static GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	protected static T Add<T>(string name = null) where T : Component, new()
	{
		return Obj(name ?? typeof(T).Name).AddComponent<T>();
	}

	protected static MonoBehaviour Add(Type type)
	{
		return (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Obj(type.Name), null);
	}

	/// <summary>Gives each public object field of the script its own new object, as the scene would:
	/// GameObjects, cameras, transforms, clips (named after the field) and the skin.</summary>
	protected T Fill<T>(T script) where T : MonoBehaviour
	{
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var type = field.FieldType;
			if (type == typeof(GameObject)) field.SetValue(script, Obj(field.Name));
			else if (type == typeof(Camera)) field.SetValue(script, Obj(field.Name).AddComponent<Camera>());
			else if (type == typeof(Transform)) field.SetValue(script, Obj(field.Name).transform);
			else if (type == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
			else if (type == typeof(AnimationClip)) field.SetValue(script, new AnimationClip { name = field.Name });
			else if (type == typeof(GUISkin)) field.SetValue(script, Skin(27));
		}
		return script;
	}

	protected static int Count(string name)
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => ((Transform)t).gameObject.name == name);
	}

	protected GUISkin Skin(int count)
	{
		skin = new GUISkin { customStyles = Enumerable.Range(0, count).Select(i => new GUIStyle { name = "style" + i }).ToArray() };
		return skin;
	}

	/// <summary>A level's scene n with its GameManagerzz, as the level scenes hold it.</summary>
	protected GameManagerzz Level(int n, float timer = 100)
	{
		Engine.LoadScene(n);
		loads.Clear();
		var manager = Add<GameManagerzz>();
		manager.gameObject.AddComponent<AudioSource>();
		manager.guiSkin = Skin(27);
		manager.timer = timer;
		manager.SaveContinueTime = 60;
		manager.PlayerPos = Obj("Truck");
		manager.CameraPos = Obj("Camera");
		manager.PlayerResetPoint = Obj("ResetPoint", x: 5, z: 7);
		return manager;
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame(1 / 60f);
	}

	protected bool Shown(int style) { return Engine.drawn.Any(d => d.style == skin.customStyles[style]); }

	protected static bool Shown(string text) { return Engine.drawn.Any(d => d.text == text); }

	/// <summary>Clicks the button drawn with that style (at its centre, or at a fraction of its width
	/// where another button covers the centre), then runs the frame that takes the click and one
	/// more, so Engine.drawn shows what the click changed.</summary>
	protected void Press(int style, float across = 0.5f)
	{
		var rect = Engine.drawn.First(d => d.kind == "Button" && d.style == skin.customStyles[style]).rect;
		Engine.Click(new Vector2(rect.x + rect.width * across, rect.y + rect.height / 2));
		Run(2 / 60f);
	}

	protected static void Enter(Component body, string tag, string message = "OnTriggerEnter")
	{
		body.gameObject.SendMessage(message, Obj(tag, tag).AddComponent<BoxCollider>());
	}

	protected static GameObject Hit(Component body, string tag)
	{
		var other = Obj(tag, tag);
		body.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
		return other;
	}

	protected int Lines(string text) { return output.ToString().Split('\n').Count(l => l.Contains(text)); }

	protected static float Angle(Quaternion a, Quaternion b)
	{
		double dot = Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
		return (float)(2 * Math.Acos(Math.Min(1, dot)) * 180 / Math.PI);
	}
}
