// The engine's part: plays a scene's frames from input lines and prints what a player would see change.
using System;
using System.Collections.Generic;
using System.Globalization;
using CreativeSpore.RpgMapEditor;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Look searches for these names with GameObject.Find and reports only the ones it finds at the
	/// root of the hierarchy.
	/// </summary>
	static readonly string[] CHARACTERS = { "Player", "SubPlayer", "Npc_Walker", "Npc_Join", "Treasure0", "Treasure1" };
	/// <summary>
	/// Index of the next entry in the speaker's Played list still to print. Load sets it to 0 for
	/// each new scene, and Print moves it forward.
	/// </summary>
	static int played;

	/// <summary>
	/// Input lines: key Z|X|Up|Down|Left|Right, tap PATH (a Button), click X Y, wait SECONDS,
	/// scene field|battle (a scene change: the objects go, the saved data stays), # comment.
	/// </summary>
	public static int Main(string[] _args)
	{
		Application.systemLanguage = SystemLanguage.Japanese;
		// A fixed seed makes every run with the same input draw the same random numbers.
		UnityEngine.Random.InitState(1);
		// Only the argument "battle" builds the battle scene. Any other value, or no argument,
		// builds the field.
		Load(_args.Length > 0 ? _args[0] : "field");
		// An empty previous snapshot makes this first Print report every value it sees.
		Dictionary<string, string> shown = Print(new Dictionary<string, string>());

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			if (line.StartsWith("#")) continue;
			// Words are split on single spaces. "tap" takes the rest of the line after "tap "
			// instead, so a path can keep its spaces.
			string[] words = line.Split(' ');
			switch (words[0])
			{
				// Each input plays exactly one frame, so one update sees the press.
				case "key": Host.PressKey(Key(words[1])); Play(Scenes.FRAME); break;
				case "tap": Tap(line.Substring(4)); Play(Scenes.FRAME); break;
				case "click": Host.Click(Number(words[1]), Number(words[2])); Play(Scenes.FRAME); break;
				// Waits are played in whole frames. For example, "wait 0.5" steps 30 frames.
				case "wait": Play(Number(words[1])); break;
				case "scene":
					Host.Unload();
					Load(words[1]);
					// After the clear, the new scene's values all print as new, and keys from the
					// old scene are not reported as "-".
					shown.Clear();
					break;
				default:
					Console.WriteLine("unknown input: " + line);
					// A non-zero exit code stops the run at the first unrecognised command.
					return 1;
			}
			// The new snapshot becomes the baseline for the next comparison.
			shown = Print(shown);
		}
		return 0;
	}

	static void Load(string _scene)
	{
		if (_scene == "battle") Scenes.BuildBattle();
		else Scenes.BuildField();
		// The newly built Managers object carries its own AudioSource, so counting starts again
		// from its first sound.
		played = 0;
		// 0.1 s is six frames (t = 0 through 5/60), so the new objects get their first updates
		// before the first look.
		Play(0.1f);
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse with a dot in every locale.
	/// </summary>
	static float Number(string _text) { return float.Parse(_text, CultureInfo.InvariantCulture); }

	static KeyCode Key(string _name)
	{
		switch (_name)
		{
			case "Z": return KeyCode.Z;
			case "X": return KeyCode.X;
			case "Up": return KeyCode.UpArrow;
			case "Down": return KeyCode.DownArrow;
			case "Left": return KeyCode.LeftArrow;
			// Any name not listed, including a typo, presses the right arrow.
			default: return KeyCode.RightArrow;
		}
	}

	/// <summary> A tap on a shown button runs its onClick, as the UI's event system does. </summary>
	static void Tap(string _path)
	{
		GameObject go = GameObject.Find(_path);
		Button button = go == null ? null : go.GetComponent<Button>();
		// A missing object, an object without a Button, or a disabled button prints a note and
		// invokes nothing.
		if (button == null || !button.interactable) Console.WriteLine("  (nothing to tap there)");
		else button.onClick.Invoke();
	}

	static void Play(float _seconds)
	{
		// The 0.001 margin absorbs rounding from repeatedly adding FRAME. Play(FRAME) runs one
		// step, Play(0.1f) runs six, and zero or a negative time runs none.
		for (float t = 0; t < _seconds - 0.001f; t += Scenes.FRAME) Host.Step(Scenes.FRAME);
	}

	/// <summary> Prints what changed since the last look, and the sounds played since. </summary>
	static Dictionary<string, string> Print(Dictionary<string, string> _shown)
	{
		var now = Look();
		foreach (var pair in now)
		{
			string before;
			// A key is printed when it is new or when its text changed since the last snapshot.
			if (!_shown.TryGetValue(pair.Key, out before) || before != pair.Value) Console.WriteLine("  " + pair.Key + ": " + pair.Value);
		}
		// Keys that have disappeared, such as a closed window or a used-up item, print as "-".
		foreach (var pair in _shown)
			if (!now.ContainsKey(pair.Key)) Console.WriteLine("  " + pair.Key + ": -");

		List<string> speaker = SingletonMonoBehaviour<AudioManager>.Instance.GetComponent<AudioSource>().Played;
		// Only sounds added since the last Print are listed.
		for (; played < speaker.Count; played++) Console.WriteLine("  SE: " + speaker[played]);
		return now;
	}

	static Dictionary<string, string> Look()
	{
		var seen = new Dictionary<string, string>();
		var data = SingletonMonoBehaviour<OriginalGameData>.Instance;
		seen["GOLD"] = data.UserGold.ToString();
		seen["★"] = data.HeroPoint.ToString();
		for (int i = 0; i < data.GetItemArrayLength(); i++)
			if (data.GetItem(i) > 0) seen["item " + data.itemStr[i, 0]] = "×" + data.GetItem(i);

		foreach (string name in CHARACTERS)
		{
			GameObject chara = GameObject.Find(name);
			// Characters that are missing or that have a parent are skipped.
			if (chara == null || chara.transform.parent != null) continue;
			var anim = chara.GetComponent<DirectionalAnimation>();
			string text = chara.transform.position + " facing " + anim.AnimDirection;
			// The controller name and frame index are added only when an animation controller is
			// set.
			if (anim.DirectionalAnimController != null) text += ", " + anim.DirectionalAnimController.name + " #" + anim.AnimIndex;
			// An alpha of zero is reported as hidden.
			if (chara.GetComponent<SpriteRenderer>().color.a == 0) text += ", hidden";
			seen[name] = text;
		}
		Walk(GameObject.Find("Screen").transform, "Screen", seen);
		return seen;
	}

	/// <summary> The shown UI: texts, buttons, pictures, list selections and minimap icons. </summary>
	static void Walk(Transform _t, string _path, Dictionary<string, string> _seen)
	{
		// An inactive object hides its whole subtree, children included.
		if (!_t.gameObject.activeSelf) return;
		var text = _t.GetComponent<Text>();
		var button = _t.GetComponent<Button>();
		var image = _t.GetComponent<Image>();
		var list = _t.GetComponent<ScrollController>();
		if (text != null && text.text.Length > 0) _seen[_path] = text.text.Replace("\n", " / ");
		// On the same object, a button entry replaces any text entry, and the image is reported
		// only when there is no button.
		if (button != null) _seen[_path] = button.interactable ? "button" : "button (disabled)";
		else if (image != null && image.sprite != null) _seen[_path] = image.sprite.name + " at " + _t.position + ", size " + ((RectTransform)_t).sizeDelta;
		else if (image != null && (_t.name == "Ready" || _t.parent.name == "Icons")) _seen[_path] = "shown";
		if (list != null && list.NodeList.Count > 0) _seen[_path + " selected"] = list.NowSelectID.ToString();
		int index = 0;
		// Find returns the first child with a given name, so later siblings with the same name get
		// "#n". For example, two "Yes" children give ".../Yes" and ".../Yes#1".
		foreach (Transform child in _t) Walk(child, _path + "/" + child.name + (_t.Find(child.name) == child ? "" : "#" + ++index), _seen);
	}
}
