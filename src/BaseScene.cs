using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UserLibrary;
using UserScene;
using UserUI;

/// <summary>
/// ゲームのシーンの親クラス
/// </summary>
public class BaseScene : MonoBehaviour
{
	/// <summary>
	/// Serialized in the inspector. It is the key used for the SceneManager entry and removal, and
	/// it is passed to every eventer and PlayAll call, so each scene object needs its own value.
	/// </summary>
	[SerializeField, TooltipAttribute("他クラスからSceneを指定する際に使用されます。")]
	protected eSceneKind sceneKind;

	/// <summary>
	/// シーン名取得用
	/// </summary>
	public eSceneKind SceneKind
	{
		// Plain read of the serialized field.
		get{ return sceneKind; }
		// Changing this after Start leaves the SceneManager entry under the old kind, while
		// OnDestroy removes the new kind.
		set{ sceneKind = value; }
	}

	/// <summary>
	/// イベントマネージャーオブジェクトのキャッシュ保持用
	/// </summary>
	GEvent gEvt;

	/// <summary>
	/// イベントマネージャーオブジェクトアクセスプロパティ
	/// </summary>
	public GEvent Evt
	{
		// The singleton is fetched lazily. If it does not exist yet, gEvt stays null and the
		// lookup is simply repeated on the next access.
		get
		{
			// キャッシュされていない場合、
			if(gEvt == null)
			{
				// シングルトンクラスのインスタンスを取得してキャッシュする
				gEvt = SingletonMonoBehaviour<GEvent>.Instance;
			}

			// Every Evt member used in this class goes through this cached reference, so all
			// scenes share one event state.
			return gEvt;
		}
	}

	/// <summary>
	/// One-shot callback queue. UpdateAfter invokes it once and then sets it to null, so anything
	/// added during a frame runs only at the end of that frame.
	/// </summary>
	Action updateAfterCallBack;

	/// <summary>
	/// Callers add work here to defer it until after their own Update logic has finished.
	/// </summary>
	public Action UpdateAfterCallBack
	{
		// Returns the combined delegate, or null when nothing is queued.
		get{ return this.updateAfterCallBack; }
		// The setter appends with += instead of replacing. Assigning twice queues both handlers,
		// and assigning null leaves the queue unchanged.
		set{ this.updateAfterCallBack += value; }
	}

	/// <summary>
	/// シーンチェンジ後の初期化を行っているかどうか
	/// </summary>
	protected bool IsSceneChangeInit
	{
		// Set by Init and cleared by OnSceneChangeAfter, so the post-change work runs once per
		// Init call.
		get;
		set;
	}

	/// <summary>
	/// Unregisters this scene by SceneKind. The null check skips the removal when no SceneManager
	/// instance is available.
	/// </summary>
	public void OnDestroy()
	{
		// nullチェック
		if(SingletonMonoBehaviour<SceneManager>.Instance != null)
		{
			// SceneListからシーン情報を削除する
			SingletonMonoBehaviour<SceneManager>.Instance.RemoveSceneList( SceneKind );
		}
	}

	/// <summary>
	/// シーンチェンジ直後の初期化を行っていない親フラグ(シーン直後の処理から下に記載するとシーン直後から処理される
	/// </summary>
	protected void Init()
	{
		// Arms OnSceneChangeAfter. Without this call, OnSceneChangeAfter returns at once and
		// OnSceneChangeAfterChild never runs.
		IsSceneChangeInit = true;
	}

	/// <summary>
	/// Each length field is updated only when InitEx receives a positive count for it.
	/// </summary>
	protected int exDataLength;
	/// <summary>
	/// General scratch storage. The item and skill lists use exData[index] as their current
	/// selection, where -1 means nothing is selected.
	/// </summary>
	protected int[] exData;
	protected int exDatafLength;
	/// <summary>
	/// Allocated by InitEx. It stays null when a count of zero or less is passed.
	/// </summary>
	protected float[] exDataf;
	protected int exStrLength;
	/// <summary>
	/// Allocated by InitEx. It stays null when a count of zero or less is passed.
	/// </summary>
	protected string[] exStr;
	protected int isExLength;
	/// <summary>
	/// Allocated by InitEx. It stays null when a count of zero or less is passed.
	/// </summary>
	protected bool[] isEx;

	/// <summary>
	/// Must be called before any list flow, because OnItemList and OnSkillList write exData at the
	/// index they are given. Example: InitEx(2, 0, 0, 0) gives exData = new int[2] and leaves the
	/// other three arrays null, so _itemID can be 0 or 1.
	/// </summary>
	protected void InitEx( int _dataLength, int _datafLength, int _strLength, int _isExLength )
	{
		// All four arrays are dropped first, so a second call never keeps an array from an earlier
		// call.
		this.exData = null;
		this.exDataf = null;
		this.exStr = null;
		this.isEx = null;

		// A count of zero or less skips the allocation, so that array stays null.
		if( _dataLength > 0 )
		{
			this.exDataLength = _dataLength;
			// Fresh arrays start at 0, not -1. The list flows write -1 themselves when they open.
			this.exData = new int[_dataLength];
		}

		if( _datafLength > 0 )
		{
			this.exDatafLength = _datafLength;
			this.exDataf = new float[_datafLength];
		}

		if( _strLength > 0 )
		{
			this.exStrLength = _strLength;
			this.exStr = new string[_strLength];
		}

		if( _isExLength > 0 )
		{
			this.isExLength = _isExLength;
			// The bool array starts with every element false.
			this.isEx = new bool[_isExLength];
		}
	}

	/// <summary>
	/// 開始直後処理
	/// </summary>
	protected void Start()
	{
		// シーンリストに自体を追加する
		SingletonMonoBehaviour<SceneManager>.Instance.EntrySceneList( this );
	}

	/// <summary>
	/// Update()の前に処理する
	/// </summary>
	/// <returns>
	/// 処理を継続するならfalse
	/// 一時停止するならtrue
	/// </returns>
	protected bool UpdateBefore()
	{
		// FlashProc runs before MainProc on each frame.
		Evt.FlashProc();
		// Per the return doc, true means the caller should pause its Update this frame, and false
		// means it continues.
		return Evt.MainProc();
	}

	/// <summary>
	/// Update()の後に行う処理
	/// </summary>
	protected void UpdateAfter()
	{
		// コールバック予約がされていたら
		if( this.updateAfterCallBack != null )
		{
			// 実行
			this.updateAfterCallBack();
			// 初期化
			this.updateAfterCallBack = null;
		}

		// イベント直後コードの保存
		Evt.t[2] = Evt.t[0];

		// メインのコードを前回の情報として保存
		Evt.t[0] = Evt.t[1];
	}

	/// <summary>
	/// シーン遷移中かチェックする関数
	/// </summary>
	/// <returns><c>true</c>, if scene change was ised, <c>false</c> otherwise.</returns>
	protected bool IsSceneChange()
	{
		// シーン遷移中かどうか
		if( SingletonMonoBehaviour<SceneChangeManager>.Instance.IsNowSceneChange )
		{
			// A scene change in progress is checked first. Loading is only consulted when no
			// change is running.
			return true;
		}

		// ロード中かどうか
		if( SingletonMonoBehaviour<LoadingManager>.Instance.IsNowLoading )
		{
			// True while the LoadingManager reports loading, even if no scene change is flagged.
			return true;
		}
		// False only when neither the scene change nor the loading check is active.
		return false;
	}

	/// <summary>
	/// シーン遷移が行われた直後に処理する
	/// </summary>
	protected void OnSceneChangeAfter()
	{
		// もしも、シーンチェンジ直後の初期化でなければ
		if( !IsSceneChangeInit )
		{
			// 何もせずにリターン
			return;
		}
		// シーンチェンジ直後の初期化フラグを初期化
		IsSceneChangeInit = false;
	
		// イベントシステムが有効でないなら
		if( !SingletonMonoBehaviour<UIManager>.Instance.IsEventSystemEnable() )
		{
			// イベントシステムを数秒後に有効化するコルーチンを実行する
			StartCoroutine( SingletonMonoBehaviour<UIManager>.Instance.EventSystemLoadAfterEnable() );
		}
		// シーンチェンジ直後処理を子クラスで行う
		OnSceneChangeAfterChild();
	}

	/// <summary>
	/// シーンチェンジ直後処理をする子クラスのオーバーライド
	/// </summary>
	protected virtual void OnSceneChangeAfterChild()
	{

	}

	/// <summary>
	/// 読み込んでいるevscriptの指定したコマンドを探し、実行させる
	/// </summary>
	/// <param name="_binName">コマンドが格納されている.evscriptファイルの名前</param>
	/// <param name="_evName">実行させたいコマンドの名前</param>
	protected void SetEventer( string _binName, string _evName )
	{
		// The scene's kind is passed along, which lets AllDeleteEventer later remove this scene's
		// eventers as a group.
		Evt.SetEventer( _binName, _evName, SceneKind );
	}

	/// <summary>
	/// SetEventerメソッドの削除
	/// </summary>
	/// <param name="_index">Index.</param>
	protected void DeleteEventer( int _index )
	{
		// Removes a single eventer by its index within GEvent, independent of the scene.
		Evt.DeleteEventer( _index );
	}

	/// <summary>
	/// 全てのSetEventerメソッドの削除
	/// </summary>
	protected void AllDeleteEventer()
	{
		// Deletes only the eventers registered under this scene's kind.
		Evt.DeleteAllEventer( SceneKind );
	}

	/// <summary>
	/// 指定したフラグ番号が有効になっているか調べる
	/// </summary>
	/// <param name="_flag">確認したいフラグ番号(0~99)</param>
	protected bool IsCheckFlagNumber( int _flag )
	{
		// Flag numbers are in the range 0 to 99, per the parameter doc.
		return Evt.CheckFlag( _flag );
	}

	/// <summary>
	/// 指定したフラグ番号を有効化する
	/// </summary>
	/// <param name="_flag">確認したいフラグ番号(0~99)</param>
	protected void FlagNumberON( int _flag )
	{
		// Sets the numbered flag in GEvent. IsCheckFlagNumber reads the same flag back.
		Evt.ms_EV_EF_ON( _flag );
	}

	/// <summary>
	/// 指定したフラグ番号を無効化する
	/// </summary>
	/// <param name="_flag">確認したいフラグ番号(0~99)</param>
	protected void FlagNumberFF( int _flag )
	{
		// Clears the numbered flag that FlagNumberON sets.
		Evt.ms_EV_EF_OFF( _flag );
	}

	/// <summary>
	/// イベントスクリプトに登録したString型の値を取得する
	/// </summary>
	protected string GetEventString()
	{
		// Reads the next value from the event script as a string.
		return Evt.ReadEventString();
	}

	/// <summary>
	/// イベントスクリプトに登録したInt型の値を取得する
	/// </summary>
	protected int GetEventInt()
	{
		// The argument is the width to read. This reads 4 bytes as an int.
		return Evt.ReadEvent(4);
	}

	/// <summary>
	/// イベントスクリプトに登録したShort型の値を取得する
	/// </summary>
	protected short GetEventShort()
	{
		// Reads 2 bytes and casts to short. The cast keeps only the low 16 bits of the returned
		// int.
		return (short)Evt.ReadEvent(2);
	}

	/// <summary>
	/// イベントスクリプトに登録したByte型の値を取得する
	/// </summary>
	protected byte GetEventByte()
	{
		// Reads 1 byte. The cast keeps only the low 8 bits.
		return (byte)Evt.ReadEvent(1);
	}

	/// <summary>
	/// イベントのIDをセットする
	/// </summary>
	/// <param name="_id">設定したいID</param>
	protected void SetEventID( int _id )
	{
		// Slot 0 holds the current event ID. UpdateAfter copies slot 0 into slot 2, then moves
		// slot 1 into slot 0.
		Evt.t[0] = _id;
	}

	/// <summary>
	/// 次に読み込むイベントのIDをセットする
	/// </summary>
	/// <param name="_id">設定したいID</param>
	protected void SetNextEventID( int _id )
	{
		// Slot 1 holds the next event ID. Example: SetNextEventID(5) during a frame means
		// GetEventID returns 5 after that frame's UpdateAfter, and slot 2 holds the ID that was
		// current before.
		Evt.t[1] = _id;
	}

	/// <summary>
	/// セットされているイベントのIDを取得する
	/// </summary>
	/// <returns>セットされているID</returns>
	protected int GetEventID()
	{
		// Reads the current ID that UpdateAfter rotates at the end of each frame.
		return Evt.t[0];
	}

	/// <summary>
	/// 次に読み込むイベントIDを取得する
	/// </summary>
	/// <returns></returns>
	protected int GetNextEventID()
	{
		// Returns whatever was queued with SetNextEventID, or the value left from the last
		// rotation.
		return Evt.t[1];
	}

	/// <summary>
	/// イベント再生中かどうかを取得する
	/// </summary>
	/// <returns></returns>
	protected bool IsPlayAllEvent()
	{
		// Shorthand for the overload with false.
		return IsPlayAllEvent( false );
	}

	/// <summary>
	/// イベントが再生中かどうかを取得する
	/// </summary>
	/// <param name="_isCheck">イベントが再生されていない時、再生させるかどうか</param>
	/// <returns></returns>
	protected bool IsPlayAllEvent( bool _isCheck )
	{
		// 現在止まっているイベントIDを取得する
		Evt.t[4] = Evt.t[3];
		// The previous PlayAll result moves from slot 3 to slot 4, and the new result for this
		// scene is stored in slot 3. IsEventPlaying reads slot 3 to decide whether an event is
		// running.
		Evt.t[3] = Evt.PlayAll( SceneKind );
		// The result reported back to callers here is true.
		return true;	
	}

	/// <summary>
	/// イベントの再生が停止しているかを取得する
	/// </summary>
	protected bool IsStopEventPlayng()
	{
		// 止めるべき処理があるかどうか
		if( Evt.IsPlayerStopEvent || Evt.IsSysMes || Evt.SelCtrl.IsCheckProc() || Evt.IsInputDisable || Evt.ConsumeUI.IsProc || Evt.IsTelop )
		{
			// Playback counts as stopped while any of these is active: a player-stop event, a
			// system message, an active selection control, disabled input, the consume UI, or a
			// telop.
			return true;
		}
		// Reached only when none of the blocking conditions is set.
		return false;
	}

	/// <summary>
	/// イベントが再生中かどうか
	/// </summary>
	protected bool IsEventPlaying()
	{
		// Reads the singleton directly instead of the Evt cache. It is the same GEvent instance,
		// and slot 3 is the value IsPlayAllEvent last stored.
		if( SingletonMonoBehaviour<GEvent>.Instance.t[3] > 0)
		{
			// Any positive value stored by PlayAll counts as playing.
			return true;
		}
		// Zero or a negative value counts as not playing.
		return false;
	}

	/// <summary>
	/// イベント再生中かどうかを判断する
	/// </summary>
	/// <returns>true:再生中 false:再生していない</returns>
	protected bool IsPlayAllEventNowPlaying()
	{
		// Advances playback with PlayAll first, so the stop check below sees this frame's state.
		IsPlayAllEvent();
		// The result reflects only the blocking conditions, not the PlayAll result.
		return IsStopEventPlayng();
	}

	/// <summary>
	/// アイテム一覧を表示する。
	/// </summary>
	/// <param name="_itemID">exDataのインデックス</param>
	/// <param name="_isBattle">バトル時、戦闘不能時に使用したかどうか</param>
	/// <returns>falseが返ってきたときはアイテム一覧を閉じたほうがよい</returns>
	protected bool OnItemList( int _itemID, bool _isBattle )
	{
		// Opens the item list. It returns false, without showing anything, when no item kind is
		// owned. Otherwise it shows the list and schedules the first selection for the next frame.
		UIManager UIMng = SingletonMonoBehaviour<UIManager>.Instance;
		// Game data is used only for the length of the item array scanned below.
		OriginalGameData OrgData = SingletonMonoBehaviour<OriginalGameData>.Instance;

		// アイテム一覧を取得する
		ScrollItemList m_list = UIMng.GetUIChild<ScrollItemList>( UserUI.eUIKind.Canvas_List_Item, "ScrollView/Content" );

		// アイテム一覧にbattleフラグを渡す
		m_list.IsBattle = _isBattle;

		// アイテムの配列の要素を取得する
		int size = OrgData.GetItemArrayLength();

		// 所持しているアイテムがあるかどうか
		bool isItem = false;

		// アイテムの所持数を確認する
		for( int i = 0; i < size; i ++ )
		{
			// 一つでもアイテムを所持しているなら
			if( m_list.IsCheckItemKind( i ) )
			{
				// The scan stops at the first owned kind. Only whether any item exists matters
				// here.
				isItem = true;
				break;
			}
		}

		// 所持しているアイテムが一つもないなら
		if( !isItem )
		{
			// 所持していない旨を表示
			Evt.SetSystemMessage( false, new string[] { "アイテムを所持していません", "你没有任何物品." }, true, 0.3f );
			// キャンセル音を鳴らす
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySe( SingletonMonoBehaviour<SeList>.Instance.CanselSe.GetName(), 0.0f );
			// With nothing owned, a message and the cancel sound play, the UI stays hidden, and
			// exData is left untouched.
			return false;
		}

		// The canvas is activated before CreateList, so the list is built on an active object.
		UIMng.SetUIActive( UserUI.eUIKind.Canvas_List_Item, true );

		// アイテム一覧を作成する
		m_list.CreateList( -1 );

		// アイテムリストの文字列を作成
		SetItemListText( -1, false );

		// ボタンを非表示にする
		SetItemListButtonActive( false );

		// The slot holds -1 until the delayed callback runs. Selection code that runs in between
		// sees "nothing selected".
		exData[ _itemID ] = -1;
		// コルーチンを使用して、1フレーム待機して実行する
		StartCoroutine( Util.DelayMethodFrame( 1, () => {
			// 使用するアイテム一覧の最初の選択中ボタンの作成
			exData[ _itemID ] = SetInitListStartSelect( m_list );

			// アイテム一覧に何か格納されている場合
			if( exData[ _itemID ] != -1 )
			{
				// -1 is passed as the old ID, so SetListSelectImageData only highlights the new
				// button and has nothing to un-highlight.
				ItemListSelect( _itemID, exData[ _itemID ], -1 );
			}
		} ) );

		// リストRecttransform用の配列を作る
		CreateListRect( 2 );

		// 後ろのウィンドウをセットする
		SetListRect( 0, UIMng.GetUIChild<RectTransform>( UserUI.eUIKind.Canvas_List_Item, "BackWindow" ) );

		// マウスで選択できる部分をセットする
		SetListRect( 1, UIMng.GetUIChild<RectTransform>( UserUI.eUIKind.Canvas_List_Item, "Window" ) );

		// アイテム一覧用のグループに変更
		SingletonMonoBehaviour<HardKeyManager>.Instance.SetGroup( eHardKeyButtonKind.Common_Item_List, 0, false, true );

		// From here on, the caller should drive SelectItemList, YesNoItemList and BackItemList
		// each frame.
		return true;
	}

	/// <summary>
	/// アイテム一覧を非表示する。
	/// </summary>
	protected void OffItemList()
	{
		// UIManagerを取得する
		UIManager UIMng = SingletonMonoBehaviour<UIManager>.Instance;

		// ScrollItemListを取得しボタン作成を削除する
		ScrollItemList m_list = UIMng.GetUIChild<ScrollItemList>( UserUI.eUIKind.Canvas_List_Item, "ScrollView/Content" );
		// Removes the built buttons before deactivating the canvas, so the next OnItemList starts
		// from an empty list.
		m_list.RemoveList();
		// UIを削除する
		UIMng.SetUIActive( UserUI.eUIKind.Canvas_List_Item, false );
	}

	/// <summary>
	/// アイテムを選択したときのイベント
	/// </summary>
	/// <param name="_itemID">exDataのインデックス</param>
	/// <param name="_newID">選択中ボタンID(今選択しているとき)</param>
	/// <param name="_oldID">選択中ボタンID(1つ前に選択したとき)</param>
	protected void ItemListSelect( int _itemID, int _newID, int _oldID )
	{
		// データをセットする
		exData[ _itemID ] = _newID;

		// アイテムリストの文字列を作成
		SetItemListText( exData[ _itemID ], false );

		// 選択中のボタンの画像をセットする
		SetListSelectImageData
		(
			SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<ScrollItemList>( UserUI.eUIKind.Canvas_List_Item, "ScrollView/Content" ),
			exData[ _itemID ],
			_oldID
		);
	}

	/// <summary>
	/// アイテム一覧を表示中に、選択中の処理を行う。
	/// </summary>
	/// <param name="_itemID">exDataのインデックス</param>
	/// <param name="_isBattle">バトル時、戦闘不能時に使用したかどうか</param>
	protected bool SelectItemList( int _itemID, bool _isBattle )
	{
		// UIManagerを取得する
		UIManager UIMng = SingletonMonoBehaviour<UIManager>.Instance;

		// ボタンイベント(選択系以外を取得する) 押したボタンかどうか
		int selectNum = UIMng.GetButtonEventSelect();
		// The hardware-key manager overrides the mouse or touch result only while its item-list
		// group is active.
		HardKeyManager hkMng = SingletonMonoBehaviour<HardKeyManager>.Instance;
		// ハードウェアキーグループ対応中で、アイテム一覧のグループになっている場合は置き換える
		if( hkMng.IsCheckEnable() && hkMng.IsCheckNowKey( (int)eHardKeyButtonKind.Common_Item_List ) )
		{
			// Replaces the UI button result with the key-group cursor position.
			selectNum = hkMng.GetGroupButtonSelNumber();

			// 選択中の数字と持っている数字が同じだったら
			if( exData[ _itemID ] == selectNum )
			{
				// 何も所持していないことにする
				selectNum = -1;
			}

			// もしもでAボタンが押されたら決定扱いにする
			if( hkMng.GetInputKey( eHardKeyKind.A, eHardKeyInput.Down, true, -1 ) )
			{
				// Pressing A turns the cursor position back into the current selection, which
				// counts as confirming it. Example: with selection 3 and the cursor on 3, no key
				// gives -1 (keep waiting), and A gives 3, which matches the selection and leads to
				// the yes/no branch in battle.
				selectNum = exData[ _itemID ];
			}
		}

		// 選択中の要素が指定されていなかったのなら(ボタン押してなかったら)アイテム一覧を継続する
		if( selectNum < 0 )
		{
			// Returns false to keep the list open. Nothing was picked this frame.
			return false;
		}

		// 前回と同じボタンが選択されているかどうか
		if( exData[ _itemID ] != selectNum || !_isBattle )
		{
			// バトルが行われているならyes noボタンを非表示にする
			if( _isBattle )
			{
				// Moving to another item hides the yes/no buttons that a previous confirm may have
				// shown.
				SetItemListButtonActive( false );
			}

			// 選択変更時のイベント
			ItemListSelect( _itemID, selectNum, exData[ _itemID ] );

			// バトル中ではない時
			if( !_isBattle )
			{
				// アイテム一覧を継続する
				return false;
			}
		}
		// 前回と同じボタンが選択されているとき
		else
		{
			// バトルの時
			if( _isBattle )
			{
				// yes noボタンを表示する
				SetItemListButtonActive( true );
				// Shows the "use this item?" text for the confirmed item.
				SetItemListText( selectNum, true );
				// グループを切り替える
				hkMng.SetGroupSave( 0 );
				// The current group position is saved in slot 0 before switching to the yes/no
				// group. YesNoItemList restores it from slot 0 when the player answers no.
				hkMng.SetGroup( eHardKeyButtonKind.Common_Item_Sel, 0, false, true );
			}
		}
		// Returns true in battle, both after a selection change and after a confirm. Outside
		// battle, any selection returns false earlier, so this line is only reached in battle.
		return true;
	}

	/// <summary>
	/// アイテム一覧を表示中に、Yes No処理を行う
	/// 必ずキー押されている必要あり！
	/// </summary>
	/// <param name="_itemID">exDataのインデックス</param>
	/// <param name="_isYes">trueならアイテム使用</param>
	/// <returns>falseはアイテム一覧を終了する</returns>
	protected bool YesNoItemList( int _itemID, ref bool _isYes )
	{
		// UIManagerを取得する
		UIManager UIMng = SingletonMonoBehaviour<UIManager>.Instance;
		// Call this only after SelectItemList has shown the yes/no buttons, as the summary notes.
		HardKeyManager hkMng = SingletonMonoBehaviour<HardKeyManager>.Instance;
		// Set when the hardware key has produced an answer this frame.
		bool isHKRet = false;

		// ハードウェアキーグループ対応中で、アイテム使用確認のグループになっている場合
		if( hkMng.IsCheckEnable() && hkMng.IsCheckNowKey( (int)eHardKeyButtonKind.Common_Item_Sel ) )
		{
			// Up and down move the cursor within the yes/no group. These moves do not count as an
			// answer.
			if( hkMng.GetInputAxis( eHardKeyKind.L_AxisU ) )
			{
				hkMng.MoveGroup( -1, 0, false, true );
			}
			else if( hkMng.GetInputAxis( eHardKeyKind.L_AxisD ) )
			{
				hkMng.MoveGroup( 1, 0, false, true );
			}
			else if( hkMng.GetInputKey( eHardKeyKind.A, eHardKeyInput.Down, true, -1 ) )
			{
				// GetGroupButtonYesNo fills _isYes and reports whether the cursor was on a yes/no
				// button.
				isHKRet = hkMng.GetGroupButtonYesNo( ref _isYes );
			}
			else if( hkMng.GetInputKey( eHardKeyKind.B, eHardKeyInput.Down, true, -1 ) )
			{
				// B always answers no.
				isHKRet = true;
				_isYes = false;
			}
		}

		// 何か押されているなら
		if( isHKRet || UIMng.IsButtonEventYesNo( ref _isYes ) )
		{
			// yesの場合、
			if( _isYes )
			{
				// アイテム一覧を非表示にする
				OffItemList();
			}
			// noの場合、
			else
			{
				// 上の処理を巻き戻す
				// yes noボタンを非表示にする
				SetItemListButtonActive( false );

				// アイテム使用用Textを非表示にする
				SetItemListText( exData[ _itemID ], false );
				// グループを元に戻す
				hkMng.ResotreGroupSave( 0 );
			}
			// True means an answer was given. On yes the list is already closed, and on no the
			// list returns to item selection.
			return true;
		}
		// False means no answer yet, and the caller should keep polling.
		return false;
	}

	/// <summary>
	/// アイテム一覧を表示していて、戻るときの処理。
	/// </summary>
	protected bool BackItemList()
	{
		// Closes the item list on B, a Back UI button, or a click outside the list rects.
		HardKeyManager hkMng = SingletonMonoBehaviour<HardKeyManager>.Instance;
		bool isHKRet = false;

		// アイテム選択中の時
		if( hkMng.IsCheckNowKey( (int)eHardKeyButtonKind.Common_Item_List ) )
		{
			// B is honored while the item-list group is active.
			if( hkMng.GetInputKey( eHardKeyKind.B, eHardKeyInput.Down, true, -1 ) )
			{
				isHKRet = true;
			}
		}
		else if( !hkMng.IsCheckEnable() )	// ハードウェアキーに対応していない時
		{
			// Hardware-key mode is off, so B is still read directly.
			if( hkMng.GetInputKey( eHardKeyKind.B, eHardKeyInput.Down, true, -1 ) )
			{
				isHKRet = true;
				// Adds a key delay so the same B press is not read again by the next screen.
				hkMng.SetInputKeyDelay();
			}
		}

		// BACKボタンが押されたかどうかチェックする
		if( SingletonMonoBehaviour<UIManager>.Instance.GetButtonEventUnique() == eButtonUniquType.Back || isHKRet || IsCheckListRect() )
		{
			// アイテム一覧を非表示にする
			OffItemList();
			// The list has been closed. The caller should leave item-list mode.
			return true;
		}
		// Nothing requested a close this frame.
		return false;
	}

	/// <summary>
	/// アイテムリストの文字列を作る。
	/// </summary>
	/// <param name="_id">リストで選択されているアイテムID</param>
	/// <param name="_isUse">使用の項目かどうか</param>
	protected void SetItemListText( int _id, bool _isUse )
	{
		// Fills the four text fields of the item window for the current mode.
		UIManager UIMng = SingletonMonoBehaviour<UIManager>.Instance;

		// These child paths are fixed to the item canvas layout.
		LocaleText txtName = UIMng.GetUIChild<LocaleText>( eUIKind.Canvas_List_Item, "Window/Name" );
		LocaleText txtText = UIMng.GetUIChild<LocaleText>( eUIKind.Canvas_List_Item, "Window/Text" );
		LocaleText txtCount = UIMng.GetUIChild<LocaleText>( eUIKind.Canvas_List_Item, "Window/Count" );
		LocaleText txtHave = UIMng.GetUIChild<LocaleText>( eUIKind.Canvas_List_Item, "Window/Have" );

		// 何も選択されていない
		if( _id == -1)
		{
			// -1 clears the name, count and owned-count fields and shows a prompt to pick an item.
			txtName.SetLocaleText( true, new string[] { string.Empty, string.Empty } );
			txtText.SetLocaleText( true, new string[] { "どうぐを選択してください", "请选择一个项目." } );
			txtCount.SetLocaleText( true, new string[] { string.Empty, string.Empty } );
			txtHave.SetLocaleText( true, new string[] { string.Empty, string.Empty } );
		}
		else
		{
			// アイテム一覧の時の表示
			if( !_isUse )
			{
				// 名前を表示
				txtName.SetLocaleText( true, new string[] { GetCreateItemListNameText( _id ), GetCreateItemListNameText( _id ) } );
				// アイテムのテキスト
				txtText.SetLocaleText( true, new string[] { GetCreateItemListSelectText( _id ), GetCreateItemListSelectText( _id ) } );
	
				// アイテムチェック用クラスを取得する
				var oItemData = SingletonMonoBehaviour<OriginalGameData>.Instance;
				// このアイテムが所持数の概念がない場合
				if( oItemData.isItem[ _id, 1 ] )
				{
					// Column 1 of isItem marks items without a count. They show a fixed text
					// instead of a number, and the owned-count label is left blank.
					txtCount.SetLocaleText( true, new string[] { "こわれない", "常设委员会" } );
					txtHave.SetLocaleText( true, new string[] { string.Empty, string.Empty } );
				}
				else
				{
					// Shows the current count from GetItem, the same value in both language slots.
					txtCount.SetLocaleText( true, new string[] { oItemData.GetItem( _id ).ToString(), oItemData.GetItem( _id ).ToString() } );
					txtHave.SetLocaleText( true, new string[] { "所持数", "拥有:" } );
				}
			}
			// 使用時の表示
			else
			{
				// Confirm mode shows only the use question, built separately for each language.
				txtName.SetLocaleText( true, new string[] { string.Empty, string.Empty } );
				txtText.SetLocaleText( true, new string[] { GetCreateItemListUseText( _id ), GetCreateItemListUseTextEn( _id ) } );
				txtCount.SetLocaleText( true, new string[] { string.Empty, string.Empty } );
				txtHave.SetLocaleText( true, new string[] { string.Empty, string.Empty } );
			}
		}
	}

	/// <summary>
	/// アイテムリストのアイテム名を返す関数
	/// </summary>
	/// <returns>The create item list name text.</returns>
	/// <param name="_id">リストで選択されているアイテムID</param>
	protected string GetCreateItemListNameText( int _id )
	{
		// Column 0 of itemStr is the name, shown in corner brackets.
		return "【" + SingletonMonoBehaviour<OriginalGameData>.Instance.itemStr[ _id, 0 ] + "】";
	}

	/// <summary>
	/// アイテムリストのアイテム説明文を返す
	/// </summary>
	/// <returns>The create item list select text.</returns>
	/// <param name="_id">リストで選択されているアイテムID</param>
	protected string GetCreateItemListSelectText( int _id )
	{
		// Column 1 of itemStr is the description, returned as stored.
		return SingletonMonoBehaviour<OriginalGameData>.Instance.itemStr[ _id, 1 ];
	}

	/// <summary>
	/// アイテムリストのアイテム使用確認用文字列を返す
	/// </summary>
	/// <returns>The create item list use text.</returns>
	/// <param name="_id">リストで選択されているアイテムID</param>
	protected string GetCreateItemListUseText( int _id )
	{
		// "【 クッキー 】 を使用しますか？" みたいな
		return GetCreateItemListNameText( _id ) + " を使用しますか？";
	}

	/// <summary>
	/// アイテムリストのアイテム使用確認用文字列を返す
	/// </summary>
	/// <returns>The create item list use text.</returns>
	/// <param name="_id">リストで選択されているアイテムID</param>
	protected string GetCreateItemListUseTextEn( int _id )
	{
		// Same bracketed name as the other use text, placed in an English sentence.
		return "Use " + GetCreateItemListNameText( _id ) + "?";
	}

	/// <summary>
	/// アイテムリスト下部のyesNoボタンを表示・非表示にする。
	/// </summary>
	/// <param name="_isActive">trueなら表示、falseなら非表示</param>
	protected void SetItemListButtonActive( bool _isActive )
	{
		// Toggles the child named "Button" that holds the yes/no buttons.
		SingletonMonoBehaviour<UIManager>.Instance.SetUIChildActive( UserUI.eUIKind.Canvas_List_Item, "Button", _isActive );
	}

	/// <summary>
	/// スキル一覧を表示する。
	/// </summary>
	/// <returns><c>false</c>スキル一覧を表示できなかったら返す。もしくは、スキル一覧を継続する<c>true</c>.</returns>
	/// <param name="_skillID">選択されているスキル一覧のID</param>
	/// <param name="_isBattle">バトル中かどうか</param>
	/// <param name="_charID">キャラクターの番号</param>
	/// <param name="_charImageNum">キャラクター画像の番号</param>
	/// <param name="_isSilence">沈黙状態かどうか</param>
	protected bool OnSkillList( int _skillID, bool _isBattle, int _charID, int _charImageNum, bool _isSilence )
	{
		// UIManagerを取得する
		UIManager UIMng = SingletonMonoBehaviour<UIManager>.Instance;

		// Skill data for this character image is refreshed before btSK_PL is scanned, so the check
		// below sees current skills.
		var OrgData = SingletonMonoBehaviour<OriginalGameData>.Instance;

		// プレイヤースキルデータを再度キャッシュ
		OrgData.SetPlayerSkillData( _charImageNum );

		// スキルがいくつあるか配列数を取得する
		int size = OriginalGameData.SKILL_MAX;	// スキルの配列の数

		// 使用しているスキルと使用しているスキルの配列
		bool isSkill = false;

		// スキルの数だけ繰り返す
		for( int i = 0; i < size; i ++ )
		{
			// スキルの配列にスキル番号が-1以上になっていれば(スキル番号が-1は未使用)
			if( ( OrgData.btSK_PL[ _charImageNum, i, 0 ]) >= 0 )
			{
				// 一つでもスキルを習得しているので変数に入れる
				isSkill = true;
				// A skill number below 0 marks an unused slot. The first slot at 0 or above is
				// enough to open the list.
				break;
			}
		}

		// スキルを習得していないなら
		if( !isSkill )
		{
			// スキルを習得していない旨を表示
			Evt.SetSystemMessage( false, new string[] { "スキルを習得していません", "没有学到技能" }, true, 0.3f );
			// キャンセル音を鳴らす
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySe( SingletonMonoBehaviour<SeList>.Instance.CanselSe.GetName(), 0.0f );
			// With no skills learned, a message and the cancel sound play, and the list is not
			// opened.
			return false;
		}

		// The canvas is activated and the text fields are cleared before the buttons are built.
		UIMng.SetUIActive( UserUI.eUIKind.Canvas_Battle_Skill, true );
		SetSkillListText( -1, -1 );
		// プレイヤーの立ち絵を表示する
		var imgPlayer = UIMng.GetUIChild<Image>( UserUI.eUIKind.Canvas_Battle_Skill, "Base/Image/Player" );
		// The portrait is indexed by image number, while the list and title use _charID.
		imgPlayer.sprite = SingletonMonoBehaviour<OriginalTexture>.Instance.PartySprite[ _charImageNum ];
		imgPlayer.SetNativeSize();
		// The sprite is shown at three times its pixel size. Example: a 32×48 sprite becomes
		// 96×144.
		imgPlayer.transform.GetComponent<RectTransform>().sizeDelta = new Vector2( imgPlayer.sprite.rect.width * 3.0f, imgPlayer.sprite.rect.height * 3.0f );
		// The same content path is used by OffSkillList and SkillListSelect.
		ScrollSkillList m_list = UIMng.GetUIChild<ScrollSkillList>( UserUI.eUIKind.Canvas_Battle_Skill, "Base/Image/List/ScrollView/Content" );

		// スキル一覧にbattleフラグを渡す
		m_list.IsBattle = _isBattle;
		// The list receives the silence state when it is built.
		m_list.IsSilence = _isSilence;

		// スキル一覧を作成する
		m_list.CreateList( _charID );

		// NO8: スキルを選択しているキャラクターの名前を表示
		UIMng.GetUIChild<LocaleText>( UserUI.eUIKind.Canvas_Battle_Skill, "Base/Image/Title" ).SetLocaleText
		(
			true,
			new[] { OrgData.charStr[ _charID, 0 ] + "のスキル",      // フルネームではなく省略された名前を取得
			        OrgData.charStr[ _charID, 0 ] + "'的技能" }
			);
		// マジックリストワーク０を初期化
		exData[ _skillID ] = -1;

		// コルーチンを使用して、1フレーム待機して実行する
		StartCoroutine( Util.DelayMethodFrame( 1, () => {
			// 使用するスキル一覧の最初の選択中ボタンの作成
			if( _isBattle )
			{
				// In battle the flash covers two images, the button background and its "Ready"
				// child. Outside battle the default single image is used.
				exData[ _skillID ] = SetInitListStartSelect( m_list, ( _button ) =>
				{
					return new[]
					{
						_button.gameObject.GetComponent<Image>(),							// 背景画像
						_button.transform.Find( "Ready" ).gameObject.GetComponent<Image>()	// 選択中
					};
				} );
			}
			else
			{
				// Outside battle the default highlight is used.
				exData[ _skillID ] = SetInitListStartSelect( m_list );
			}

			// スキル選択中の処理
			SkillListSelect( _skillID, exData[ _skillID ], -1, _isBattle, _charID );
		} ) );

		// リストRecttransform用の配列を作る
		if( _isBattle )
		{
			// Outside-click rects are set up only in battle. SelectSkillList only checks them when
			// _isBattle is true.
			CreateListRect( 2 );

			// 後ろのウィンドウをセットする
			SetListRect( 0, UIMng.GetUIChild<RectTransform>( UserUI.eUIKind.Canvas_Battle_Skill, "Base/Image" ) );

			// マウスで選択できる部分をセットする
			SetListRect( 1, UIMng.GetUIChild<RectTransform>( UserUI.eUIKind.Canvas_Battle_Skill, "Menu" ) );
		}

		// スキルリスト用のグループに変更
		SingletonMonoBehaviour<HardKeyManager>.Instance.SetGroup( eHardKeyButtonKind.Common_Skill_List, 0, false, true );

		// From here on, the caller should drive SelectSkillList each frame.
		return true;
	}

	/// <summary>
	/// スキル一覧を非表示にする。
	/// </summary>
	protected void OffSkillList()
	{
		// UIManagerを取得する
		UIManager UIMng = SingletonMonoBehaviour<UIManager>.Instance;

		// Text fields are cleared before the list is removed, so a stale skill is not shown when
		// the list is reopened.
		SetSkillListText( -1, -1 );

		// ScrollSkillListを取得しボタン作成を削除する
		ScrollSkillList m_list = UIMng.GetUIChild<ScrollSkillList>( UserUI.eUIKind.Canvas_Battle_Skill, "Base/Image/List/ScrollView/Content" );
		// Removes the skill buttons before the canvas is deactivated.
		m_list.RemoveList();
		// UIを削除する
		UIMng.SetUIActive( UserUI.eUIKind.Canvas_Battle_Skill, false );
	}

	/// <summary>
	/// スキルを選択したときのイベント
	/// </summary>
	/// <param name="_skillID">exDataのインデックス</param>
	/// <param name="_newID">選択中ボタンID(今選択しているとき)</param>
	/// <param name="_oldID">選択中ボタンID(1つ前に選択したとき)</param>
	/// <param name="_isBattle">マジック一覧を使用しているかどうか</param>
	/// <param name="_charID">キャラクターの番号</param>
	protected void SkillListSelect( int _skillID, int _newID, int _oldID, bool _isBattle, int _charID )
	{
		// データをセットする
		exData[ _skillID ] = _newID;
		// With no selection, the highlight step is skipped, but the text is still refreshed, and
		// -1 clears it.
		if( exData[ _skillID ] != -1 )
		{
			// 選択中のボタンの画像をセットする
			if( _isBattle )
			{
				// Battle mode flashes the same two images that OnSkillList highlighted first.
				SetListSelectImageData
				(
					SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<ScrollSkillList>( UserUI.eUIKind.Canvas_Battle_Skill, "Base/Image/List/ScrollView/Content" ),
					exData[ _skillID ],
					_oldID,
					( _button ) =>
					{
						return new[]
						{
							_button.gameObject.GetComponent<Image>(),							// 背景画像
							_button.transform.Find( "Ready" ).gameObject.GetComponent<Image>()	// 選択中
						};
					}
				);
			}
			else
			{
				// The non-battle path uses the default single-image flash.
				SetListSelectImageData
				(
					SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<ScrollSkillList>( UserUI.eUIKind.Canvas_Battle_Skill, "Base/Image/List/ScrollView/Content" ),
					exData[ _skillID ],
					_oldID
				);
			}
		}

		// スキルリストの文字列を作成
		SetSkillListText( _charID, exData[ _skillID ] );
	}

	/// <summary>
	/// スキル一覧を表示中に、選択中の処理を行う。
	/// </summary>
	/// <param name="_skillID">exDataのインデックス</param>
	/// <param name="_isBattle">必ずtrueを指定してください</param>
	/// <param name="_charID">キャラクターの番号</param>
	/// <param name="_isSilence">沈黙状態かどうか</param>
	protected eButtonUniquType SelectSkillList( int _skillID, bool _isBattle, int _charID, bool _isSilence )
	{
		// UIManagerを取得する
		UIManager UIMng = SingletonMonoBehaviour<UIManager>.Instance;

		// 特別なボタンかどうかを判断する
		eButtonUniquType tBtnType = UIMng.GetButtonEventUnique();

		// Used below to check whether the confirmed skill can be used.
		var oMagicData = SingletonMonoBehaviour<OriginalGameData>.Instance;
		// In this method, B and the hardware-key group are read whenever hardware keys are
		// enabled, with no check on the current group.
		var hkMng = SingletonMonoBehaviour<HardKeyManager>.Instance;

		// Backボタンが押されたら
		if( tBtnType == eButtonUniquType.Back || hkMng.GetInputKey( eHardKeyKind.B, eHardKeyInput.Down, true, -1 ) )
		{
			// The key delay stops the same B press from reaching the screen that opens next.
			hkMng.SetInputKeyDelay();

			// スキル一覧を非表示にする
			OffSkillList();

			// スキル一覧を非表示にしたときのUI削除イベント(戻る)
			return eButtonUniquType.Back;
		}

		// ボタンイベント(選択系以外を取得する) 押したボタンかどうか
		int selectNum = UIMng.GetButtonEventSelect();
		// Unlike the item list, the cursor is taken from the hardware-key group whenever hardware
		// keys are enabled.
		if( hkMng.IsCheckEnable() )	// ハードウェアキーグループ対応中の場合は置き換える
		{
			// Same mapping as the item list: the cursor on the current selection means no new
			// pick, and A confirms the current selection.
			selectNum = hkMng.GetGroupButtonSelNumber();
			// 選択中の数字と持っている数字が同じだったら
			if( exData[ _skillID ] == selectNum )
			{
				// 何も所持していないことにする
				selectNum = -1;
			}

			// もしもでAボタンが押されたら決定扱いにする
			if( hkMng.GetInputKey( eHardKeyKind.A, eHardKeyInput.Down, true, -1 ) )
			{
				// A confirms the skill that is currently selected.
				selectNum = exData[ _skillID ];
			}
		}

		// マジックリスト用
		if( selectNum < 0 )
		{
			// With nothing picked, a click outside the battle rects closes the list like Back.
			if( _isBattle && IsCheckListRect() )
			{
				// スキル一覧を非表示にする
				OffSkillList();
				// A click outside the list closes it and returns Back.
				return eButtonUniquType.Back;
			}
			// None tells the caller to keep the list open.
			return eButtonUniquType.None;
		}

		// 前回と同じボタンが選択されているかどうか
		if( exData[ _skillID ] != selectNum )
		{
			// スキル選択変更イベント
			SkillListSelect( _skillID, selectNum, exData[ _skillID ], _isBattle, _charID );
		}
		else
		{
			// マジック使用可能で、沈黙状態じゃなかったら
			if( _isBattle && !_isSilence && oMagicData.btSK_PL[ _charID, oMagicData.GetBattleSkillDataID( 0, _charID, exData[ _skillID ] ), 2 ] == 1 )
			{
				// スキル一覧を非表示にする
				OffSkillList();
				// Choosing the already selected skill uses it only in battle, when not silenced,
				// and when column 2 of its btSK_PL entry equals 1. Otherwise nothing happens and
				// None is returned.
				return eButtonUniquType.Skill_Use;
			}
		}
		// Reached after a selection change, or after a confirm that the usability check rejected.
		return eButtonUniquType.None;
	}

	/// <summary>
	/// スキルリストの文字列を作る。
	/// </summary>
	/// <param name="_charID">キャラクターの番号</param>
	/// <param name="_id">リストで選択されているスキルID</param>
	protected void SetSkillListText( int _charID, int _id )
	{
		// The skill window has four text fields: name, effect, flag and limit.
		UIManager UIMng = SingletonMonoBehaviour<UIManager>.Instance;

		// These child paths are fixed to the battle skill canvas layout.
		LocaleText txtName	= UIMng.GetUIChild<LocaleText>( UserUI.eUIKind.Canvas_Battle_Skill, "Menu/Name" );
		LocaleText txtNow	= UIMng.GetUIChild<LocaleText>( UserUI.eUIKind.Canvas_Battle_Skill, "Menu/Effect" );
		LocaleText txtFlg	= UIMng.GetUIChild<LocaleText>( UserUI.eUIKind.Canvas_Battle_Skill, "Menu/Flag" );
		LocaleText txtLimit	= UIMng.GetUIChild<LocaleText>( UserUI.eUIKind.Canvas_Battle_Skill, "Menu/Limit" );

		// 初期化
		if( _id == -1)
		{
			// -1 clears all four fields. OnSkillList and OffSkillList use this to reset the
			// window.
			txtName.SetLocaleText( true, new[] { string.Empty, string.Empty } );
			txtNow.SetLocaleText( true, new[] { string.Empty, string.Empty } );
			txtFlg.SetLocaleText( true, new[] { string.Empty, string.Empty } );
			txtLimit.SetLocaleText( true, new[] { string.Empty, string.Empty } );
		}
		else
		{
			// スキルの名前
			txtName.SetLocaleText( true, new[] { GetCreateSkillName( _id ), GetCreateSkillName( _id ) } );

			// スキルの現在の効果時間
			txtNow.SetLocaleText( true, new[] { GetCreateSkillEf( _id ), GetCreateSkillEf( _id ) } );

			// スキルのフラグ名
			txtFlg.SetLocaleText( true, new[] { GetCreateSkillFlg( _id ), GetCreateSkillFlg( _id ) } );

			// スキルの制限時間
			txtLimit.SetLocaleText( true, GetCreateSkillLimit( _charID, _id ) );
		}
	}

	/// <summary>
	/// リストで選択中の文字及び画像を反映させる。
	/// </summary>
	/// <param name="_ctrl">操作対象のScrollView</param>
	/// <param name="_newID">新しく選択される番号</param>
	/// <param name="_oldID">古い選択していた位置の番号</param>
	/// <param name="_multiEntryAction">フラッシュさせる画像を返す処理</param>
	protected void SetListSelectImageData( ScrollController _ctrl, int _newID = -1, int _oldID = -1, System.Func<ButtonAnimation, Image[]> _multiEntryAction = null )
	{
		// 更新されたことを知らせる
		_ctrl.NowSelectID = _newID;

		// 子要素を取得する
		foreach( Transform oChild in _ctrl.NodeList )
		{
			// もし、古いデータと新しいデータがないなら
			if( _oldID == -1 && _newID == -1 )
			{
				// Once both the old and the new button have been handled, or neither was
				// requested, the rest of the nodes are skipped.
				break;
			}

			// オブジェクトに格納されている要素を取得する
			ButtonAnimation oNode = oChild.GetComponent<ButtonAnimation>();

			// 古い要素と選択要素があるかどうか
			if( _oldID != -1 && oNode.SelectNumber == _oldID )
			{
				// The old highlight is removed, and its ID is set to -1 so it is not matched
				// again.
				oNode.RemoveFlashManager();
				// Marks the old button as handled.
				_oldID = -1;
			}

			// 新しい要素と選択要素があるかどうか
			if( _newID != -1 && oNode.SelectNumber == _newID )
			{
				// The default flash uses the button's own image. The delegate supplies a custom
				// set of images to flash instead.
				if( _multiEntryAction == null )
				{
					// Default single-image highlight.
					oNode.EntryFlashManager();
				}
				else
				{
					// The delegate runs once, on the matching node only.
					oNode.EntryFlashManager( _multiEntryAction( oNode ) );
				}
				// Marks the new button as handled, so the loop can stop once the old one is
				// handled too.
				_newID = -1;
			}
		}
	}

	/// <summary>
	/// Highlights the first node of the list, records it as the UIManager's selected object, and
	/// returns its SelectNumber. It returns -1 when the list has no start node.
	/// </summary>
	protected int SetInitListStartSelect( ScrollController _ctrl, System.Func<ButtonAnimation, Image[]> _multiEntryAction = null )
	{
		// 一覧の最初にあるゲームオブジェクトを取得する
		GameObject objStart = _ctrl.GetStartNodeObject();

		// 返還用データの用意
		int retSelect = -1;

		// nullチェック
		if( objStart != null )
		{
			// オブジェクトに格納されているSelectNumberを取得する。
			ButtonAnimation oNB_Start = objStart.GetComponent<ButtonAnimation>();

			// フラッシュマネージャーを作成する
			if( _multiEntryAction == null )
			{
				// Default single-image highlight on the first button.
				oNB_Start.EntryFlashManager();
			}
			else
			{
				oNB_Start.EntryFlashManager( _multiEntryAction( oNB_Start ) );
			}

			// 現在 選択中のボタンを取得しておく
			SingletonMonoBehaviour<UIManager>.Instance.ButtonSelectListObject = objStart;

			// 現在の選択中を取得する
			retSelect = oNB_Start.SelectNumber;
		}

		// This becomes exData[index]. -1 here leads callers to skip the first selection.
		return retSelect;
	}

	/// <summary>
	/// スキルリストのスキル名を返す関数
	/// </summary>
	/// <returns>The create skill name.</returns>
	/// <param name="_id">リストで選択されているスキルの名前を返す</param>
	protected string GetCreateSkillName( int _id )
	{
		// Column 0 of skillStr is the name, shown in corner brackets.
		return "【" + SingletonMonoBehaviour<OriginalGameData>.Instance.skillStr[ _id, 0 ] + "】";
	}

	/// <summary>
	/// スキルリストのスキル効果を返す。
	/// </summary>
	/// <returns>The create skill ef.</returns>
	/// <param name="_id">リストで選択されているスキルID</param>
	protected string GetCreateSkillEf( int _id )
	{
		// Column 1 of skillStr is the effect text.
		return SingletonMonoBehaviour<OriginalGameData>.Instance.skillStr[ _id, 1 ];
	}

	/// <summary>
	/// スキルリストのスキルのフラグ名を返す。
	/// </summary>
	/// <returns>The create skill ef.</returns>
	/// <param name="_id">リストで選択されているスキルID</param>
	protected string GetCreateSkillFlg( int _id )
	{
		// Column 8 of skillData indexes skillFlagStr, and column 0 of that entry is the flag name.
		var oPlayerSkill = SingletonMonoBehaviour<OriginalGameData>.Instance;
		// skillDataの9つ目の配列にスキルフラグの名前の配列の番号が格納されている
		int skillFlagDataID = oPlayerSkill.skillData[_id, 8];
		// オリジナルゲームデータのスキルフラグの名前を返す。
		return oPlayerSkill.skillFlagStr[skillFlagDataID, 0];
	}

	/// <summary>
	/// スキルリストのスキルのフラグの名前(配列の数字を数値指定したもの)を返す。
	/// </summary>
	/// <returns>The create skill ef.</returns>
	/// <param name="_id">リストで選択されているスキルID</param>
	protected string GetCreateSkillFlgCount( int _id )
	{
		// Formats a flag's two counters from GetSkilFlagCount as "a/b".
		OriginalGameData dat = SingletonMonoBehaviour<OriginalGameData>.Instance;
		int getFlgTimeCount = 0;
		int flgCounter = 0;
		// Both counters are filled through ref parameters, with the flag index taken from column 8
		// of skillData.
		dat.GetSkilFlagCount( dat.skillData[_id, 8], ref getFlgTimeCount, ref flgCounter );

		// -1 in both counters means nothing should be shown.
		if( getFlgTimeCount == -1 && flgCounter == -1 )
		{
			// Returns an empty string when both counters are -1.
			return string.Empty;
		}

		// Example: counters 2 and 5 give "2/5".
		return getFlgTimeCount + "/" + flgCounter;
	}

	/// <summary>
	/// スキルリストのスキルの数値制限値を返す
	/// </summary>
	protected string[] GetCreateSkillLimit( int _charID, int _id )
	{
		// Builds the limit text pair for a skill from its flag entry.
		OriginalGameData dat = SingletonMonoBehaviour<OriginalGameData>.Instance;
		// skillDataの9つ目の配列にスキルフラグの名前の配列の番号が格納されている
		int skillFlagDataID = dat.skillData[ _id, 8 ];

		string txt = string.Empty;		// 使用する時のテキスト
		string txtEn = string.Empty;	// 使用する時のテキスト英語
		// Column 7 of skillFlagData selects the limit kind: 0 none, 1 use count, 2 cooldown turns,
		// 3 active turns. Any other value leaves both templates empty, so empty strings are
		// returned.
		switch( dat.skillFlagData[ skillFlagDataID, 7 ] )
		{
			// なしの場合
			case 0:
				// The "none" kind returns fixed text right away, without reading the count.
				return new[] { "なし", "无" };
			// 使用回数の場合
			case 1:
				// [値] is a placeholder that is replaced with the count below.
				txt = "使用回数：[値]回";
				txtEn = "可用: [値] 次";
				// Use-count template selected.
				break;
			// クールタイムの場合
			case 2:
				// Cooldown template.
				txt = "クールタイム：[値]ターン";
				txtEn = "冷却时间: [値] 回合";
				// Cooldown template selected.
				break;
			// 有効ターンの場合
			case 3:
				// Active-turns template.
				txt = "有効ターン：[値]ターン";
				txtEn = "有效: [値] 回合";
				// Active-turns template selected.
				break;
		}

		// 日本語、英語記入
		string cnt = dat.skillFlagData[ skillFlagDataID, 8 ].ToString();
		// The count comes from column 8 of skillFlagData. Example: 3 turns the cooldown template
		// into its text with 3 in place of [値].
		return new[] { txt.Replace( "[値]", cnt ), txtEn.Replace( "[値]", cnt ) };
	}

	//-------------------------------------------------------------
	//      選択一覧の際に、どこを押せば一覧を非表示にするか
	//-------------------------------------------------------------
	
	/// <summary>
	/// RecttransformのListを作成する
	/// </summary>
	/// <param name="_length">作る要素の長さ</param>
	private void CreateListRect( int _length )
	{
		// 要素を空にする
		ListRect = null;

		// 新たに要素を追加する
		ListRect = new Rect[ _length ];
	}
	

	/// <summary>
	/// ListRectに情報を格納する
	/// </summary>
	/// <param name="_index">配列番号</param>
	/// <param name="_rect">格納するRectTransform</param>
	private void SetListRect( int _index, RectTransform _rect )
	{
		// 情報をセットする
		ListRect[ _index ].x = 0.0f;
		// x and y are reset so the size and center set below fully define the rect.
		ListRect[ _index ].y = 0.0f;
		// sizeDelta is in canvas units. Multiplying by the real screen rate converts it to screen
		// pixels for the touch test.
		ListRect[ _index ].width = _rect.sizeDelta.x * Util.GetRealScreenRate().x;
		ListRect[ _index ].height = _rect.sizeDelta.y * Util.GetRealScreenRate().y;
		// Rect.center keeps the size and moves the rect, so it must be set after width and height.
		// The term width×(0.5−pivot) shifts from the pivot to the middle. Example: position x 400,
		// width 200, pivot 0 gives center x 500, and pivot 0.5 gives 400. The 0.15-second wait set
		// next stops the click that opened the list from counting as an outside click.
		ListRect[ _index ].center = new Vector2
		(
			_rect.position.x
			+ ( ListRect[ _index ].width * 0.5f - ListRect[ _index ].width * _rect.pivot.x ),
			_rect.position.y
			+ ( ListRect[ _index ].height * 0.5f - ListRect[ _index ].height * _rect.pivot.y )
		);

		// 少し待機をしないとすぐにRecttransformのチェックをしてしまう(リストが表示された瞬間にクリックが続いてイベント発生してしまう。)
		ListRectWait = Time.time + 0.15f;
	}

	/// <summary>
	/// RecttransformのListにタッチ座標があるかどうかを調べる
	/// </summary>
	/// <returns>含まれていたらfalse</returns>
	private bool IsCheckListRect()
	{
		// During the wait window after the rects are set, nothing counts as an outside click.
		if( ListRectWait > Time.time )
		{
			// Still inside the short wait after the rects were set, so no outside click is
			// reported.
			return false;
		}

		// Requires CreateListRect and SetListRect to have filled ListRect for the list that is
		// currently open.
		var tchMng = SingletonMonoBehaviour<TouchManager>.Instance;

		// リセットされていたら
		if( !tchMng.GetTouch( TouchManager.eTouchState.Clicked ) )
		{
			// No click this frame, so there is nothing to test.
			return false;
		}

		// リストを調べる
		foreach( Rect r in ListRect )
		{
			// 範囲内にタッチしていたら
			if( tchMng.GetTouch( TouchManager.eTouchState.Clicked, r ) )
			{
				// A click inside any rect, such as the window or a button area, keeps the list
				// open.
				return false;
			}
		}

		// True only when a click landed outside every rect. Callers treat this like Back.
		return true;
	}

	/// <summary>
	/// Screen-space rects for the open list, rebuilt by CreateListRect each time a list opens with
	/// outside-click closing.
	/// </summary>
	private Rect[] ListRect;
	/// <summary>
	/// Time.time value before which IsCheckListRect ignores clicks. It is set to 0.15 seconds after
	/// each SetListRect.
	/// </summary>
	private float ListRectWait;
}
