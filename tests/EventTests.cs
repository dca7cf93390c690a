using UnityEngine;
using UnityEngine.UI;
using UserScene;
using UserUI;
using Xunit;

public class ConsumeDialogTests : Play
{
	const string WINDOW = "Screen/Canvas_HeroPoint/Window";
	int yes, no;

	void Open(int _action, int _value, int _kind, bool _isEvent = false)
	{
		Evt.SetConsumeUI(_isEvent, _action, _value, _kind, () => yes++, () => no++);
		Frame();
	}

	[Fact]
	public void GoldDialogShowsCostAndHoldingsSizedToItsTextAndPaysOnYes()
	{
		Field();
		Data.UserGold = 80;
		Open(0, 50, 29);
		Assert.Equal("GOLD を 50 消費して\n宝箱を開けますか？\n所持GOLD：80", TextOf(WINDOW + "/Text"));
		Text text = Find<Text>(WINDOW + "/Text");
		Assert.Equal(new Vector2(text.preferredWidth + 100, text.preferredHeight + 50), ((RectTransform)GameObject.Find(WINDOW).transform).sizeDelta);
		Assert.False(Shown("Screen/Canvas_HeroPoint/Shop"));
		Assert.False(Shown("Screen/Canvas_HeroPoint/ShowOnly"));

		Tap(WINDOW + "/Yes");
		Assert.True(Shown(WINDOW));
		Wait(3);
		Tap(WINDOW + "/Yes");
		Assert.Equal(30, Data.UserGold);
		Assert.Equal(1, yes);
		Assert.False(Shown(WINDOW));
	}

	[Fact]
	public void StarDialogDisablesYesWhenShortAndNoPaysNothing()
	{
		Field();
		Data.HeroPoint = 3;
		Application.systemLanguage = SystemLanguage.English;
		Open(0, 5, 31);
		Assert.Equal("你要花费 5<color=#FFFF00> ★</color>\n打开宝箱?\n<color=#FFFF00> ★</color> 拥有: 3", TextOf(WINDOW + "/Text"));
		Assert.False(Find<Button>(WINDOW + "/Yes").interactable);
		Assert.True(Shown("Screen/Canvas_HeroPoint/Shop/Charge"));
		Wait(3);
		Key(KeyCode.X);
		Assert.Equal((0, 1, 3), (yes, no, Data.HeroPoint));
		Assert.False(Shown(WINDOW));
	}

	[Fact]
	public void ShopRowOpensTheShopDialogAndAsksTheStoreUnlessPremium()
	{
		Field();
		Open(0, 5, 31);
		Wait(3);
		Tap("Screen/Canvas_HeroPoint/Shop/Charge");
		Tap("Screen/Canvas_HeroPoint/ShopDialog/No");
		Assert.False(Shown("Screen/Canvas_HeroPoint/ShopDialog"));
		Tap("Screen/Canvas_HeroPoint/Shop/Charge");
		Tap("Screen/Canvas_HeroPoint/ShopDialog/Yes");
		var billing = SingletonMonoBehaviour<Billing>.Instance;
		Assert.Equal(0, billing.ShopKind);
		Tap("Screen/Canvas_HeroPoint/ShopDialog/No");
		SingletonMonoBehaviour<UIManager>.Instance.SetButtonEventUnique((int)eButtonUniquType.Billing_Check);
		Frame();
		Assert.Equal(1, billing.ShopKind);

		billing.IsPurchased = true;
		Open(0, 5, 31);
		Assert.False(Shown("Screen/Canvas_HeroPoint/Shop"));
	}

	[Fact]
	public void ShowOnlyPlaysAnAdAndStaysOpenUntilNo()
	{
		Field();
		Data.HeroPoint = 12;
		Open(6, 0, 31);
		Assert.False(Shown(WINDOW));
		Assert.Contains("所持<color=#FFFF00> ★</color>：12", TextOf("Screen/Canvas_HeroPoint/ShowOnly/Text"));
		Wait(3);
		Tap("Screen/Canvas_HeroPoint/ShowOnly/Yes");
		Assert.Equal(1, SingletonMonoBehaviour<UnityAds>.Instance.ShowCount);
		Assert.Equal(12, Data.HeroPoint);
		Assert.True(Shown("Screen/Canvas_HeroPoint/ShowOnly"));
		Evt.ConsumeUI.BuyDelAds();
		Assert.False(Evt.ConsumeUI.IsProc);
	}

	[Fact]
	public void BuyDelAdsHidesTheShopRowOfAnOpenDialog()
	{
		Field();
		Open(0, 5, 31);
		Evt.ConsumeUI.BuyDelAds();
		Assert.False(Shown("Screen/Canvas_HeroPoint/Shop"));
		Assert.True(Shown(WINDOW));
	}

	[Fact]
	public void HardKeysMoveTheFocusAndAnswer()
	{
		Field();
		Host.SetField(SingletonMonoBehaviour<HardKeyManager>.Instance, "isHardKeyGroup", true);
		Data.UserGold = 10;
		Open(0, 50, 29);
		Wait(3);
		Key(KeyCode.Z);
		Assert.Equal((0, 0, 10), (yes, no, Data.UserGold));
		Assert.True(Shown(WINDOW));
		Key(KeyCode.RightArrow);
		Key(KeyCode.Z);
		Assert.Equal((0, 1, 10), (yes, no, Data.UserGold));
		Open(0, 5, 29);
		Wait(3);
		Key(KeyCode.Z);
		Assert.Equal((1, 5), (yes, Data.UserGold));
	}

	[Fact]
	public void EventDialogHoldsTheSceneAndGivesTheJumpNumber()
	{
		Field();
		Open(0, 5, 29, true);
		Assert.True(Evt.MainProc());
		Wait(3);
		Tap(WINDOW + "/No");
		Assert.Equal(1, Evt.JumpNumber);
		Open(0, 0, 29, true);
		Wait(3);
		Tap(WINDOW + "/Yes");
		Assert.Equal(0, Evt.JumpNumber);
		Assert.False(Evt.MainProc());
	}
}

public class SceneAndEventTests : Play
{
	[Fact]
	public void ScenesRegisterOnStartAndLeaveOnDestroy()
	{
		Field();
		var scenes = SingletonMonoBehaviour<SceneManager>.Instance;
		Assert.NotNull(scenes.GetScene<FieldScene>(eSceneKind.Field));
		Assert.Null(scenes.GetScene<BattleScene>(eSceneKind.Battle));
		Object.Destroy(GameObject.Find("FieldScene"));
		Assert.Null(scenes.GetScene<FieldScene>(eSceneKind.Field));
	}

	[Fact]
	public void StepCodesMoveThroughUpdateAfter()
	{
		Field();
		Data.AddItem(0, 1);
		Tap("Screen/Canvas_Field/ItemButton");
		Assert.Equal(new[] { FieldSceneHeader.FSH.TURN_ITEM, FieldSceneHeader.FSH.TURN_ITEM, FieldSceneHeader.FSH.TURN_FIELD }, Evt.t[..3]);
		Frame();
		Assert.Equal(FieldSceneHeader.FSH.TURN_ITEM, Evt.t[2]);
	}

	[Fact]
	public void EventersPlayOnlyInTheirSceneAndCanBeDeleted()
	{
		Battle();
		Script.Write(5023, "Nobody");
		Evt.SetEventer("Test", "E", eSceneKind.Field);
		Evt.SetEventer("Test", "E", eSceneKind.Battle);
		Evt.SetEventer("Test", "E", eSceneKind.Battle);
		Assert.Equal(2, Evt.PlayAll(eSceneKind.Battle));
		Assert.Equal(0, Evt.PlayAll(eSceneKind.Field));
		Evt.DeleteEventer(1);
		Assert.Equal(2, Evt.PlayAll(eSceneKind.Battle));
		Evt.DeleteAllEventer(eSceneKind.Battle);
		Assert.Equal(0, Evt.PlayAll(eSceneKind.Battle));
		Assert.Equal(1, Evt.PlayAll(eSceneKind.Field));
	}

	[Fact]
	public void ReadEventGivesUnsignedShortsAndSignedInts()
	{
		Battle();
		Script.Write(new byte[] { 0xFF, 0xFF, 0x80, 0x78, 0x56, 0x34, 0xF2 }, "名前");
		Evt.SetEventer("Test", "E", eSceneKind.Battle);
		Evt.PlayAll(eSceneKind.Battle);
		Assert.Equal(-1, (short)Evt.ReadEvent(2));
		Assert.Equal(0x80, Evt.ReadEvent(1));
		Assert.Equal(unchecked((int)0xF2345678), Evt.ReadEvent(4));
		Assert.Equal("名前", Evt.ReadEventString());
		Evt.ReverseNowEvent(8);
		Assert.Equal(6, Evt.ReadEvent(2));
	}

	[Fact]
	public void FlagsTurnOnAndOff()
	{
		Battle();
		Evt.ms_EV_EF_ON(99);
		Assert.True(Evt.CheckFlag(99));
		Evt.ms_EV_EF_OFF(99);
		Assert.False(Evt.CheckFlag(99));
	}

	[Fact]
	public void ButtonsCountOnlyOnceTheEventSystemIsOn()
	{
		Scenes.BuildBattle();
		Frame();
		var ui = SingletonMonoBehaviour<UIManager>.Instance;
		Assert.False(ui.IsEventSystemEnable());
		ui.SetButtonEventSelect(3);
		Assert.Equal(-1, ui.GetButtonEventSelect());
		Wait(0.1f);
		ui.SetButtonEventSelect(3);
		Assert.Equal(3, ui.GetButtonEventSelect());
		Frame();
		Assert.Equal(-1, ui.GetButtonEventSelect());
	}
}

public class MessageTests : Play
{
	const string MESSAGE = "Screen/Canvas_Message/Message";

	[Fact]
	public void SystemMessageClosesOnAOnlyAfterItsWait()
	{
		Battle();
		Evt.SetSystemMessage(false, new[] { "こんにちは", "你好" }, true, 0.3f);
		Frame();
		Assert.Equal("こんにちは", TextOf(MESSAGE));
		Key(KeyCode.Z);
		Assert.True(Evt.IsSysMes);
		Wait(0.3f);
		Key(KeyCode.Z);
		Assert.False(Evt.IsSysMes);
	}

	[Fact]
	public void MessageWithoutInputClosesByItselfAndAnEventOneHoldsTheScene()
	{
		Battle();
		Application.systemLanguage = SystemLanguage.English;
		Evt.SetSystemMessage(true, new[] { "こんにちは", "你好" }, false, 0.3f);
		Assert.True(Evt.MainProc());
		Assert.Equal("你好", TextOf(MESSAGE));
		Wait(0.35f);
		Assert.False(Evt.IsSysMes);
		Assert.False(Evt.MainProc());
	}
}
