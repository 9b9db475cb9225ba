using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh, statics as at launch and no objects, then loads levels as
/// the engine would: the level's objects built as the example builds them, and a frame run.
/// </summary>
public abstract class Game
{
	// Every static field as the program launched; the collections and objects among them start empty.
	static readonly List<KeyValuePair<FieldInfo, object>> launch =
		(from type in typeof(AppController).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
		 where !type.ContainsGenericParameters
		 from field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
		 where !field.IsLiteral && !field.IsInitOnly
		 select new KeyValuePair<FieldInfo, object>(field, field.GetValue(null))).ToList();

	protected Game()
	{
		foreach (var pair in launch) {
			object value = pair.Value;
			bool fresh = value != null && !(value is ValueType || value is string || value is Array || value is Delegate);
			pair.Key.SetValue(null, fresh ? Activator.CreateInstance(value.GetType()) : value);
		}
	}

	protected static void Load(int level)
	{
		Application.LoadLevel(level);
		Levels.Build(level);
		Engine.Frame();
	}

	/// <summary>Launches the game at the splash, then loads the level.</summary>
	protected static void StartAt(int level)
	{
		Load(0);
		if (level > 0)
			Load(level);
	}

	/// <summary>Launches the game at decorating, with the flavour that making would have chosen.</summary>
	protected static void Decorate(int flavor = 1)
	{
		AppController.flavorNumber = flavor;
		StartAt(3);
		Engine.Frame();
	}

	protected static void Key(KeyCode key)
	{
		Input.keysDown.Add(key);
		Engine.Frame();
	}

	protected static GameObject Find(string name) { return Engine.Named(name); }

	protected static T Find<T>(string name) where T : Component { return Engine.Named(name).GetComponent<T>(); }

	protected static List<string> Android { get { return AndroidJavaClass.currentActivity.calls; } }

	protected const string Click = "playSound(0, False)";
}
