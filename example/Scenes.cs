// The engine's part: builds the objects that the engine would load from the field and battle scene files.
using CreativeSpore.RpgMapEditor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UserLibrary;
using UserScene;
using UserUI;

public static class Scenes
{
	/// <summary> One frame's length in seconds. </summary>
	public const float FRAME = 1 / 60f;

	/// <summary>
	/// BuildCommon sets these on every build. Node and the scene builders read them, so BuildCommon
	/// has to run first.
	/// </summary>
	static Transform screen, prefabs;

	/// <summary> Loads the field: managers, canvases, the player, the party, NPCs and the chests. </summary>
	public static void BuildField()
	{
		Host.Load(() =>
		{
			// BuildCommon must come first because it creates Screen, Prefabs and the Managers
			// object that the next line finds by name.
			BuildCommon();
			Add<CharacterManager>(GameObject.Find("Managers"));
			// The minimap is 200×200 at (500, 250). Its Icons child becomes the controller's
			// iconParent.
			GameObject minimap = Make("MiniMap", screen, 500, 250, 200, 200);
			var minimapCtrl = Add<FieldMiniMapManage>(minimap, "iconParent", Make("Icons", minimap.transform).transform);
			ButtonObj("ItemButton", Make("Canvas_Field", screen).transform, Unique(eButtonUniquType.Item));

			// The arguments are name, x, y and speed. The player stands at (0, 0) and walks at
			// speed 4.
			GameObject player = Character("Player", 0, 0, 4);
			Add<BaseCharacterController>(player, "charaKind", eCharacterKind.Main);

			// Speed 0 gives SubPlayer no plain BaseCharacterMove. CharacterMoveCustom is added
			// instead, with speed between 2 and 6 and a one-second speed curve.
			GameObject sub = Character("SubPlayer", 0, 1, 0);
			Add<CharacterMoveCustom>(sub, "speed", 2f, "speedMin", 2f, "speedMax", 6f,
				"speedCurve", new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.5f, 1.1f)), "speedCurveLength", 1f);
			Add<SubPlayerController>(sub);

			// The walker (speed 2) and Npc_Join (speed 4) get a move component. The chests have
			// speed 0 and get none, which UpdateMove treats as a character that never walks.
			Add<NonPlayerGeneric>(Character("Npc_Walker", 6, 4, 2), "actionKind", NonPlayerGeneric.eNonPlayerActionKind.TimeMove);
			Add<NonPlayerGeneric>(Character("Npc_Join", -3, 2, 4));
			Add<TreasureController>(Character("Treasure0", 3, 0, 0));
			Add<TreasureController>(Character("Treasure1", 0, -3, 0));

			// The scene object is made last, once the minimap controller it receives exists.
			Add<FieldScene>(Make("FieldScene", null), "sceneKind", eSceneKind.Field, "minimapCtrl", minimapCtrl);
		});
	}

	/// <summary> Loads the battle: managers, canvases, the enemy row and the command buttons. </summary>
	public static void BuildBattle()
	{
		Host.Load(() =>
		{
			BuildCommon();
			GameObject shadows = Make("EnemyShadow", screen, 0, 100);
			// The enemy template sits under the inactive Prefabs object, with a Shadow child that
			// has its own Image.
			GameObject enemyPrefab = Make("Enemy", prefabs);
			enemyPrefab.AddComponent<Image>();
			Make("Shadow", enemyPrefab.transform).AddComponent<Image>();
			GameObject enemies = Make("EnemyImage", screen, 0, 100);
			// The creator gets the template and the parent for shadows. EnemyShadow and EnemyImage
			// both sit at (0, 100).
			var creator = Add<EnemyCreator>(enemies, "enemyPrefab", enemyPrefab, "EnemyShadowParent", shadows.transform);
			Add<EnemyMoveController>(enemies);

			Transform command = Make("Command", screen, 0, -300).transform;
			// The two command buttons sit at x -100 and x 100 inside Command, which is placed at y
			// -300.
			ButtonObj("Item", command, Unique(eButtonUniquType.Item), -100);
			ButtonObj("Skill", command, Unique(eButtonUniquType.Skill), 100);

			// Four enemy IDs at scale 1 are handed to the battle scene.
			Add<BattleScene>(Make("BattleScene", null), "sceneKind", eSceneKind.Battle, "enemyCreator", creator,
				"enemyID", new[] { 0, 1, 2, 3 }, "enemyScale", 1f);
		});
	}

	/// <summary> What both scenes hold: managers, the event manager, the message window and the canvases. </summary>
	static void BuildCommon()
	{
		// Screen is the root that Look walks.
		screen = Make("Screen", null, 667, 375).transform;
		// Prefabs is inactive and outside Screen, so the templates made under it never show up in
		// Look.
		prefabs = Make("Prefabs", null, active: false).transform;

		// Every canvas starts inactive except Canvas_Message. The three list and dialog canvases
		// go to UIManager below.
		GameObject item = Make("Canvas_List_Item", screen, active: false);
		Make("BackWindow", item.transform, -250, 0, 500, 600);
		GameObject content = Make("Content", Make("ScrollView", item.transform, -250, 0, 500, 600).transform);
		Add<ScrollItemList>(content, "nodePrefab", Node("ItemNode", false));
		Labels(Make("Window", item.transform, 250, 0, 500, 600).transform, "Name", "Text", "Count", "Have");
		// The Yes/No pair of the item window starts inactive inside its own container.
		Transform yesNo = Make("Button", item.transform, 250, -250, 400, 80, false).transform;
		ButtonObj("Yes", yesNo, YesNo(true));
		ButtonObj("No", yesNo, YesNo(false));
		ButtonObj("Back", item.transform, Unique(eButtonUniquType.Back), 550, 320);

		GameObject skill = Make("Canvas_Battle_Skill", screen, active: false);
		GameObject baseImage = Make("Image", Make("Base", skill.transform).transform, -250, 0, 500, 600);
		baseImage.AddComponent<Image>();
		Make("Player", baseImage.transform).AddComponent<Image>();
		Labels(baseImage.transform, "Title");
		GameObject skillContent = Make("Content", Make("ScrollView", Make("List", baseImage.transform).transform).transform);
		Add<ScrollSkillList>(skillContent, "nodePrefab", Node("SkillNode", true));
		Labels(Make("Menu", skill.transform, 250, 0, 500, 600).transform, "Name", "Effect", "Flag", "Limit");
		ButtonObj("Back", skill.transform, Unique(eButtonUniquType.Back), 550, 320);

		Transform hero = Make("Canvas_HeroPoint", screen, active: false).transform;
		Transform window = Make("Window", hero).transform;
		Labels(window, "Text");
		// SelectButton gives Yes the number 0 and No the number 1. ButtonAnimation's own listener
		// reports that number to UIManager on a click.
		SelectButton("Yes", window, 0);
		SelectButton("No", window, 1);
		Transform showOnly = Make("ShowOnly", hero).transform;
		Labels(showOnly, "Text");
		SelectButton("Yes", showOnly, 0);
		ButtonObj("Charge", Make("Shop", hero).transform, Unique(eButtonUniquType.Billing_Shop));
		Transform shopDialog = Make("ShopDialog", hero).transform;
		// The shop dialog answers through the Yes/No event rather than through select numbers.
		ButtonObj("Yes", shopDialog, YesNo(true));
		ButtonObj("No", shopDialog, YesNo(false));

		// The Message label has to exist before GMessage is given it by path at the end of this
		// method.
		Labels(Make("Canvas_Message", screen).transform, "Message");

		GameObject managers = Make("Managers", null);
		Add<SceneManager>(managers);
		Add<UIManager>(managers, "canvases", new[] { item, skill, hero.gameObject });
		// The AudioSource is added first because AudioManager fetches it with GetComponent when it
		// plays, and Program reads its Played list.
		managers.AddComponent<AudioSource>();
		Add<AudioManager>(managers);
		Add<SeList>(managers);
		Add<TouchManager>(managers);
		Add<HardKeyManager>(managers);
		// Three enemy sprites of different sizes and two 64×96 party sprites are added.
		Add<OriginalTexture>(managers,
			"enemySprite", new[] { Blank("Enemy0", 200, 200), Blank("Enemy1", 160, 240), Blank("Enemy2", 300, 180) },
			"partySprite", new[] { Blank("Party0", 64, 96), Blank("Party1", 64, 96) });
		Add<OriginalGameData>(managers);
		Add<Billing>(managers);
		Add<UnityAds>(managers);

		GameObject evt = Make("GEvent", null);
		Add<GEvent>(evt);
		Add<ConsumeCheckUI>(evt);
		Add<GMessage>(Make("GMessage", null), "messageText", GameObject.Find("Screen/Canvas_Message/Message").GetComponent<LocaleText>());
	}

	static GameObject Make(string _name, Transform _parent, float _x = 0, float _y = 0, float _w = 0, float _h = 0, bool active = true)
	{
		// The active state is set before parenting. The object is then placed by anchoredPosition,
		// and its size defaults to zero.
		var go = new GameObject(_name);
		go.SetActive(active);
		go.transform.SetParent(_parent, false);
		var rect = (RectTransform)go.transform;
		rect.anchoredPosition = new Vector2(_x, _y);
		rect.sizeDelta = new Vector2(_w, _h);
		return go;
	}

	/// <summary> Adds a component and sets its serialized fields, as the scene file does. </summary>
	static T Add<T>(GameObject _go, params object[] _fields) where T : Component
	{
		T component = _go.AddComponent<T>();
		// The fields come as name/value pairs: names at even indexes, values at odd ones. For
		// example, Add<X>(go, "speed", 2f) sets speed to 2.
		for (int i = 0; i < _fields.Length; i += 2) Host.SetField(component, (string)_fields[i], _fields[i + 1]);
		return component;
	}

	static void Labels(Transform _parent, params string[] _names)
	{
		foreach (string name in _names)
		{
			// Each label is 400×60 at its parent's origin, with a 24-point Text and a LocaleText.
			GameObject label = Make(name, _parent, 0, 0, 400, 60);
			label.AddComponent<Text>().fontSize = 24;
			label.AddComponent<LocaleText>();
		}
	}

	static GameObject ButtonObj(string _name, Transform _parent, UnityAction _click, float _x = 0, float _y = 0)
	{
		GameObject go = Make(_name, _parent, _x, _y, 160, 60);
		go.AddComponent<Image>();
		Button button = go.AddComponent<Button>();
		// With a null click no listener is added. SelectButton and Node rely on ButtonAnimation's
		// listener instead.
		if (_click != null) button.onClick.AddListener(_click);
		return go;
	}

	static void SelectButton(string _name, Transform _parent, int _number)
	{
		Add<ButtonAnimation>(ButtonObj(_name, _parent, null), "selectNumber", _number);
	}

	static GameObject Node(string _name, bool _ready)
	{
		// Node templates are made under Prefabs. Only skill nodes (_ready true) get a Ready image,
		// which Walk reports as "shown".
		GameObject node = ButtonObj(_name, prefabs, null);
		node.AddComponent<ButtonAnimation>();
		Make("Text", node.transform).AddComponent<Text>();
		if (_ready) Make("Ready", node.transform).AddComponent<Image>();
		return node;
	}

	/// <summary> A character on the field: one with a speed gets a BaseCharacterMove of that speed. </summary>
	static GameObject Character(string _name, float _x, float _y, float _speed)
	{
		GameObject go = Make(_name, null, _x, _y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<DirectionalAnimation>();
		// Speed 0 adds no move component, which marks a character that does not walk.
		if (_speed > 0) Add<BaseCharacterMove>(go, "speed", _speed);
		return go;
	}

	static UnityAction Unique(eButtonUniquType _type)
	{
		// The lambda captures the type and sends it to SetButtonEventUnique as an int.
		return () => SingletonMonoBehaviour<UIManager>.Instance.SetButtonEventUnique((int)_type);
	}

	static UnityAction YesNo(bool _isYes)
	{
		return () => SingletonMonoBehaviour<UIManager>.Instance.SetButtonEventYesNo(_isYes);
	}

	/// <summary> A blank placeholder sprite of that size. </summary>
	static Sprite Blank(string _name, int _width, int _height)
	{
		// The rect covers the whole texture, and the pivot is at its centre.
		return Sprite.Create(new Texture2D(_width, _height) { name = _name }, new Rect(0, 0, _width, _height), new Vector2(0.5f, 0.5f));
	}
}
