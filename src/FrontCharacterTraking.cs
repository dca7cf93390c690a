/*
 * Follows the character in front in a party line. CheckNextDirection queues each spot the front
 * character stepped off from. When the follower is standing, UpdateFrontTraking drops the queued
 * spots it has already reached and sets a one-cell step toward the oldest remaining one. Call mode
 * clears the queue and heads straight for the front character instead. Gaps under half a cell
 * count as arrived.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// パーティーの列で、前のキャラクターが歩き出した場所を順に追う。
/// </summary>
public class FrontCharacterTraking
{
	/// <summary> 前のキャラクターが歩き出した場所 </summary>
	private Queue<Vector3> nextPos = new Queue<Vector3>();

	/// <summary> falseならその場に留まる </summary>
	public bool IsTargetFront { get; set; }
	/// <summary> 歩いているか </summary>
	public bool IsNowWalking { get; private set; }

	public FrontCharacterTraking()
	{
		IsTargetFront = true;
	}

	/// <summary> 前のキャラクターが_posから歩き出した </summary>
	public void CheckNextDirection( BaseCharacterController _chara, Vector3 _pos, int _number )
	{
		nextPos.Enqueue( _pos );
	}

	/// <summary>
	/// 止まっていれば次の場所へ1マス歩き出す。_isCallなら記録を捨てて前のキャラクターへ向かう。
	/// 戻値：まだ歩くならtrue
	/// </summary>
	public bool UpdateFrontTraking( BaseCharacterController _chara, int _number, bool _isCall )
	{
		if( _isCall )
		{
			nextPos.Clear();
		}
		if( !IsTargetFront )
		{
			IsNowWalking = false;
			return false;
		}
		if( _chara.IsNowMove )
		{
			IsNowWalking = true;
			return true;
		}

		Vector3 pos = _chara.transform.position;
		// 着いた場所は記録から外す
		while( nextPos.Count > 0 && Vector3.Distance( nextPos.Peek(), pos ) < 0.5f )
		{
			nextPos.Dequeue();
		}

		Vector3 rest = Vector3.zero;
		if( _isCall )
		{
			BaseCharacterController front = SingletonMonoBehaviour<CharacterManager>.Instance.GetFrontCharacter( _number );
			rest = front.transform.position - pos;
		}
		else if( nextPos.Count > 0 )
		{
			rest = nextPos.Peek() - pos;
		}

		IsNowWalking = Mathf.Abs( rest.x ) >= 0.5f || Mathf.Abs( rest.y ) >= 0.5f;
		if( IsNowWalking )
		{
			// The step follows the axis with the larger gap. For example, a gap of (2, -1) steps
			// (1, 0, 0), and equal gaps step vertically.
			_chara.MoveDirection = Mathf.Abs( rest.x ) > Mathf.Abs( rest.y ) ? new Vector3( Mathf.Sign( rest.x ), 0, 0 ) : new Vector3( 0, Mathf.Sign( rest.y ), 0 );
			_chara.MoveLength = 1;
		}
		return IsNowWalking;
	}
}
