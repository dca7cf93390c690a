/*
 * Reads single key presses and keeps a focus group, which is a list of active Buttons under one UI
 * parent plus a selected index. SetGroup finds the parent through GetGroupParent and UIManager,
 * rebuilds the list, and marks the current frame so key reads return false for the rest of that
 * frame. Update moves the selection up or down only while the item or skill list is the current
 * group. MoveGroup wraps the index, and GetGroupButtonSelNumber and GetGroupButtonYesNo read the
 * focused button. Numbered slots store a group and its index, and restoring a slot rebuilds the
 * group from the UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UserUI;
using BaseSceneHeader;
using UserLibraryEvent;

/// <summary>
/// パッド・キーボード操作。キー入力と、UIのボタンをグループにしてフォーカスを動かす処理。
/// </summary>
public class HardKeyManager : SingletonMonoBehaviour<HardKeyManager>
{
	/// <summary>
	/// When false, SetGroup returns at once, so the button list stays empty and Update stops at its
	/// first check.
	/// </summary>
	[SerializeField, Tooltip( "ハードキーグループを使うか(パッド・キーボード操作)。オフはタッチ操作。" )]
	private bool isHardKeyGroup = false;

	/// <summary> キー入力を受け付けないフレーム </summary>
	private int delayFrame = -1;

	/// <summary>
	/// Holds the int value of the current eHardKeyButtonKind, or -1 for no group; IsCheckNowKey and
	/// GetGroupButtonYesNo compare against it.
	/// </summary>
	private int nowGroup = -1;
	/// <summary>
	/// Is not range-checked when it is set; GetFocusButton checks it against the list on every
	/// read.
	/// </summary>
	private int groupSel;
	private List<Button> groupButtons = new List<Button>();
	/// <summary>
	/// Maps each slot to { nowGroup, groupSel }.
	/// </summary>
	private Dictionary<int, int[]> groupSave = new Dictionary<int, int[]>();

	/// <summary>
	/// GetInputKey indexes this array by the int value of eHardKeyKind, so every kind it is called
	/// with must fall inside these six entries.
	/// </summary>
	private static readonly KeyCode[] KEYS = { KeyCode.Z, KeyCode.X, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow };

	/// <summary> 一覧のグループは上下キーでフォーカスを動かす </summary>
	private void Update()
	{
		if( !IsCheckEnable() || !( IsCheckNowKey( (int)eHardKeyButtonKind.Common_Item_List ) || IsCheckNowKey( (int)eHardKeyButtonKind.Common_Skill_List ) ) )
		{
			return;
		}
		// Up steps back one entry and down steps forward one, and both wrap at the ends.
		if( GetInputAxis( eHardKeyKind.L_AxisU ) ) MoveGroup( -1, 0, true, false );
		else if( GetInputAxis( eHardKeyKind.L_AxisD ) ) MoveGroup( 1, 0, true, false );
	}

	public bool IsCheckEnable()
	{
		return isHardKeyGroup;
	}

	#region キー入力
	public bool GetInputKey( eHardKeyKind _kind, eHardKeyInput _input )
	{
		// The frame check blocks every key for the frame that called SetInputKeyDelay. _input
		// plays no part in the result.
		return delayFrame != Time.frameCount && Input.GetKeyDown( KEYS[ (int)_kind ] );
	}

	/// <summary> 残りの引数はここでは区別しない。 </summary>
	public bool GetInputKey( eHardKeyKind _kind, eHardKeyInput _input, bool _isCheck, int _number )
	{
		return GetInputKey( _kind, _input );
	}

	public bool GetInputAxis( eHardKeyKind _kind )
	{
		return GetInputKey( _kind, eHardKeyInput.Down );
	}

	/// <summary> このフレームではもうキーを読まない </summary>
	public void SetInputKeyDelay()
	{
		// No reset is needed, because Time.frameCount moves on next frame and the comparison in
		// GetInputKey then passes again.
		delayFrame = Time.frameCount;
	}
	#endregion

	#region グループ
	/// <summary>
	/// そのUIのボタンをグループにして _sel 番目にフォーカスする。タッチ操作ではグループを作らない。
	/// グループを変えたキーは、このフレームでは新しいグループに効かない。
	/// </summary>
	public void SetGroup( eHardKeyButtonKind _kind, int _sel, bool _isLoop, bool _isInit )
	{
		if( !isHardKeyGroup ) return;
		SetInputKeyDelay();
		nowGroup = (int)_kind;
		// _sel is stored as given. For example, _sel 5 with 3 buttons leaves no focus button until
		// a MoveGroup of +1 gives ((5+1)%3+3)%3 = 0.
		groupSel = _sel;
		groupButtons.Clear();

		Transform parent = GetGroupParent( _kind );
		// Iterating a Transform visits only its direct children, in sibling order.
		foreach( Transform child in parent )
		{
			Button button = child.GetComponent<Button>();
			// Inactive children are skipped, so indices count only the buttons that are shown.
			if( button != null && child.gameObject.activeSelf ) groupButtons.Add( button );
		}
	}

	public void SetGroup( eHardKeyButtonKind _kind, int _sel, bool _isLoop, bool _isInit, bool _isActive )
	{
		SetGroup( _kind, _sel, _isLoop, _isInit );
	}

	private Transform GetGroupParent( eHardKeyButtonKind _kind )
	{
		UIManager ui = SingletonMonoBehaviour<UIManager>.Instance;
		// Any kind not listed here, such as Comon_Consume_ShopDialog, falls through to the shop
		// dialog path.
		switch( _kind )
		{
			case eHardKeyButtonKind.Common_Item_List:			return ui.GetUIChild<Transform>( eUIKind.Canvas_List_Item, BSH.ITEM_LIST_CONTENT_PATH );
			case eHardKeyButtonKind.Common_Item_Sel:			return ui.GetUIChild<Transform>( eUIKind.Canvas_List_Item, BSH.ITEM_LIST_BUTTON_PATH );
			case eHardKeyButtonKind.Common_Skill_List:			return ui.GetUIChild<Transform>( eUIKind.Canvas_Battle_Skill, BSH.SKILL_LIST_CONTENT_PATH );
			case eHardKeyButtonKind.Comon_Consume_Top:			return ui.GetUIChild<Transform>( eUIKind.Canvas_HeroPoint, GEventHeader.HERO_POINT_WINDOW_PATH );
			case eHardKeyButtonKind.Comon_Consume_ShowOnly:		return ui.GetUIChild<Transform>( eUIKind.Canvas_HeroPoint, GEventHeader.HERO_POINT_SHOW_ONLY_PATH );
			default:											return ui.GetUIChild<Transform>( eUIKind.Canvas_HeroPoint, GEventHeader.HERO_POINT_SHOP_DIALOG_PATH );
		}
	}

	public bool IsCheckNowKey( int _kind )
	{
		return nowGroup == _kind;
	}

	/// <summary> フォーカスを _move 個動かす。端から先は反対の端へ。 </summary>
	public void MoveGroup( int _move, int _moveY, bool _isLoop, bool _isInit )
	{
		if( groupButtons.Count == 0 ) return;
		// The added count undoes the negative remainder C# gives. For example, with 4 buttons and
		// sel 0, a move of -1 gives (-1 % 4 + 4) % 4 = 3.
		groupSel = ( ( groupSel + _move ) % groupButtons.Count + groupButtons.Count ) % groupButtons.Count;
	}

	/// <summary> フォーカス中のボタンのSelectNumber(なければ並び順)。グループがないか押せないボタンなら-1。 </summary>
	public int GetGroupButtonSelNumber()
	{
		Button button = GetFocusButton();
		if( button == null ) return -1;
		ButtonAnimation anim = button.GetComponent<ButtonAnimation>();
		// For example, the third list node built by ScrollItemList returns its item id rather than
		// 2.
		return anim != null ? anim.SelectNumber : groupSel;
	}

	/// <summary> フォーカス中の押せるボタン。グループがないか押せないボタンならnull。 </summary>
	private Button GetFocusButton()
	{
		if( groupSel < 0 || groupSel >= groupButtons.Count || !groupButtons[ groupSel ].interactable ) return null;
		return groupButtons[ groupSel ];
	}

	/// <summary> yes/noのグループで押せるボタンにフォーカスがあればtrueを返し、先頭のボタンならyes。 </summary>
	public bool GetGroupButtonYesNo( ref bool _isYes )
	{
		switch( (eHardKeyButtonKind)nowGroup )
		{
			case eHardKeyButtonKind.Common_Item_Sel:
			case eHardKeyButtonKind.Comon_Consume_Top:
			case eHardKeyButtonKind.Comon_Consume_ShopDialog:
				// _isYes is written even when the method returns false because the focused button
				// is missing or not interactable.
				_isYes = ( groupSel == 0 );
				return GetFocusButton() != null;
		}
		return false;
	}

	public void SetGroupSave( int _slot )
	{
		// Saving to the same slot again overwrites the earlier pair.
		groupSave[ _slot ] = new[] { nowGroup, groupSel };
	}

	public void ResotreGroupSave( int _slot )
	{
		int[] save;
		if( !groupSave.TryGetValue( _slot, out save ) ) return;
		// The saved index is applied to a freshly rebuilt list, so if children were added or
		// hidden it may point at a different button. A saved -1 clears only nowGroup and leaves
		// the button list as it was.
		if( save[ 0 ] >= 0 ) SetGroup( (eHardKeyButtonKind)save[ 0 ], save[ 1 ], false, true );
		else nowGroup = -1;
	}
	#endregion
}
