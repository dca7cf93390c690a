/// <summary>
/// NPCの親クラス。行動やパーティーへの参加、宝箱の処理は子クラスで行う。
/// </summary>
public class NonPlayerController : BaseCharacterController
{
	public eNpcKind NpcKind { get; set; }

	protected override void Awake()
	{
		base.Awake();

		// This is set after base.Awake, so it is the value that remains whatever the base sets.
		CharaKind = eCharacterKind.Npc;
	}

	/// <summary> パーティーの列を追っているか </summary>
	public virtual bool IsNowFrontTraking()
	{
		return false;
	}

	public virtual void AddParty( int _number )
	{
	}

	public virtual void DelParty()
	{
	}

	public virtual void SetTrakingTargetFront( bool _isActive )
	{
	}

	/// <summary> 毎フレームの行動 </summary>
	public virtual void UpdateDirectionNpc()
	{
	}

	/// <summary> パーティーの列を追う。戻値：まだ歩くならtrue </summary>
	public virtual bool UpdateDirectionNpc( bool _isCall )
	{
		// The base NPC reports that it is not walking, so a party call does not wait on it.
		return false;
	}

	/// <summary> 宝箱が開いているか(宝箱でなければ開いている扱い) </summary>
	public virtual bool IsCheckOpenTreasure()
	{
		// Code that looks for unopened treasure passes over anything that is not a treasure.
		return true;
	}

	/// <summary> 調べられた時の処理 </summary>
	public virtual void OriginalMethod()
	{
	}

	public virtual bool IsCheckTreasureHero()
	{
		return false;
	}
}
