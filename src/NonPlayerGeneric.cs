/*
 * Drives a non-player character that either follows the character ahead of it in a party or, when
 * free, runs its configured idle behaviour. In a party, direction updates go to a
 * FrontCharacterTraking helper keyed by the party number. Otherwise each UpdateDirectionNpc call
 * made while the character is not moving advances the TimeMove cycle of wait, pause and step. That
 * cycle is kept in the isEx flags and exFloat timings, which InitEx clears on Awake and whenever
 * ActionKind changes.
 */
using UnityEngine;

public class NonPlayerGeneric : NonPlayerController {
	
	#region ========================== メンバー定数 ========================== 
	//
	// ========== メンバー定数
	//
	
	#endregion
	
	#region ========================== メンバー変数 ========================== 
	//
	// ========== メンバー変数
	//

	[SerializeField]    
	[Range(0, 10)]
	[Tooltip("隊列の番号を設定してください。\n番号が若い順に整列されます。")]
	private int partyNumber = 0;

	[Space()]
	[Header ("ActionSettings")]
	[SerializeField]
	[Tooltip(
		"NPCの行動を設定してください。\n" +
		"行動の内容はデフォルトの設定になります。\n" +
		"None：行動を行いません。\n" +
		"TimeMove：１秒停止した後、０～４秒以内にいずれかの方向へ１歩移動します。")]
	private eNonPlayerActionKind actionKind = eNonPlayerActionKind.None;

	[Space()]
	[Header ("ActionOptions")]
	[SerializeField]
	[Tooltip("行動設定の時間指定をゲーム内時間ではなく、\n現実の時間で判定するかどうかの設定です。")]
	private bool isActionRealTime = false;
	
	[SerializeField]
	[Tooltip(
		"ActionOption を使用するかどうかの判定です。\n" +
		"チェックを入れた場合は、\n" +
		"ActioOption を設定してください。\n" +
		"チェックをはずした場合は、\n" +
		"デフォルトの設定で処理を行います")]
	private bool isActionOption = false;

	[SerializeField]
	[Tooltip(
		"行動の詳細設定です。\n" +
		"使用する場合は IsActionOption にチェックを入れてください。\n" +
		"行動ごとに項目の内容が変わるので、\n" +
		"詳細は別でまとめます。")]
	private ActionOptionClass actionOption = new ActionOptionClass();

	/// <summary>
	/// Stage flags of the TimeMove cycle: [0] wait chosen, [1] pause chosen, [2] step issued; all
	/// false means a new cycle starts on the next call.
	/// </summary>
	private bool[] isEx = new bool[3];
	/// <summary>
	/// TimeMove timings: [0] wait length, [1] wait start, [2] pause length, [3] pause start, all
	/// measured with GetNowTime.
	/// </summary>
	private float[] exFloat = new float[4];

    public bool IsFrontTraking;

	#endregion

	#region ========================== プロパティ ========================== 
	//
	// ========== プロパティ
	//	
	
	public enum eNonPlayerActionKind
		{
		None = 0,        // 行動なし
		TimeMove,        // 時間経過で移動
		}
	
	[System.Serializable]
	public class ActionOptionClass
		{
		// Exは、各行動にあったものを mono でプロパティを設定し、提供します。
		[SerializeField]
		private float exValue_0 = 0;
		[SerializeField]
		private float exValue_1 = 0;
		[SerializeField]
		private float exValue_2 = 0;
		[SerializeField]
		private float exValue_3 = 0;
		[SerializeField]
		private float exValue_4 = 0;
		[SerializeField]
		private float exValue_5 = 0;
			
		public float ExValue_0 {
			set{ exValue_0 = value; }
			get{ return exValue_0; }
			}
			
		public float ExValue_1 {
			set{ exValue_1 = value; }
			get{ return exValue_1; }
			}
			
		public float ExValue_2 {
			set{ exValue_2 = value; }
			get{ return exValue_2; }
			}
			
		public float ExValue_3 {
			set{ exValue_3 = value; }
			get{ return exValue_3; }
			}

		public float ExValue_4 {
			set{ exValue_4 = value; }
			get{ return exValue_4; }
			}

		public float ExValue_5 {
			set{ exValue_5 = value; }
			get{ return exValue_5; }
			}
		}

	private FrontCharacterTraking FrontTraking = new FrontCharacterTraking();

	public int PartyNumber
		{
		get{ return partyNumber; }
		set{ partyNumber = value; }
		}
	
	public eNonPlayerActionKind ActionKind
		{
		get{ return actionKind; }
		set
			{
			actionKind = value;
			// Resetting the cycle keeps stage flags left by the previous behaviour out of the new
			// one.
			InitEx();
			}
		}
	
	public bool IsActionRealTime
		{
		get{ return isActionRealTime; }
		set{ isActionRealTime = value; }
		}
		
	public bool IsActionOption
		{
		get{ return isActionOption; }
		set{ isActionOption = value; }
		}
		
	public ActionOptionClass ActionOption
		{
		get{ return actionOption; }
		set{ actionOption = value; }
		}

	#endregion

	//----- private メソッド -----//

	protected override void Awake()
		{
		base.Awake();
		
		InitEx();
		}

	// 情報を初期化します。
	private void	InitEx()
		{
		for( int i = 0; i < isEx.Length; i++ ){ isEx[i] = false; }
		for( int i = 0; i < exFloat.Length; i++ ){ exFloat[i] = 0; }
		}

	// Use this for initialization
	protected override void	Start()
		{
		base.Start();
		}

	public override int GetPartyNumber()
		{
		return	PartyNumber;
		}

	// 現在の時間を取得するメソッドです。
	private float	GetNowTime()
		{
		float	ret = Time.time;
		
		// Real time keeps running when Time.timeScale is zero or reduced, whereas Time.time
		// follows the scale.
		if( IsActionRealTime ) ret = Time.realtimeSinceStartup;
		
		return	ret;
		}
		
	// 移動方向をランダムに取得するメソッドです。
	private Vector3	GetRandomMoveDirection()
		{
		// The int overload excludes its upper bound, so seed is 0 to 3 and each of the four
		// directions is equally likely.
		int	seed = Random.Range( 0, 4 );

		switch( seed )
			{
			case 0: return	new Vector3( 0,  1, 0 );	// 上
			case 1: return	new Vector3( 0, -1, 0 );	// 下
			case 2: return	new Vector3( 1,  0, 0 );	// 右
			default: return	new Vector3(-1,  0, 0 );	// 左
			}
		}

    public override bool IsNowFrontTraking()
    {
        return IsFrontTraking;
    }

    protected override void UpdateNextDirectionSubPlayer(Vector3 _pos)
    {
        FrontTraking.CheckNextDirection(this, _pos, PartyNumber);
    }

	public override void AddParty(int _number)
		{
        // Joining makes UpdateDirectionNpc hand control to front tracking instead of the idle
        // behaviour.
        IsFrontTraking = true;
		PartyNumber = _number;
		}
	
	public override void DelParty()
		{
        IsFrontTraking = false;
		// -1 marks the character as outside any party.
		PartyNumber = -1;
		}
	
	public override void ChangePartyNumber(int _number)
		{
		PartyNumber = _number;
		}

    public override void SetTrakingTargetFront(bool _isActive)
    {
        FrontTraking.IsTargetFront = _isActive;
    }

	public override void UpdateDirectionNpc()
		{
        if (IsFrontTraking) 
        {
            // Returning here skips both the idle behaviour and UpdateDirectionAnimation while
            // tracking.
            FrontTraking.UpdateFrontTraking(this, PartyNumber, false);
            return;
        }

		if( !IsNowMove )
			{
			switch( ActionKind )
				{
				case eNonPlayerActionKind.None:	// 停止したまま
					// While IsWaitHolding is set, the existing direction is kept.
					if( !IsWaitHolding ) MoveDirection = Vector3.zero;
					break;

				case eNonPlayerActionKind.TimeMove:
					// Without options: wait 1 s, pause 0 to 4 s, step length 1. With options,
					// ExValue_0..5 give the same six bounds, and the move ranges are truncated to
					// int, so 2.7 becomes 2.
					float miniWaitTime		= IsActionOption == false ? 1    : ActionOption.ExValue_0;
					float maxiWaitTime		= IsActionOption == false ? 1    : ActionOption.ExValue_1;
					float minStopTime		= IsActionOption == false ? 0    : ActionOption.ExValue_2;
					float maxStopTime		= IsActionOption == false ? 4    : ActionOption.ExValue_3;
					int miniMoveRange		= IsActionOption == false ? 1    : (int)ActionOption.ExValue_4;
					int maxiMoveRange		= IsActionOption == false ? 1    : (int)ActionOption.ExValue_5;

					// Stage 1 picks the wait length and starts timing it; equal bounds skip the
					// random draw.
					if( !isEx[0] && !isEx[1] && !isEx[2] )
						{
						isEx[0] = true;
						if( miniWaitTime == maxiWaitTime ) exFloat [0] = miniWaitTime;
						else exFloat [0] = Random.Range(miniWaitTime,maxiWaitTime);
						
						exFloat [1] = GetNowTime();
						}
					
					// Stage 2 runs once the wait has elapsed; a zero wait lets it run in the same
					// call as stage 1.
					if( isEx[0] && !isEx[1] && !isEx[2] && GetNowTime() - exFloat[1] >= exFloat[0] )
						{
						isEx[1] = true;
						if( minStopTime == maxStopTime ) exFloat [2] = minStopTime;
						else exFloat [2] = Random.Range(minStopTime,maxStopTime);
						exFloat [3] = GetNowTime();
						}
					
					// 方向をランダムで決定して移動を開始。
					if( isEx[0] && isEx[1] && !isEx[2] && GetNowTime() - exFloat[3] >= exFloat[2] )
						{
						isEx[2] = true;
						// The int overload excludes its maximum, hence the +1 so maxiMoveRange
						// itself can be drawn; bounds 1 and 3 give 1, 2 or 3.
						if( miniMoveRange == maxiMoveRange ) MoveLength = miniMoveRange;
						else MoveLength = Random.Range(miniMoveRange, maxiMoveRange + 1);
						MoveDirection = GetRandomMoveDirection();
						
						// Clearing all three flags lets the next call that finds the character
						// stopped begin a fresh cycle. With the defaults and a pause draw of 2.5,
						// the step starts 3.5 s after the cycle began.
						isEx[0] = false;
						isEx[1] = false;
						isEx[2] = false;
						}
					
					break;
				}
			}
		else
			{
			// While a move is in progress, no follow-up direction is queued.
			NextMoveDirection = Vector3.zero;
			}
		
		UpdateDirectionAnimation();
		}

    public override bool UpdateDirectionNpc(bool _isCall)
    {
        if (IsFrontTraking)
        {
            // Only party members report through the tracker; free characters always return false.
            return FrontTraking.UpdateFrontTraking(this, PartyNumber, _isCall);
        }

        return false;
    }
}
