/*
 * Checks the item and skill lists and the battle enemy layout in the built scenes. Tests open a
 * list by invoking a button or pressing keys, advance frames, and read results back through
 * GameObject.Find. A list counts as shown when its path resolves, text is compared exactly, and
 * played sounds come from the test AudioSource's Played record. Item tests cover the empty, field,
 * battle and hard-key paths; skill tests cover the empty case, details, use, closing and a
 * silenced scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UserUI;
using Xunit;

public class ItemListTests : Play
{
	const string LIST = "Screen/Canvas_List_Item";
	const string CONTENT = LIST + "/ScrollView/Content";

	/// <summary>
	/// Names of the sounds the audio manager has played since the host was reset, in order.
	/// </summary>
	static List<string> Speaker { get { return SingletonMonoBehaviour<AudioManager>.Instance.GetComponent<AudioSource>().Played; } }

	/// <summary>
	/// Gives two of each id before tapping the field button, then steps a frame so the list builds;
	/// with no ids it reopens with what is already owned.
	/// </summary>
	void OpenWith(params int[] _items)
	{
		foreach (int id in _items) Data.AddItem(id, 2);
		Tap("Screen/Canvas_Field/ItemButton");
		Frame();
	}

	[Fact]
	public void NothingOwnedKeepsTheListShutWithAMessageAndTheCancelSound()
	{
		Field();
		Tap("Screen/Canvas_Field/ItemButton");
		// With nothing owned the button must not open the list; only the message and a single
		// cancel sound appear.
		Assert.False(Shown(LIST));
		Assert.Equal("アイテムを所持していません", TextOf("Screen/Canvas_Message/Message"));
		Assert.Equal(new[] { "Cansel" }, Speaker);
	}

	[Fact]
	public void OwnedItemsAreListedWithTheFirstSelectedFlashingAndDetailsOnSelect()
	{
		Field();
		OpenWith(0, 2);
		// Rows are named by item id and kept in id order; item 0's row shows its count of 2 while
		// item 2's shows only its name, and the detail window starts on the first row.
		Assert.Equal(new[] { "0", "2" }, new[] { GameObject.Find(CONTENT).transform.GetChild(0).name, GameObject.Find(CONTENT).transform.GetChild(1).name });
		Assert.Equal(("やくそう ×2", "たいまつ"), (TextOf(CONTENT + "/0/Text"), TextOf(CONTENT + "/2/Text")));
		Assert.Equal(("【やくそう】", "2", "所持数"), (TextOf(LIST + "/Window/Name"), TextOf(LIST + "/Window/Count"), TextOf(LIST + "/Window/Have")));
		// The selected row's image alpha must change within ten frames; after another row is
		// tapped, the old one returns to full alpha on the next frame.
		var first = Find<Image>(CONTENT + "/0");
		var alphas = new HashSet<float>();
		for (int i = 0; i < 10; i++) { Frame(); alphas.Add(first.color.a); }
		Assert.True(alphas.Count > 1);

		Tap(CONTENT + "/2");
		Assert.Equal(("【たいまつ】", "暗い場所を照らす", "こわれない", ""), (TextOf(LIST + "/Window/Name"), TextOf(LIST + "/Window/Text"), TextOf(LIST + "/Window/Count"), TextOf(LIST + "/Window/Have")));
		Frame();
		Assert.Equal(1, first.color.a);
	}

	[Fact]
	public void HardKeysMoveConfirmAndClose()
	{
		Battle();
		// The private isHardKeyGroup flag is set through Host so that arrow and letter keys drive
		// the list.
		Host.SetField(SingletonMonoBehaviour<HardKeyManager>.Instance, "isHardKeyGroup", true);
		Data.AddItem(0, 2);
		Data.AddItem(3, 1);
		Tap("Screen/Command/Item");
		Frame();
		// Down moves from item 0 to item 3; Z asks for confirmation, X backs out of it and hides
		// the Yes/No buttons, and Z twice confirms, using the only item 3 and closing the list.
		Key(KeyCode.DownArrow);
		Frame();
		Assert.Equal("【どくけしそう】", TextOf(LIST + "/Window/Name"));
		Key(KeyCode.Z);
		Assert.Equal("【どくけしそう】 を使用しますか？", TextOf(LIST + "/Window/Text"));
		Key(KeyCode.X);
		Assert.False(Shown(LIST + "/Button"));
		Key(KeyCode.Z);
		Frame();
		Key(KeyCode.Z);
		Assert.Equal(0, Data.GetItem(3));
		Assert.False(Shown(LIST));
		Tap("Screen/Command/Item");
		Frame();
		// X on a freshly opened list closes it.
		Key(KeyCode.X);
		Assert.False(Shown(LIST));
	}

	[Fact]
	public void TapOutsideClosesButNotInsideNorRightAfterOpening()
	{
		Field();
		OpenWith(0);
		// A click outside right after opening is ignored; after 0.2 s a click inside keeps the
		// list, and one outside closes it.
		Host.Click(20, 20);
		Frame();
		Assert.True(Shown(LIST));
		Wait(0.2f);
		Host.Click(900, 400);
		Frame();
		Assert.True(Shown(LIST));
		Host.Click(20, 20);
		Frame();
		Assert.False(Shown(LIST));

		OpenWith();
		// X closes the list, and its B press must not still read as down afterwards.
		Key(KeyCode.X);
		Assert.False(Shown(LIST));
		Assert.False(SingletonMonoBehaviour<HardKeyManager>.Instance.GetInputKey(eHardKeyKind.B, eHardKeyInput.Down));
		OpenWith();
		Tap(LIST + "/Back");
		Assert.False(Shown(LIST));
		// After Back closes the list, arrow keys move the leader again.
		Key(KeyCode.RightArrow);
		Assert.True(Find<BaseCharacterController>("Player").IsNowMove);
	}

	[Fact]
	public void BattleListsUsableItemsAndAsksBeforeUsingOne()
	{
		Battle();
		Data.AddItem(0, 2);
		Data.AddItem(1, 1);
		Tap("Screen/Command/Item");
		Frame();
		// Only item 0 is listed in battle even though item 1 is owned too.
		Assert.Equal(1, GameObject.Find(CONTENT).transform.childCount);
		// Tapping a row asks before use; No restores the item's description, and Yes uses one of
		// the two and closes the list.
		Tap(CONTENT + "/0");
		Assert.Equal("【やくそう】 を使用しますか？", TextOf(LIST + "/Window/Text"));
		Tap(LIST + "/Button/No");
		Assert.False(Shown(LIST + "/Button"));
		Assert.Equal("HPを少し回復する", TextOf(LIST + "/Window/Text"));
		Tap(CONTENT + "/0");
		Tap(LIST + "/Button/Yes");
		Assert.Equal(1, Data.GetItem(0));
		Assert.False(Shown(LIST));
	}
}

/// <summary> Opens the skill list as a scene does, with silence. </summary>
public class SilencedScene : BaseScene
{
	public bool Open() { InitEx(2, 0, 0, 0); return OnSkillList(1, true, 0, 0, true); }
	public eButtonUniquType Select() { return SelectSkillList(1, true, 0, true); }
}

public class SkillListTests : Play
{
	const string SKILL = "Screen/Canvas_Battle_Skill";
	const string CONTENT = SKILL + "/Base/Image/List/ScrollView/Content";

	static void OpenSkills()
	{
		Tap("Screen/Command/Skill");
		Frame();
	}

	[Fact]
	public void NoLearnedSkillsKeepTheListShut()
	{
		Battle();
		// The party's first slot is set to character 1, which has learned nothing, so the skill
		// command gives the message and cancel sound instead of a list.
		Data.dataParty[0] = 1;
		OpenSkills();
		Assert.False(Shown(SKILL));
		Assert.Equal("スキルを習得していません", TextOf("Screen/Canvas_Message/Message"));
		Assert.Equal(new[] { "Cansel" }, SingletonMonoBehaviour<AudioManager>.Instance.GetComponent<AudioSource>().Played);
	}

	[Fact]
	public void ListShowsTheCharactersSkillsPictureAndEachLimitKind()
	{
		Battle();
		OpenSkills();
		// The first member's list shows its name in the title, a 192 × 288 picture and four skills
		// with the last marked ready; the first skill's details fill the menu, and rows 1 to 3
		// each show a different limit kind.
		Assert.Equal("アレスのスキル", TextOf(SKILL + "/Base/Image/Title"));
		Assert.Equal(new Vector2(192, 288), ((RectTransform)GameObject.Find(SKILL + "/Base/Image/Player").transform).sizeDelta);
		Assert.Equal(4, GameObject.Find(CONTENT).transform.childCount);
		Assert.True(Shown(CONTENT + "/3/Ready"));
		Assert.Equal(("【ファイア】", "敵1体に炎のダメージ", "通常", "なし"), (TextOf(SKILL + "/Menu/Name"), TextOf(SKILL + "/Menu/Effect"), TextOf(SKILL + "/Menu/Flag"), TextOf(SKILL + "/Menu/Limit")));
		var limits = new List<string>();
		foreach (string node in new[] { "1", "2", "3" }) { Tap(CONTENT + "/" + node); limits.Add(TextOf(SKILL + "/Menu/Limit")); }
		Assert.Equal(new[] { "使用回数：3回", "クールタイム：2ターン", "有効ターン：4ターン" }, limits);
	}

	[Fact]
	public void SameSkillAgainUsesItAndBackOrATapOutsideCloses()
	{
		Battle();
		OpenSkills();
		// The first tap selects skill 2 and a second tap on it uses it, closing the list and
		// leaving the turn state at TURN_INPUT_COMMAND.
		Tap(CONTENT + "/2");
		Tap(CONTENT + "/2");
		Assert.False(Shown(SKILL));
		Assert.Equal(BattleSceneHeader.BTSH.TURN_INPUT_COMMAND, Evt.t[0]);

		OpenSkills();
		Tap(SKILL + "/Back");
		Assert.False(Shown(SKILL));
		OpenSkills();
		// As with items, a click outside closes only after a short delay, and a click inside keeps
		// the list.
		Wait(0.2f);
		Host.Click(900, 400);
		Frame();
		Assert.True(Shown(SKILL));
		Host.Click(20, 20);
		Frame();
		Assert.False(Shown(SKILL));
	}

	[Fact]
	public void SilencedSkillsShowNotReadyAndCannotBeUsed()
	{
		Battle();
		var scene = new GameObject("Silenced").AddComponent<SilencedScene>();
		// Under silence the list still opens, but no row shows ready and selecting yields None
		// even after the first row is chosen through UIManager, so the list stays open.
		Assert.True(scene.Open());
		Frame();
		Assert.False(Shown(CONTENT + "/0/Ready"));
		Assert.Equal(eButtonUniquType.None, scene.Select());
		SingletonMonoBehaviour<UIManager>.Instance.SetButtonEventSelect(0);
		Assert.Equal(eButtonUniquType.None, scene.Select());
		Assert.True(Shown(SKILL));
	}
}

public class EnemyTests : Play
{
	[Fact]
	public void EnemiesStandInARowWithShadowsAndTheBobbingKindMoves()
	{
		Battle();
		// Enemy x positions are read relative to 667: the offsets ±166.75 and ±500.25 are 0.5 and
		// 1.5 times a spacing of 333.5, with the inner pair listed before the outer pair.
		float middle = 667;
		var x = new List<float>();
		var enemies = GameObject.Find("Screen/EnemyImage").transform;
		foreach (Transform enemy in enemies) x.Add(enemy.position.x - middle);
		Assert.Equal(new[] { -166.75f, 166.75f, -500.25f, 500.25f }, x);
		Assert.Equal(new Vector2(160, 240), ((RectTransform)enemies.GetChild(1)).sizeDelta);

		// Each enemy has a shadow at the same child index, as wide as the enemy (160) and placed
		// at its x.
		var shadow = (RectTransform)GameObject.Find("Screen/EnemyShadow").transform.GetChild(1);
		Assert.Equal(new Vector2(160, 72), shadow.sizeDelta);
		Assert.Equal(enemies.GetChild(1).position.x, shadow.position.x);

		// Over 0.4 s the first enemy holds still while the second moves vertically.
		float still = enemies.GetChild(0).position.y, bob = enemies.GetChild(1).position.y;
		Wait(0.4f);
		Assert.Equal(still, enemies.GetChild(0).position.y);
		Assert.NotEqual(bob, enemies.GetChild(1).position.y);
	}
}
