/*
 * Checks treasure chests end to end. Chests are either part of the loaded field or built bare by
 * Chest, then set up by an event script of EV_SET_TREASURE records written with Script.Write and
 * run through Evt, and opened the way the field does. Tests cover how a record is read, when a
 * chest stands, saved open state, each reward type, the needs that keep a chest shut, and paying
 * gold or hero points through a confirmation window. Reloading after Host.Unload checks that an
 * opening was saved.
 */
using CreativeSpore.RpgMapEditor;
using UnityEngine;
using UserScene;
using Xunit;

public class TreasureTests : Play
{
	const string MESSAGE = "Screen/Canvas_Message/Message";
	const string NOT_OPEN = "この宝箱は開かないようだ";

	/// <summary> A chest object in the scene, not yet set up. </summary>
	static TreasureController Chest(string _name, float _x = 5, float _y = -5)
	{
		var go = new GameObject(_name);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<DirectionalAnimation>();
		go.transform.position = new Vector3(_x, _y, 0);
		return go.AddComponent<TreasureController>();
	}

	/// <summary> EV_SET_TREASURE with its record: anims 0 and 1, SE Treasure. </summary>
	static object[] Record(string _name, int _id, int _showFlag, int _showRate, int[] _items, int[] _lengths, int[] _rates, int _type, int _value, int _need = 0, int _needValue = 0)
	{
		// 7018 starts the record; each list is written element by element with no count and is
		// followed by -1, and the need fields default to 0.
		return new object[] { 7018, _name, _id, 0, 1, 2, _showFlag, _showRate, _items, -1, _lengths, -1, _rates, -1,
			_type, _value, _need, _needValue, 0, "Treasure_Normal", "Treasure_Open" };
	}

	static void Run(params object[] _script)
	{
		Script.Write(_script);
		Evt.SetEventer("Test", "E", eSceneKind.Field);
		Wait(0.1f);
	}

	/// <summary> What the field does when A is pressed in front of the chest. </summary>
	static void Open(TreasureController _chest)
	{
		// OriginalMethod is reached only for a chest not yet counted as open; the following frame
		// lets its message or window appear.
		if (!_chest.IsCheckOpenTreasure()) _chest.OriginalMethod();
		Frame();
	}

	/// <summary>
	/// Waits 0.3 s, then presses Z to dismiss the current message before the next chest is tried.
	/// </summary>
	static void CloseMessage() { Wait(0.3f); Key(KeyCode.Z); }

	[Fact]
	public void MapEventReadsTheRecordInOrderAndMarksTheChestOnTheMinimap()
	{
		Field();
		TreasureController chest = Chest("Chest_A");
		// The trailing 5023 must still run after the record and end Npc_Join's tracking, so every
		// record field was read in order; with -99 as the only length and rate, items 0 and 1 are
		// each given once.
		Run(Record("Chest_A", 10, 0, 100, new[] { 0, 1 }, new[] { -99 }, new[] { -99 }, 0, 0), 5023, "Npc_Join");
		var anim = chest.GetComponent<DirectionalAnimation>();
		Assert.Equal(("Treasure_Normal", 0), (anim.DirectionalAnimController.name, anim.AnimIndex));
		Assert.True(Shown("Screen/MiniMap/Icons/Chest_A"));
		Assert.False(Find<NonPlayerGeneric>("Npc_Join").IsNowFrontTraking());
		Open(chest);
		Assert.Equal((1, 1), (Data.GetItem(0), Data.GetItem(1)));
	}

	[Fact]
	public void ShowFlagAndRateDecideWhetherAChestStands()
	{
		Field();
		TreasureController never = Chest("Chest_B"), flagged = Chest("Chest_C");
		// Chest_B needs flag 7, which is off, and has rate 0, so it is hidden, counted as opened
		// and kept off the minimap; Chest_C's flag 8 is on, so it stands although its rate is also
		// 0.
		Evt.ms_EV_EF_ON(8);
		Run(Record("Chest_B", 11, 7, 0, new int[0], new int[0], new int[0], 0, 0),
			Record("Chest_C", 12, 8, 0, new int[0], new int[0], new int[0], 0, 0));
		Assert.False(never.gameObject.activeSelf);
		Assert.True(never.IsCheckOpenTreasure());
		Assert.False(Shown("Screen/MiniMap/Icons/Chest_B"));
		Assert.True(flagged.gameObject.activeSelf);
	}

	[Fact]
	public void ShowRateZeroHidesEvenOnTheLowestDraw()
	{
		Battle();
		TreasureController chest = Chest("Chest_M");
		// Slicing from index 3 drops the command code, name and id, leaving only the record body;
		// the fixed seed pins the random draw so that rate 0 is tested against a known value.
		Script.Write(((object[])Record("", 0, 7, 0, new int[0], new int[0], new int[0], 0, 0))[3..]);
		Evt.SetEventer("Test", "E", eSceneKind.Battle);
		Evt.PlayAll(eSceneKind.Battle);
		UnityEngine.Random.InitState(146);
		chest.CreateTreasure(22, Evt);
		Assert.False(chest.gameObject.activeSelf);
	}

	[Fact]
	public void ChestOpenedInTheSaveLoadsOpenWithoutAnIcon()
	{
		Field();
		TreasureController chest = Chest("Chest_D");
		// Chest 13 is marked opened in the save before setup, so it loads with the open animation
		// at index 1 and no icon.
		Data.SetTreasureOn(13);
		Run(Record("Chest_D", 13, 0, 100, new int[0], new int[0], new int[0], 0, 0));
		var anim = chest.GetComponent<DirectionalAnimation>();
		Assert.Equal(("Treasure_Open", 1), (anim.DirectionalAnimController.name, anim.AnimIndex));
		Assert.False(Shown("Screen/MiniMap/Icons/Chest_D"));
	}

	[Fact]
	public void FreeChestInFrontOfTheLeaderGivesItsRewardsOnceAndIsSaved()
	{
		Field();
		// Two steps right put the leader in front of the scene chest Treasure0; Z opens it for 100
		// gold, three of item 0 and one of item 1, with the Treasure sound, the open animation and
		// its icon removed.
		Key(KeyCode.RightArrow);
		Wait(0.3f);
		Key(KeyCode.RightArrow);
		Wait(0.3f);
		Key(KeyCode.Z);
		Assert.Equal((100, 3, 1), (Data.UserGold, Data.GetItem(0), Data.GetItem(1)));
		Assert.Equal("やくそう ×3\nちいさなメダル ×1\n黄金 + 100\nを手に入れた！", TextOf(MESSAGE));
		Assert.Equal(new[] { "Treasure" }, SingletonMonoBehaviour<AudioManager>.Instance.GetComponent<AudioSource>().Played);
		Assert.False(Shown("Screen/MiniMap/Icons/Treasure0"));
		Assert.Equal(("Treasure_Open", 1), (Find<DirectionalAnimation>("Treasure0").DirectionalAnimController.name, Find<DirectionalAnimation>("Treasure0").AnimIndex));
		CloseMessage();
		// A second Z after the message closes must neither show a message nor pay out again.
		Key(KeyCode.Z);
		Assert.False(Evt.IsSysMes);
		Assert.Equal(100, Data.UserGold);

		// Reloading the field shows that the opening was saved.
		Host.Unload();
		Field();
		Assert.True(Data.GetTreasure(0));
		Assert.Equal("Treasure_Open", Find<DirectionalAnimation>("Treasure0").DirectionalAnimController.name);
	}

	[Fact]
	public void ExpAndStarChestsRewardThePartyAndEmptyOneSaysSo()
	{
		Field();
		TreasureController exp = Chest("Chest_E"), star = Chest("Chest_F"), empty = Chest("Chest_G");
		// Type 2 gives 30 experience, raising member 0 to level 3, while item 3's rate of 0 keeps
		// it from being given; type 3 adds 4 hero points; a chest with nothing to give says so yet
		// still counts as opened.
		Run(Record("Chest_E", 14, 0, 100, new[] { 3 }, new[] { 2 }, new[] { 0 }, 2, 30),
			Record("Chest_F", 15, 0, 100, new int[0], new int[0], new int[0], 3, 4),
			Record("Chest_G", 16, 0, 100, new int[0], new int[0], new int[0], 0, 0));
		Open(exp);
		Assert.Equal(("经验 + 30\nを手に入れた！", 3, 0), (TextOf(MESSAGE), Data.GetLevel(0), Data.GetItem(3)));
		CloseMessage();
		Open(star);
		Assert.Equal(("★ + 4\nを手に入れた！", 4), (TextOf(MESSAGE), Data.HeroPoint));
		CloseMessage();
		Open(empty);
		Assert.Equal("中身は空っぽだった・・・", TextOf(MESSAGE));
		Assert.True(empty.IsCheckOpenTreasure());
	}

	[Fact]
	public void FlagLevelAndEquipmentNeedsKeepChestsShut()
	{
		Field();
		TreasureController flag = Chest("Chest_H"), level = Chest("Chest_I"), weapon = Chest("Chest_J"), guard = Chest("Chest_K");
		int[] none = new int[0];
		// Each chest gives 5 gold once open. Needs 1, 3 and 4 ask for flag 9, level 2 and value 2
		// on the weapon chest; need 5 with value 1 is already met. After flag 9 is set and 10
		// experience added, three chests open for 3 × 5 = 15 gold, while the weapon chest stays
		// shut.
		Run(Record("Chest_H", 17, 0, 100, none, none, none, 1, 5, 1, 9),
			Record("Chest_I", 18, 0, 100, none, none, none, 1, 5, 3, 2),
			Record("Chest_J", 19, 0, 100, none, none, none, 1, 5, 4, 2),
			Record("Chest_K", 20, 0, 100, none, none, none, 1, 5, 5, 1));
		foreach (TreasureController shut in new[] { flag, level, weapon })
		{
			Open(shut);
			Assert.Equal(NOT_OPEN, TextOf(MESSAGE));
			Assert.False(shut.IsCheckOpenTreasure());
			CloseMessage();
		}
		Evt.ms_EV_EF_ON(9);
		Data.AddExp(0, 10);
		Open(flag);
		CloseMessage();
		Open(level);
		CloseMessage();
		Open(guard);
		Assert.Equal(15, Data.UserGold);
		Assert.True(flag.IsCheckOpenTreasure() && level.IsCheckOpenTreasure() && guard.IsCheckOpenTreasure());
	}

	[Fact]
	public void GoldChestSavesAfterPaying()
	{
		Field();
		// From 80 gold, Yes in the confirmation window leaves 30, so 50 was paid, and item 2 is
		// given; both hold after a reload.
		Data.UserGold = 80;
		Open(Find<TreasureController>("Treasure1"));
		Wait(3);
		Tap("Screen/Canvas_HeroPoint/Window/Yes");

		Host.Unload();
		Field();
		Assert.Equal((30, 1), (Data.UserGold, Data.GetItem(2)));
		Assert.Equal("Treasure_Open", Find<DirectionalAnimation>("Treasure1").DirectionalAnimController.name);
	}

	[Fact]
	public void StarCostOpensTheDialogAndNoKeepsTheChestShutForAMoment()
	{
		Field();
		TreasureController chest = Chest("Chest_L");
		// Need 6 with value 5 costs 5 hero points, and Treasure1 has no such need. No keeps the
		// points and the item, and the chest reads as opened for under 0.1 s; Yes takes 8 − 5 = 3
		// points and gives the one item 0.
		Run(Record("Chest_L", 21, 0, 100, new[] { 0 }, new[] { 1 }, new[] { 100 }, 0, 0, 6, 5));
		Assert.True(chest.IsCheckTreasureHero());
		Assert.False(Find<TreasureController>("Treasure1").IsCheckTreasureHero());
		Data.HeroPoint = 8;
		Open(chest);
		Wait(3);
		Tap("Screen/Canvas_HeroPoint/Window/No");
		Assert.Equal((8, 0), (Data.HeroPoint, Data.GetItem(0)));
		Assert.True(chest.IsCheckOpenTreasure());
		Wait(0.1f);
		Assert.False(chest.IsCheckOpenTreasure());

		Open(chest);
		Wait(3);
		Tap("Screen/Canvas_HeroPoint/Window/Yes");
		Assert.Equal((3, 1), (Data.HeroPoint, Data.GetItem(0)));
		Assert.True(chest.IsCheckOpenTreasure());
	}
}
