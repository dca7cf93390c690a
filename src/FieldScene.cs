/*
 * Runs the field as two turns. In TURN_FIELD, while no map event is playing or stopping, the
 * characters update, and an Item button press that opens the item list switches to TURN_ITEM.
 * There the list is driven until Back returns to the field. Start registers the events of map
 * FSH.MAP_ID_INIT and begins in TURN_FIELD.
 */
using UnityEngine;
using FieldSceneHeader;
using UserUI;

/// <summary>
/// フィールドシーン。マップのイベントを登録し、キャラクターとアイテム一覧を動かす。
/// </summary>
public class FieldScene : BaseScene
{
	[SerializeField]
	private FieldMiniMapManage minimapCtrl;

	public FieldMiniMapManage MinimapCtrl
	{
		get { return minimapCtrl; }
	}

	private new void Start()
	{
		base.Start();
		Init();
		InitEx( 1, 0, 0, 0 );
		SetEventer( "Field", "Map" + FSH.MAP_ID_INIT );
		SetEventID( FSH.TURN_FIELD );
		SetNextEventID( FSH.TURN_FIELD );
	}

	private void Update()
	{
		OnSceneChangeAfter();
		if( UpdateBefore() ) return;

		IsPlayAllEvent();

		switch( GetEventID() )
		{
			case FSH.TURN_FIELD:
				if( IsEventPlaying() || IsStopEventPlayng() ) break;

				SingletonMonoBehaviour<CharacterManager>.Instance.UpdateField();
				if( SingletonMonoBehaviour<UIManager>.Instance.GetButtonEventUnique() == eButtonUniquType.Item && OnItemList( 0, false ) )
				{
					SetNextEventID( FSH.TURN_ITEM );
				}
				break;

			case FSH.TURN_ITEM:
				if( BackItemList() )
				{
					SetNextEventID( FSH.TURN_FIELD );
				}
				else
				{
					SelectItemList( 0, false );
				}
				break;
		}

		UpdateAfter();
	}
}
