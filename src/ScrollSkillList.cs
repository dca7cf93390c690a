/// <summary>
/// スキル一覧。戦闘中は使用可能で沈黙していないスキルの"Ready"を表示する。
/// </summary>
public class ScrollSkillList : ScrollController
{
	public bool IsBattle { get; set; }
	public bool IsSilence { get; set; }

	/// <summary> キャラクターの習得スキルのノードを作る </summary>
	public void CreateList( int _charID )
	{
		RemoveList();
		OriginalGameData data = SingletonMonoBehaviour<OriginalGameData>.Instance;
		for( int i = 0; i < OriginalGameData.SKILL_MAX; i++ )
		{
			int skillID = data.btSK_PL[ _charID, i, 0 ];
			// Negative ids mark empty slots.
			if( skillID < 0 ) continue;

			// The select number is the skill id, not the slot index.
			var node = CreateNode( skillID, data.skillStr[ skillID, 0 ] );
			// Ready shows only when the list is in battle, the character is not silenced and field
			// 2 of the slot is 1.
			node.transform.Find( BaseSceneHeader.BSH.SKILL_LIST_READY_PATH ).gameObject.SetActive( IsBattle && !IsSilence && data.btSK_PL[ _charID, i, 2 ] == 1 );
		}
	}
}
