/*
 * Bobs battle enemies registered with AddList. Each keeps the anchored position it had when it was
 * added. Every frame, kind 1 moves up and down around that position by sin(time × 2) × 10, staying
 * between -10 and +10. Other kinds stay where they are.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 戦闘の敵の動き。0はその場に留まり、1は置かれた場所を中心に上下に揺れる。
/// </summary>
public class EnemyMoveController : MonoBehaviour
{
	/// <summary> 揺れの幅 </summary>
	private const float MOVE_WIDTH = 10.0f;
	/// <summary> 揺れの速さ </summary>
	private const float MOVE_SPEED = 2.0f;

	private class MoveData
	{
		public RectTransform Enemy;
		public int MoveKind;
		public Vector2 BasePos;
	}

	private List<MoveData> moveList = new List<MoveData>();

	/// <summary> 影は地面に残るので動かさない </summary>
	public void AddList( RectTransform _enemy, RectTransform _shadow, int _moveKind )
	{
		moveList.Add( new MoveData { Enemy = _enemy, MoveKind = _moveKind, BasePos = _enemy.anchoredPosition } );
	}

	private void Update()
	{
		foreach( MoveData data in moveList )
		{
			if( data.MoveKind == 1 )
			{
				data.Enemy.anchoredPosition = data.BasePos + new Vector2( 0, Mathf.Sin( Time.time * MOVE_SPEED ) * MOVE_WIDTH );
			}
		}
	}
}
