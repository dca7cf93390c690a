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
