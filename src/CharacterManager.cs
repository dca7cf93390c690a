/*
 * Tracks the field characters that register themselves and drives them each frame from
 * UpdateField. The Main leader takes arrow input, A checks the cell in front of it, then each NPC
 * and sub player picks its direction, and finally every active character takes one UpdateMove.
 * Party order comes from GetPartyNumber among sub players and NPCs that are tracking the character
 * in front. GetFrontCharacter and GetBehindCharacter link neighbours, so the start of each step is
 * passed down the line. CallParty runs the same pass in call mode to gather the party.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// フィールドのキャラクターの管理。リーダー(Main)を矢印キーで歩かせ、Aボタンで前のマスを調べる。
/// パーティーのn番はサブプレイヤーか、列を追っているNPCでパーティー番号がnのもの。
/// </summary>
public class CharacterManager : SingletonMonoBehaviour<CharacterManager>
{
	private List<BaseCharacterController> characterList = new List<BaseCharacterController>();

	public void EntryCharacter( BaseCharacterController _chara )
	{
		// Registering the same character twice keeps a single entry.
		if( !characterList.Contains( _chara ) )
		{
			characterList.Add( _chara );
		}
	}

	public void EntrySubPlayer( SubPlayerController _chara )
	{
		EntryCharacter( _chara );
	}

	/// <summary> パーティーリーダー </summary>
	public BaseCharacterController GetLeader()
	{
		// Find returns the first Main in the list, or null when there is none.
		return characterList.Find( _c => _c.CharaKind == eCharacterKind.Main );
	}

	/// <summary> パーティーのn番。いなければnull。 </summary>
	public BaseCharacterController GetPartyMember( int _number )
	{
		// Returns the first member with that number. For example, 1 finds the member whose
		// GetPartyNumber returns 1.
		return characterList.Find( _c => IsPartyMember( _c ) && _c.GetPartyNumber() == _number );
	}

	private static bool IsPartyMember( BaseCharacterController _chara )
	{
		NonPlayerController npc = _chara as NonPlayerController;
		return _chara.CharaKind == eCharacterKind.Sub || ( npc != null && npc.IsNowFrontTraking() );
	}

	/// <summary> n番の前のキャラクター(0番の前はリーダー) </summary>
	public BaseCharacterController GetFrontCharacter( int _number )
	{
		// Member 0 follows the leader, and member 2 follows member 1.
		return _number <= 0 ? GetLeader() : GetPartyMember( _number - 1 );
	}

	/// <summary> すぐ後ろのパーティーのキャラクター </summary>
	public BaseCharacterController GetBehindCharacter( BaseCharacterController _chara )
	{
		if( _chara.CharaKind == eCharacterKind.Main ) return GetPartyMember( 0 );
		if( !IsPartyMember( _chara ) ) return null;
		// Behind member n is member n+1. Characters outside the party have no one behind them.
		return GetPartyMember( _chara.GetPartyNumber() + 1 );
	}

	/// <summary> フィールドの毎フレームの処理 </summary>
	public void UpdateField()
	{
		HardKeyManager hkMng = SingletonMonoBehaviour<HardKeyManager>.Instance;
		BaseCharacterController leader = GetLeader();

		Vector3 dir = Vector3.zero;
		// Only one direction counts per frame, checked in the order up, down, left, right. Up wins
		// when several keys are held.
		if( hkMng.GetInputAxis( eHardKeyKind.L_AxisU ) ) dir = new Vector3( 0, 1, 0 );
		else if( hkMng.GetInputAxis( eHardKeyKind.L_AxisD ) ) dir = new Vector3( 0, -1, 0 );
		else if( hkMng.GetInputAxis( eHardKeyKind.L_AxisL ) ) dir = new Vector3( -1, 0, 0 );
		else if( hkMng.GetInputAxis( eHardKeyKind.L_AxisR ) ) dir = new Vector3( 1, 0, 0 );

		if( dir != Vector3.zero )
		{
			// 歩いている間は次の1マスとして予約する
			if( leader.IsNowMove ) leader.NextMoveDirection = dir;
			else
			{
				leader.MoveDirection = dir;
				leader.MoveLength = 1;
			}
		}
		else if( hkMng.GetInputKey( eHardKeyKind.A, eHardKeyInput.Down ) && !leader.IsNowMove )
		{
			CheckFront( leader );
		}

		// The loops run over a copy, so a character registering during a pass doesn't break the
		// enumeration.
		foreach( BaseCharacterController chara in characterList.ToArray() )
		{
			NonPlayerController npc = chara as NonPlayerController;
			if( npc != null ) npc.UpdateDirectionNpc();
			else if( chara.CharaKind == eCharacterKind.Sub ) chara.UpdateDirectionSubPlayer( false );
		}
		// Directions are chosen first, so a step chosen this frame also starts this frame.
		UpdateMoveAll();
	}

	/// <summary> リーダーの前のマスの宝箱を開ける </summary>
	private void CheckFront( BaseCharacterController _leader )
	{
		// A leader who has not moved yet faces down. The front cell is the leader's position plus
		// the facing direction.
		Vector3 face = _leader.MoveDirection == Vector3.zero ? new Vector3( 0, -1, 0 ) : _leader.MoveDirection;
		Vector3 front = _leader.transform.position + face;
		foreach( BaseCharacterController chara in characterList.ToArray() )
		{
			NonPlayerController npc = chara as NonPlayerController;
			// Only chests within 0.5 of that cell count, and only unopened ones are opened.
			if( npc == null || npc.NpcKind != eNpcKind.Treasure || Vector3.Distance( npc.transform.position, front ) >= 0.5f ) continue;
			if( !npc.IsCheckOpenTreasure() )
			{
				npc.OriginalMethod();
			}
		}
	}

	/// <summary> パーティーをリーダーの所へ集める。戻値：誰かが歩いていればtrue </summary>
	public bool CallParty()
	{
		bool isWalk = false;
		foreach( BaseCharacterController chara in characterList.ToArray() )
		{
			NonPlayerController npc = chara as NonPlayerController;
			// The non-short-circuit |= lets every character update, and the result is true if any
			// one of them is still walking.
			if( npc != null ) isWalk |= npc.UpdateDirectionNpc( true );
			else if( chara.CharaKind == eCharacterKind.Sub ) isWalk |= chara.UpdateDirectionSubPlayer( true );
		}
		UpdateMoveAll();
		return isWalk;
	}

	private void UpdateMoveAll()
	{
		foreach( BaseCharacterController chara in characterList.ToArray() )
		{
			// Inactive objects do not move.
			if( chara.gameObject.activeInHierarchy ) chara.UpdateMove();
		}
	}
}
