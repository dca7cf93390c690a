/*
 * Drives the field scene through the shared Play helpers and checks movement: the leader's
 * one-tile step and speed reset, the custom speed ramp, how non-player characters wander, and how
 * party members follow the leader's path. Each test builds the scene and advances time by stepping
 * frames or pressing keys, then asserts positions, speeds and flags. Party tests may first write
 * an event script with Script.Write and start it with Evt.SetEventer before walking.
 */
using CreativeSpore.RpgMapEditor;
using UnityEngine;
using UserScene;
using Xunit;

public class WalkTests : Play
{
	[Fact]
	public void LeaderCoversOneTileAtItsSpeed()
	{
		Field();
		var move = Find<BaseCharacterMove>("Player");
		// One right press must set the current speed to the configured Speed on that same frame,
		// and the leader must end exactly one tile right, at (1, 0, 0).
		Key(KeyCode.RightArrow);
		Assert.Equal(move.Speed, move.NowSpeed);
		// At 0.2 s the step is still under way; by 0.25 s it sits on the whole tile, and one frame
		// later the speed is back to 0.
		Wait(0.2f);
		Assert.True(GameObject.Find("Player").transform.position.x < 1);
		Wait(0.05f);
		Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Player").transform.position);
		Assert.Equal(eAnimDir.Right, Find<DirectionalAnimation>("Player").AnimDirection);
		Frame();
		Assert.Equal(0, move.NowSpeed);

		// With IsMove cleared, input is ignored: half a second after a press the leader is still
		// on its tile and the uninitialised speed reads 0.
		move.IsMove = false;
		Key(KeyCode.RightArrow);
		Wait(0.5f);
		Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Player").transform.position);
		Assert.Equal(0, move.GetMoveSpeedNotInit());
	}

	[Fact]
	public void CustomSpeedCompoundsWithinItsBoundsAndRestartsAfterAStop()
	{
		// Speed 1 lies below SpeedMin 2, so the starting speed is lifted to 2; the curve rises
		// from 1 at time 0 to 2 at time 1.
		var move = new GameObject("Mover").AddComponent<CharacterMoveCustom>();
		move.Speed = 1;
		move.SpeedMin = 2;
		move.SpeedMax = 6;
		move.SpeedCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 2));
		Assert.Equal(2, move.GetMoveSpeedNotInit());
		Wait(0.5f);
		// The first running call uses the starting speed 2; half a second later the next call must
		// give 3 (to three decimals), so the speed grows with running time.
		move.RunMoveSpeed(true);
		Assert.Equal(2, move.NowSpeed);
		Wait(0.5f);
		move.RunMoveSpeed(true);
		Assert.Equal(3, move.NowSpeed, 3);
		// Ten more calls must stop at SpeedMax 6 rather than pass it.
		for (int i = 0; i < 10; i++) move.RunMoveSpeed(true);
		Assert.Equal(6, move.NowSpeed);
		// Stopping sets the speed to 0, and the next start begins again from the floor of 2, not
		// from the capped value.
		move.RunMoveSpeed(false);
		Assert.Equal(0, move.NowSpeed);
		move.RunMoveSpeed(true);
		Assert.Equal(2, move.NowSpeed);
	}
}

public class WanderTests : Play
{
	/// <summary>
	/// Builds a bare NPC at (10, 10) with move speed 4 and the given action kind, so each test can
	/// measure displacement from that point.
	/// </summary>
	static NonPlayerGeneric Npc(NonPlayerGeneric.eNonPlayerActionKind _kind)
	{
		var go = new GameObject("Npc_Test");
		go.AddComponent<DirectionalAnimation>();
		go.AddComponent<BaseCharacterMove>().Speed = 4;
		var npc = go.AddComponent<NonPlayerGeneric>();
		npc.ActionKind = _kind;
		go.transform.position = new Vector3(10, 10, 0);
		return npc;
	}

	static Vector3 At(NonPlayerGeneric _npc) { return _npc.transform.position; }

	[Fact]
	public void NoneStaysPut()
	{
		Field();
		var npc = Npc(NonPlayerGeneric.eNonPlayerActionKind.None);
		// Even with a direction and a length set by hand, the None kind must not move within three
		// seconds.
		npc.MoveDirection = new Vector3(1, 0, 0);
		npc.MoveLength = 1;
		Wait(3);
		Assert.Equal(new Vector3(10, 10, 0), At(npc));
	}

	[Fact]
	public void TimeMoveStepsOnlyAfterItsWaitAndStop()
	{
		Field();
		var npc = Npc(NonPlayerGeneric.eNonPlayerActionKind.TimeMove);
		npc.IsActionOption = true;
		// The test pins the move start between 1.45 s and 1.55 s for these option values.
		npc.ActionOption = new NonPlayerGeneric.ActionOptionClass { ExValue_0 = 1, ExValue_1 = 1, ExValue_2 = 0.5f, ExValue_3 = 0.5f, ExValue_4 = 2, ExValue_5 = 2 };
		Wait(1.45f);
		Assert.Equal(new Vector3(10, 10, 0), At(npc));
		Wait(0.1f);
		Assert.True(npc.IsNowMove);
		Wait(0.5f);
		// Half a second of moving at speed 4 covers 4 × 0.5 = 2 units, checked to three decimals.
		Assert.Equal(2, Vector3.Distance(At(npc), new Vector3(10, 10, 0)), 3);
	}

	[Fact]
	public void RealTimeWanderingGoesOnWhileTimeIsStopped()
	{
		Field();
		var npc = Npc(NonPlayerGeneric.eNonPlayerActionKind.TimeMove);
		var still = Npc(NonPlayerGeneric.eNonPlayerActionKind.TimeMove);
		// Only this NPC runs on real time; with the time scale at 0 it still picks a move length
		// within 5.1 s, while its twin keeps 0.
		npc.IsActionRealTime = true;
		Frame();
		Time.timeScale = 0;
		Wait(5.1f);
		Assert.True(npc.MoveLength > 0);
		Assert.Equal(0, still.MoveLength);
	}
}

public class PartyTests : Play
{
	static Vector3 At(string _name) { return GameObject.Find(_name).transform.position; }

	static void Walk(params KeyCode[] _keys)
	{
		// Each key is followed by 0.3 s so a one-tile step finishes before the next press, and a
		// final 0.5 s lets followers settle.
		foreach (KeyCode key in _keys) { Key(key); Wait(0.3f); }
		Wait(0.5f);
	}

	[Fact]
	public void PartyFollowsTheLeadersPathOneTileApart()
	{
		Field();
		// After right, right, up the leader is at (2, 1), and each follower stands on the tile the
		// one ahead of it held a step earlier.
		Assert.True(Find<NonPlayerGeneric>("Npc_Join").IsNowFrontTraking());
		Walk(KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.UpArrow);
		Assert.Equal(new Vector3(2, 1, 0), At("Player"));
		Assert.Equal(new Vector3(2, 0, 0), At("SubPlayer"));
		Assert.Equal(new Vector3(1, 0, 0), At("Npc_Join"));
	}

	[Fact]
	public void LeavingMemberStaysAndRenumberedOneFollowsTheLeader()
	{
		Field();
		// Command 5024 gives Npc_Join 0 and SubPlayer 1; after two steps right Npc_Join is
		// directly behind the leader and SubPlayer behind it, so these numbers set the following
		// order.
		Script.Write(5024, "Npc_Join", 0, 5024, "SubPlayer", 1);
		Evt.SetEventer("Test", "E", eSceneKind.Field);
		Wait(0.1f);
		Walk(KeyCode.RightArrow, KeyCode.RightArrow);
		Assert.Equal(new Vector3(1, 0, 0), At("Npc_Join"));
		Assert.Equal(new Vector3(0, 0, 0), At("SubPlayer"));

		// Command 5023 on Npc_Join leaves it where it stood and sets its PartyNumber to -1, so
		// later steps no longer move it.
		Script.Write(5023, "Npc_Join");
		Evt.SetEventer("Test", "E", eSceneKind.Field);
		Wait(0.1f);
		Walk(KeyCode.UpArrow, KeyCode.UpArrow);
		Assert.Equal(new Vector3(1, 0, 0), At("Npc_Join"));
		Assert.Equal(-1, Find<NonPlayerGeneric>("Npc_Join").PartyNumber);
	}

	[Fact]
	public void PartyCallGathersEveryoneBeforeTheEventGoesOn()
	{
		Field();
		Walk(KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.RightArrow);
		// 5013 runs before 5023: Npc_Join is still tracking 0.1 s in, and only once every member
		// reaches the leader's tile within 2 s does the next command end its tracking.
		Script.Write(5013, 5023, "Npc_Join");
		Evt.SetEventer("Test", "E", eSceneKind.Field);
		Wait(0.1f);
		Assert.True(Find<NonPlayerGeneric>("Npc_Join").IsNowFrontTraking());
		Wait(2);
		Assert.Equal(At("Player"), At("SubPlayer"));
		Assert.Equal(At("Player"), At("Npc_Join"));
		Assert.False(Find<NonPlayerGeneric>("Npc_Join").IsNowFrontTraking());
	}

	[Fact]
	public void HiddenSubPlayerShowsOnItsFirstStepAndAHeldOneStays()
	{
		Field();
		var sub = Find<SubPlayerController>("SubPlayer");
		var sprite = Find<SpriteRenderer>("SubPlayer");
		// A member hidden with OnHide stays transparent after the leader's first step and becomes
		// opaque after the second.
		sub.OnHide();
		Walk(KeyCode.RightArrow);
		Assert.Equal(0, sprite.color.a);
		Walk(KeyCode.RightArrow);
		Assert.Equal(1, sprite.color.a);

		// With front tracking switched off, the member holds its tile at (1, 0) while the leader
		// walks two more tiles.
		sub.SetTrakingTargetFront(false);
		Walk(KeyCode.RightArrow, KeyCode.RightArrow);
		Assert.Equal(new Vector3(1, 0, 0), At("SubPlayer"));
	}
}
