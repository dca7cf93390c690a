using System.Collections.Generic;
using AUDIO;
using UnityEngine;
using Xunit;

public class SoundTests : Play
{
	static List<string> Speaker { get { return SingletonMonoBehaviour<AudioManager>.Instance.GetComponent<AudioSource>().Played; } }

	[Fact]
	public void SeNamePlayedReachesTheSpeakerAfterItsDelay()
	{
		Battle();
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySe(eSeName.Treasure.GetName(), 0.5f);
		Wait(0.4f);
		Assert.Empty(Speaker);
		Wait(0.2f);
		Assert.Equal(new[] { "Treasure" }, Speaker);
	}

	[Fact]
	public void NamesAreTheMembersAndAnUnknownSePlaysNothing()
	{
		Assert.Equal("Battle", eBgmName.Battle.GetName());
		Assert.Equal("7", ((eSeName)7).GetName());
		Battle();
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySe(((eSeName)7).GetName());
		Frame();
		Assert.Empty(Speaker);
	}
}

public class GameDataTests : Play
{
	[Fact]
	public void ItemsNeverGoBelowZero()
	{
		Battle();
		Data.AddItem(0, 2);
		Data.AddItem(0, -5);
		Assert.Equal(0, Data.GetItem(0));
	}

	[Fact]
	public void AutoSaveKeepsStateForTheNextLoadOnly()
	{
		Battle();
		Data.SetTreasureOn(5);
		Data.UserGold = 70;
		Data.AddItem(1, 2);
		Data.ProcAutoSave(5, 1, 11, true);
		Data.SetTreasureOn(6);

		Host.Unload();
		Battle();
		Assert.True(Data.GetTreasure(5));
		Assert.False(Data.GetTreasure(6));
		Assert.Equal(70, Data.UserGold);
		Assert.Equal(2, Data.GetItem(1));
		Assert.Equal("5,1,11,True", Data.SaveRecord);

		Host.Reset();
		Battle();
		Assert.False(Data.GetTreasure(5));
	}
}
