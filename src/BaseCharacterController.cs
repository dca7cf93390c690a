/*
 * Moves a field character one grid cell at a time. Each frame UpdateMove runs: while the character
 * stands, it turns a reserved NextMoveDirection into a one-cell run and starts a step if steps and
 * a direction remain and the move component allows it. It then walks toward stepTarget at the move
 * component's speed, snapping there on arrival and counting MoveLength down. Starting a step
 * passes the starting cell to the party member behind, which is how followers learn their path.
 * Party classes override the virtual hooks, and the base reports party number -1.
 */
using UnityEngine;
using CreativeSpore.RpgMapEditor;

/// <summary>
/// フィールドのキャラクターの親クラス。MoveDirectionへ1マスずつ、MoveLengthが残っている間歩く。
/// 速さは横にあるBaseCharacterMove(CharacterMoveCustom)から取る(1秒あたりのマス数)。
/// </summary>
public class BaseCharacterController : MonoBehaviour
{
	[SerializeField, Tooltip( "キャラクターの種類。プレイヤーはMain。" )]
	private eCharacterKind charaKind = eCharacterKind.Main;

	/// <summary> 歩いている1マスの行き先 </summary>
	private Vector3 stepTarget;

	public eCharacterKind CharaKind
	{
		get { return charaKind; }
		set { charaKind = value; }
	}

	public Vector3 MoveDirection { get; set; }
	/// <summary> 歩いている1マスの後に歩く方向 </summary>
	public Vector3 NextMoveDirection { get; set; }
	/// <summary> 残りの歩数 </summary>
	public int MoveLength { get; set; }
	public bool IsNowMove { get; private set; }
	/// <summary> 止まっていても向きを保つ </summary>
	public bool IsWaitHolding { get; set; }

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
		SingletonMonoBehaviour<CharacterManager>.Instance.EntryCharacter( this );
	}

	/// <summary> 1フレーム分歩く。止まっていれば次の1マスを歩き始める。 </summary>
	public void UpdateMove()
	{
		BaseCharacterMove move = GetComponent<BaseCharacterMove>();
		// 宝箱など歩かないキャラクター
		if( move == null ) return;

		if( !IsNowMove )
		{
			// A reserved direction is used only once the current run is spent, so a key held
			// during a step becomes exactly one more cell.
			if( NextMoveDirection != Vector3.zero && MoveLength <= 0 )
			{
				MoveDirection = NextMoveDirection;
				NextMoveDirection = Vector3.zero;
				MoveLength = 1;
			}
			if( MoveLength > 0 && MoveDirection != Vector3.zero && move.IsMove )
			{
				StartStep();
			}
		}

		// RunMoveSpeed is called every frame with whether a step is in progress, including frames
		// where the character stands still.
		move.RunMoveSpeed( IsNowMove );
		if( !IsNowMove )
		{
			return;
		}

		Vector3 rest = stepTarget - transform.position;
		float length = move.GetMoveSpeedNotInit() * Time.deltaTime;
		// The last partial frame snaps to the target instead of overshooting it. At 4 cells per
		// second and 1/60 s frames, one cell takes about 15 frames.
		if( rest.magnitude <= length )
		{
			transform.position = stepTarget;
			IsNowMove = false;
			MoveLength--;
		}
		else
		{
			transform.position += rest.normalized * length;
		}
	}

	private void StartStep()
	{
		Vector3 from = transform.position;
		// Callers set unit directions, so the target is exactly one cell away.
		stepTarget = from + MoveDirection;
		IsNowMove = true;
		UpdateDirectionAnimation();

		// 後ろのキャラクターに、歩き出した場所を伝える
		BaseCharacterController behind = SingletonMonoBehaviour<CharacterManager>.Instance.GetBehindCharacter( this );
		if( behind != null )
		{
			behind.UpdateNextDirectionSubPlayer( from );
		}
	}

	/// <summary> MoveDirectionに合わせてアニメーションの向きを変える </summary>
	public void UpdateDirectionAnimation()
	{
		DirectionalAnimation anim = GetComponent<DirectionalAnimation>();
		if( anim == null || MoveDirection == Vector3.zero ) return;

		// The larger axis decides the facing. When the axes are equal, the character faces up or
		// down.
		if( Mathf.Abs( MoveDirection.x ) > Mathf.Abs( MoveDirection.y ) )
		{
			anim.AnimDirection = MoveDirection.x > 0 ? eAnimDir.Right : eAnimDir.Left;
		}
		else
		{
			anim.AnimDirection = MoveDirection.y > 0 ? eAnimDir.Up : eAnimDir.Down;
		}
	}

	#region パーティー
	/// <summary> 前のキャラクターが_posから歩き出した </summary>
	protected virtual void UpdateNextDirectionSubPlayer( Vector3 _pos )
	{
	}

	public virtual void ChangePartyNumber( int _number )
	{
	}

	/// <summary> パーティーの番号。パーティーにいなければ-1。 </summary>
	public virtual int GetPartyNumber()
	{
		return -1;
	}

	/// <summary> 前のキャラクターを追う。戻値：まだ歩くならtrue </summary>
	public virtual bool UpdateDirectionSubPlayer( bool _isCall )
	{
		return false;
	}
	#endregion
}
