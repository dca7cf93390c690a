/*
 * Runs the battle as a state machine over BTSH turn IDs. Start sets both the current and next ID
 * to the enemy appearance. That turn creates the enemies once, and command input then waits for
 * the Item or Skill button to open its list, whose turn returns to command input. Each Update
 * starts with OnSceneChangeAfter and UpdateBefore, which can end the frame early, and finishes
 * with UpdateAfter.
 */
using UnityEngine;
using BattleSceneHeader;
using UserUI;

/// <summary>
/// 戦闘シーン。敵を並べ、コマンドのアイテム一覧とスキル一覧を動かす。
/// </summary>
public class BattleScene : BaseScene
{
	[SerializeField]
	private EnemyCreator enemyCreator;
	[SerializeField, Tooltip( "出現する敵の番号" )]
	private int[] enemyID;
	[SerializeField, Tooltip( "敵画像の拡大率" )]
	private float enemyScale = 1.0f;

	/// <summary> exDataの番号 </summary>
	private const int EX_ITEM = 0;
	/// <summary>
	/// The item list uses exData slot 0 and the skill list uses slot 1, so their selections are
	/// kept apart.
	/// </summary>
	private const int EX_SKILL = 1;

	private new void Start()
	{
		base.Start();
		Init();
		InitEx( 2, 0, 0, 0 );
		SetEventID( BTSH.TURN_ENEMY_APPEAR );
		SetNextEventID( BTSH.TURN_ENEMY_APPEAR );
	}

	private void Update()
	{
		OnSceneChangeAfter();
		if( UpdateBefore() ) return;

		OriginalGameData data = SingletonMonoBehaviour<OriginalGameData>.Instance;
		// The first party member is both the skill user and the character whose skills are listed.
		int charID = data.dataParty[ 0 ];

		switch( GetEventID() )
		{
			case BTSH.TURN_ENEMY_APPEAR:
				// The enemy count is set first, then one image is created per ID, in the order of
				// enemyID.
				enemyCreator.CreateEnemyCount( enemyID.Length );
				foreach( int id in enemyID )
				{
					enemyCreator.CreateEnemyImage( id, enemyScale );
				}
				SetNextEventID( BTSH.TURN_INPUT_COMMAND );
				break;

			case BTSH.TURN_INPUT_COMMAND:
				switch( SingletonMonoBehaviour<UIManager>.Instance.GetButtonEventUnique() )
				{
					case eButtonUniquType.Item:
						if( OnItemList( EX_ITEM, true ) ) SetNextEventID( BTSH.TURN_ITEM_SELECT );
						break;
					case eButtonUniquType.Skill:
						if( OnSkillList( EX_SKILL, true, charID, charID, false ) ) SetNextEventID( BTSH.TURN_SKILL_SELECT );
						break;
				}
				break;

			case BTSH.TURN_ITEM_SELECT:
				if( BackItemList() )
				{
					SetNextEventID( BTSH.TURN_INPUT_COMMAND );
					break;
				}
				SelectItemList( EX_ITEM, true );
				bool isYes = false;
				// Only a Yes answer uses the item. A No answer, or no answer yet, stays in the
				// item list.
				if( YesNoItemList( EX_ITEM, ref isYes ) && isYes )
				{
					// 使ったアイテムを減らす
					data.AddItem( exData[ EX_ITEM ], -1 );
					SetNextEventID( BTSH.TURN_INPUT_COMMAND );
				}
				break;

			case BTSH.TURN_SKILL_SELECT:
				eButtonUniquType result = SelectSkillList( EX_SKILL, true, charID, false );
				// 選んだスキルは exData[EX_SKILL] に残る
				if( result == eButtonUniquType.Back || result == eButtonUniquType.Skill_Use )
				{
					SetNextEventID( BTSH.TURN_INPUT_COMMAND );
				}
				break;
		}

		UpdateAfter();
	}
}
