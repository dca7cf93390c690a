using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary> Test helpers: a fresh engine with one of the example's scenes, frames and taps. </summary>
public abstract class Play
{
	protected Play()
	{
		Host.Reset();
		Application.systemLanguage = SystemLanguage.Japanese;
	}

	protected static OriginalGameData Data { get { return SingletonMonoBehaviour<OriginalGameData>.Instance; } }
	protected static UserLibrary.GEvent Evt { get { return SingletonMonoBehaviour<UserLibrary.GEvent>.Instance; } }

	/// <summary> Loads the scene and plays until its event system is on and its map event has run. </summary>
	protected static void Field() { Scenes.BuildField(); Wait(2); }
	protected static void Battle() { Scenes.BuildBattle(); Wait(0.2f); }

	protected static void Frame() { Host.Step(Scenes.FRAME); }

	protected static void Wait(float _seconds)
	{
		for (float t = 0; t < _seconds - 0.001f; t += Scenes.FRAME) Frame();
	}

	protected static void Key(KeyCode _key) { Host.PressKey(_key); Frame(); }

	protected static void Tap(string _path)
	{
		GameObject.Find(_path).GetComponent<Button>().onClick.Invoke();
		Frame();
	}

	protected static string TextOf(string _path) { return GameObject.Find(_path).GetComponent<Text>().text; }

	protected static bool Shown(string _path) { return GameObject.Find(_path) != null; }

	protected static T Find<T>(string _name) { return GameObject.Find(_name).GetComponent<T>(); }
}

/// <summary> Writes Resources/Test.evscript with one entry "E": ints as int16, strings as uint16 length + UTF-8. </summary>
public static class Script
{
	public static void Write(params object[] _parts)
	{
		var body = new System.IO.MemoryStream();
		foreach (object part in _parts) Put(body, part);
		var file = new System.IO.MemoryStream();
		Put(file, "E");
		file.Write(BitConverter.GetBytes((int)body.Length));
		file.Write(body.ToArray());
		System.IO.File.WriteAllBytes(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "Test.evscript"), file.ToArray());
	}

	static void Put(System.IO.Stream _s, object _part)
	{
		if (_part is string text)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
			_s.Write(BitConverter.GetBytes((ushort)bytes.Length));
			_s.Write(bytes);
		}
		else if (_part is byte[] raw) _s.Write(raw);
		else if (_part is System.Collections.IEnumerable list) foreach (object item in list) Put(_s, item);
		else _s.Write(BitConverter.GetBytes((short)(int)_part));
	}
}
