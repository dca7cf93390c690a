/*
 * Runs a modal confirm dialog on the HeroPoint canvas. It asks the player to spend gold or star
 * points on an action or, in show-only mode, to watch a video ad for stars. Set stores the
 * request, shows exactly one of the two windows, builds the text and starts a short input lock.
 * Proc must then be called every frame with the current event until the dialog closes. On Yes in
 * normal mode Proc takes the cost before running the Yes callback, and EndProc hides the canvas
 * and restores the saved hard-key group. Child UI elements are found by path on first use and
 * cached.
 */
using UnityEngine;
using System;


/// <summary>
/// The public action-kind codes are passed to Set. Kind 6 switches to the show-only window, and
/// kinds 0 to 5 each pick one sentence in GetActionText and GetActionTextEn.
/// </summary>
public class ConsumeCheckUI : MonoBehaviour {
	#region 定数
	/// <summary> 宝箱開錠 </summary>
	public const int CONSUME_AC_KIND_TREASURE = 0;
	/// <summary> 扉開放 </summary>
	public const int CONSUME_AC_KIND_GATE = 1;
	/// <summary> 回復 </summary>
	public const int CONSUME_AC_KIND_REC = 2;
	/// <summary> クリティカル </summary>
	public const int CONSUME_AC_KIND_BT = 3;
	/// <summary> 復活 </summary>
	public const int CONSUME_AC_KIND_REVIVAL = 4;
	/// <summary> 経験値ゴールド再抽選 </summary>
	public const int CONSUME_AC_KIND_EXP = 5;
	/// <summary> ☆のみ </summary>
	public const int CONSUME_AC_KIND_SHOW_ONLY = 6;
	#endregion 定数



	#region 内部定数
	/// <summary> [文字列関連] 置き換え用_消費の種類 </summary>
	private const string CONSUME_TEXT_RE_TYPE	= "【種類】";
	/// <summary> [文字列関連] 置き換え用_消費値 </summary>
	private const string CONSUME_TEXT_RE_VALUE	= "【消費】";
	/// <summary> [文字列関連] 置き換え用_行為 </summary>
	private const string CONSUME_TEXT_RE_ACTION	= "【実行】";
	/// <summary> [文字列関連] 置き換え用_所持数 </summary>
	private const string CONSUME_TEXT_RE_NOW	= "【所持】";
	/// <summary> [文字列関連] コンテキスト </summary>
	private const string CONSUME_TEXT =
		"【種類】 を 【消費】 消費して\n【実行】\n所持【種類】：【所持】";
	/// <summary> [文字列関連] コンテキスト_英語 </summary>
	private const string CONSUME_TEXT_EN =
		"Do you want to use 【消費】【種類】\n【実行】\n【種類】 owned: 【所持】";

	/// <summary> [文字列関連] 種類 ゴールド </summary>
	private const string CONSUME_VAL_TEXT_GOLD 	= "GOLD";
	/// <summary> [文字列関連] 種類 HP </summary>
	private const string CONSUME_VAL_TEXT_HRP 	= "<color=#FFFF00> ★</color>";

	/// <summary> [文字列関連] 行為 宝箱開錠 </summary>
	private const string CONSUME_AC_TEXT_TREASURE	= "宝箱を開けますか？";
	/// <summary> [文字列関連] 行為 扉開放 </summary>
	private const string CONSUME_AC_TEXT_GATE		= "扉を開けますか？";
	/// <summary> [文字列関連] 行為 回復 </summary>
	private const string CONSUME_AC_TEXT_REC		= "HPを全回復しますか？";
	/// <summary> [文字列関連] 行為 クリティカル </summary>
	private const string CONSUME_AC_TEXT_BT			= "次の攻撃をクリティカルにしますか？";
	/// <summary> [文字列関連] 行為 復活 </summary>
	private const string CONSUME_AC_TEXT_REVIVAL	=
		"復活しますか？\n使用したアイテムなどは全て引き継がれます";
	/// <summary> [文字列関連] 行為 経験値ゴールド再抽選 </summary>
	private const string CONSUME_AC_TEXT_EXP		= "もう１度 EXP と GOLD を入手しますか？";

	/// <summary> [文字列関連] 行為 宝箱開錠 </summary>
	private const string CONSUME_AC_TEXT_TREASURE_EN	= "to open the treasure chest?";
	/// <summary> [文字列関連] 行為 扉開放 </summary>
	private const string CONSUME_AC_TEXT_GATE_EN		= "to open the door?";
	/// <summary> [文字列関連] 行為 回復 </summary>
	private const string CONSUME_AC_TEXT_REC_EN			= "to completely restore HP?";
	/// <summary> [文字列関連] 行為 クリティカル </summary>
	private const string CONSUME_AC_TEXT_BT_EN			= "to make the next attack critical?";
	/// <summary> [文字列関連] 行為 復活 </summary>
	private const string CONSUME_AC_TEXT_REVIVAL_EN	=
		"for recovery?\nUsed items, etc., will all be carried over.";
	/// <summary> [文字列関連] 行為 経験値ゴールド再抽選 </summary>
	private const string CONSUME_AC_TEXT_EXP_EN		= "to gain EXP and Gold once again?";


	/// <summary> [文字列関連] ☆のみ </summary>
	private const string SHOW_ONLY_TEXT =
		"動画広告を見て<color=#FFFF00> ★ </color>をゲットしますか？\n（<color=#FFFF00>★ </color>の所持数が30未満のとき実行可能）\n所持<color=#FFFF00> ★</color>：【所持】";

	/// <summary> [文字列関連] ☆のみ_英語 </summary>
	private const string SHOW_ONLY_TEXT_EN =
		"Get <color=#FFFF00>★</color> by watching a video ad?\n(Available when less than 30 <color=#FFFF00>★</color> owned.)\n<color=#FFFF00>★</color> owned: 【所持】";


	/// <summary> [パス関連] 通常ウィンドウパス </summary>
	private const string DEF_WINDOW_PATH		= "Window";
	/// <summary> [パス関連] 通常テキストパス </summary>
	private const string DEF_TEXT_PATH			= "Window/Text";
	/// <summary> [パス関連] 通常YESボタンパス </summary>
	private const string DEF_YES_PATH			= "Window/Yes";
	/// <summary> [パス関連] 通常NOボタンパス </summary>
	private const string DEF_NO_PATH			= "Window/No";
	/// <summary> [パス関連] ☆のみウィンドウパス </summary>
	private const string SHOW_ONLY_WINDOW_PATH	= "ShowOnly";
	/// <summary> [パス関連] ☆のみテキスト </summary>
	private const string SHOW_ONLY_TEXT_PATH	= "ShowOnly/Text";
	/// <summary> [パス関連] ☆のみYESボタンパス </summary>
	private const string SHOW_ONLY_YES_PATH		= "ShowOnly/Yes";
	/// <summary> [パス関連] ショップパス </summary>
	private const string SHOP_PATH				= "Shop";
	/// <summary> [パス関連] チャージパス </summary>
	private const string CHARGE_PATH			= "Shop/Charge";
	/// <summary> [パス関連] ショップダイアログパス </summary>
	private const string SHOP_DIALOG_PATH		= "ShopDialog";
	#endregion 内部定数, パス関連



	#region public
	/// <summary>
	/// True from Set until EndProc. While it is false, Proc returns false at once and BuyDelAds
	/// does nothing, so a false result from Proc means no dialog is open.
	/// </summary>
	[System.NonSerialized]
	/// <summary> 確認中フラグ </summary>
	public bool IsProc;
	/// <summary>
	/// When true, the dialog belongs to a running GEvent. EndProc then passes the selection to that
	/// event as its jump number, and EventCheck calls ReverseNowEvent on each frame the dialog
	/// stays open.
	/// </summary>
	[System.NonSerialized]
	/// <summary> イベント中禁止フラグ </summary>
	public bool IsEvent;
	#endregion public


	#region フィールド宣言
	/// <summary>
	/// Seconds after Set during which Proc ignores input. With the default 3.0, a dialog opened at
	/// time 10.0 takes input from 13.0.
	/// </summary>
	[SerializeField]
	/// <summary> 選択時の入力待ち </summary>
	private float	SelectWaitTime		= 3.0f;
	/// <summary>
	/// This padding is added to the text's preferred size in SetDefText. With the defaults, text
	/// that prefers 400x120 gives a 500x170 window.
	/// </summary>
	[SerializeField]
	/// <summary> ウィンドウサイズ補正(W) </summary>
	private	float	WindowCorrectWidth	= 100.0f;
	[SerializeField]
	/// <summary> ウィンドウサイズ補正(H) </summary>
	private	float	WindowCorrectHeight	= 50.0f;
	/// <summary> ショップフラグ </summary>
	private bool IsShopGoDialog;
	/// <summary> ☆のみフラグ </summary>
	private bool IsShowOnly;
	/// <summary> 消費値 </summary>
	private int Value;
	/// <summary> 消費の種類 </summary>
	private int ValueKind;
	/// <summary> 行為の種類 </summary>
	private int ActionKind;
	/// <summary> 選択時の入力待ち時間 </summary>
	private float WaitTime;
	/// <summary> YES時のイベント </summary>
	private Action YesAction;
	/// <summary> NO 時のイベント </summary>
	private Action NoAction;
	#endregion フィールド宣言

	#region プロパティ
	/// <summary> ショップ </summary>
	private RectTransform ShopCtrl {
		// The child is looked up once through UIManager and then cached; every getter below works
		// the same way. Unity's null check also treats a destroyed object as null, so such a child
		// is looked up again.
		get {
			if( null == this.___shopCtrl ) {
				this.___shopCtrl = SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<RectTransform>( UserUI.eUIKind.Canvas_HeroPoint, SHOP_PATH );
			}
			return this.___shopCtrl;
		}
	}
	private RectTransform ___shopCtrl;
	/// <summary> ☆購入ボタン </summary>
	private UnityEngine.UI.Button ChargeButton {
		get {
			if( null == this.___chargeButton ) {
				this.___chargeButton = SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<UnityEngine.UI.Button>( UserUI.eUIKind.Canvas_HeroPoint, CHARGE_PATH );
			}
			return this.___chargeButton;
		}
	}
	private UnityEngine.UI.Button ___chargeButton;
	/// <summary> ショップダイアログ </summary>
	private RectTransform ShopDialog {
		get {
			if( null == this.___shopDialog ) {
				this.___shopDialog = SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<RectTransform>( UserUI.eUIKind.Canvas_HeroPoint, SHOP_DIALOG_PATH );
			}
			return this.___shopDialog;
		}
	}
	private RectTransform ___shopDialog;
	/// <summary> 通常ウィンドウ </summary>
	private RectTransform DefWindow {
		get {
			if( null == this.___defWindow ) {
				this.___defWindow = SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<RectTransform>( UserUI.eUIKind.Canvas_HeroPoint, DEF_WINDOW_PATH );
			}
			return this.___defWindow;
		}
	}
	private RectTransform ___defWindow;
	/// <summary> 通常テキスト </summary>
	private LocaleText DefText {
		get {
			if( null == this.___defText ) {
				this.___defText = SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<LocaleText>( UserUI.eUIKind.Canvas_HeroPoint, DEF_TEXT_PATH );
			}
			return this.___defText;
		}
	}
	private LocaleText ___defText;
	/// <summary> 通常YESボタン </summary>
	private UnityEngine.UI.Button DefYes {
		get {
			if( null == this.___defYes ) {
				this.___defYes = SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<UnityEngine.UI.Button>( UserUI.eUIKind.Canvas_HeroPoint, DEF_YES_PATH );
			}
			return this.___defYes;
		}
	}
	private UnityEngine.UI.Button ___defYes;
	/// <summary> ☆のみウィンドウ </summary>
	private RectTransform ShowOnlyWindow {
		get {
			if( null == this.___showOnlyWindow ) {
				this.___showOnlyWindow = SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<RectTransform>( UserUI.eUIKind.Canvas_HeroPoint, SHOW_ONLY_WINDOW_PATH );
			}
			return this.___showOnlyWindow;
		}
	}
	private RectTransform ___showOnlyWindow;
	/// <summary> ☆のみテキスト </summary>
	private LocaleText ShowOnlyText {
		get {
			if( null == this.___showOnlyText ) {
				this.___showOnlyText = SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<LocaleText>( UserUI.eUIKind.Canvas_HeroPoint, SHOW_ONLY_TEXT_PATH );
			}
			return this.___showOnlyText;
		}
	}
	private LocaleText ___showOnlyText;
	/// <summary> ☆のみYESボタン </summary>
	private UnityEngine.UI.Button ShowOnlyYes {
		get {
			if( null == this.___showOnlyYes ) {
				this.___showOnlyYes = SingletonMonoBehaviour<UIManager>.Instance.GetUIChild<UnityEngine.UI.Button>( UserUI.eUIKind.Canvas_HeroPoint, SHOW_ONLY_YES_PATH );
			}
			return this.___showOnlyYes;
		}
	}
	private UnityEngine.UI.Button ___showOnlyYes;
	#endregion プロパティ



	#region private
	/// <summary> 初期化 </summary>
	private void Awake() {
		// Reset runs on load so that a component never given a Set call reports IsProc false.
		this.Initialize();
	}


	/// <summary> 初期化 </summary>
	public void Initialize() {
		this.IsProc			= false;
		this.IsEvent		= false;
		this.IsShopGoDialog	= false;
		this.IsShowOnly		= false;
		this.Value			= 0;
		// Using -1 matches no case in the lookups below. The name and action text then come out
		// empty and the holding comes out as 0.
		this.ValueKind		= -1;
		this.ActionKind		= -1;
		this.WaitTime		= 0;
		this.YesAction		= null;
		this.NoAction		= null;
	}


	/// <summary> 設定 </summary>
	public void Set(
		bool _isEvent,		int _actionKind,
		int _value,			int _valueKind,
		Action _yes = null, Action _no = null
	) {
		// IsProc is raised first, so Proc starts handling the dialog on its next call.
		this.IsProc			= true;
		this.IsEvent		= _isEvent;
		this.IsShopGoDialog	= false;
		this.IsShowOnly		= (CONSUME_AC_KIND_SHOW_ONLY == _actionKind);
		this.Value			= _value;
		this.ValueKind		= _valueKind;
		this.ActionKind		= _actionKind;
		this.YesAction		= _yes;
		this.NoAction		= _no;

		// The shop block is shown only for star points (ValueKind 31) and only for non-premium
		// players. For gold it always stays hidden.
		bool shopActive		= (31 == this.ValueKind && false == SingletonMonoBehaviour<OriginalGameData>.Instance.IsPremium());
		UIManager uiTemp	= SingletonMonoBehaviour<UIManager>.Instance;
		uiTemp.SetUIActive( UserUI.eUIKind.Canvas_HeroPoint,	true );
		// The shop dialog always starts closed. Proc opens it when the Billing_Shop button fires.
		this.ShopDialog.gameObject.SetActive( false );
		this.ShopCtrl.gameObject.SetActive( shopActive );
		// Exactly one of the two windows is shown.
		this.DefWindow.gameObject.SetActive( false == this.IsShowOnly );
		this.ShowOnlyWindow.gameObject.SetActive( this.IsShowOnly );
		// The charge button sits inside the shop block, so it is toggled only when the shop is
		// visible. It is hidden in show-only mode.
		if( shopActive ) {
			this.ChargeButton.gameObject.SetActive( false == this.IsShowOnly );
		}
		SetText();
		HardKeyManager hkTemp = SingletonMonoBehaviour<HardKeyManager>.Instance;
		// The current hard-key group is saved in slot 0 before the dialog's group is installed.
		// EndProc restores slot 0, so every Set needs a matching EndProc.
		if( hkTemp.IsCheckEnable() ) {
			hkTemp.SetGroupSave( 0 );
			if( this.IsShowOnly ) {
				hkTemp.SetGroup( eHardKeyButtonKind.Comon_Consume_ShowOnly, 0, false, true, true );
			} else {
				hkTemp.SetGroup( eHardKeyButtonKind.Comon_Consume_Top, 0, false, true, true );
			}
		}
		// The input lock ends SelectWaitTime seconds from now, measured against Time.time in Proc.
		this.WaitTime		= Time.time + this.SelectWaitTime;

		return;
	}


	/// <summary> 文字列取得 </summary>
	private void SetText() {
		// SetText is also handed to ShowAds as its callback. After an ad it rebuilds the text and
		// button states with the new counts.
		if( false == this.IsShowOnly ) {
			this.SetDefText();
		} else {
			this.SetShowOnlyText();
		}
		return;
	}
	private void SetDefText() {
		// 日本語前提なので
		string text = CONSUME_TEXT;
		// Each placeholder is swapped for its value. With Value 100, ValueKind 29 and 250 gold
		// held, 【消費】 becomes 100, 【種類】 becomes GOLD and 【所持】 becomes 250.
		text			= text.Replace( CONSUME_TEXT_RE_TYPE, GetValueName() );
		text			= text.Replace( CONSUME_TEXT_RE_VALUE, this.Value.ToString() );
		text			= text.Replace( CONSUME_TEXT_RE_ACTION, GetActionText() );
		text			= text.Replace( CONSUME_TEXT_RE_TYPE, GetValueName() );
		text			= text.Replace( CONSUME_TEXT_RE_NOW,	GetValueNow().ToString() );

		// A second string is built from the same placeholders, but with GetActionTextEn for the
		// action sentence.
		string enText = "你要花费 【消費】【種類】\n【実行】\n【種類】 拥有: 【所持】";
		enText			= enText.Replace( CONSUME_TEXT_RE_TYPE, GetValueName() );
		enText			= enText.Replace( CONSUME_TEXT_RE_VALUE, this.Value.ToString() );
		enText			= enText.Replace( CONSUME_TEXT_RE_ACTION, GetActionTextEn() );
		enText			= enText.Replace( CONSUME_TEXT_RE_TYPE, GetValueName() );
		enText			= enText.Replace( CONSUME_TEXT_RE_NOW,	GetValueNow().ToString() );

		// Both strings are handed to the LocaleText together, in this order.
		this.DefText.SetLocaleText( true, new string[2]{ text, enText });
		// Yes is disabled when the holding is below the cost. For an unknown ValueKind the holding
		// is 0, so any positive cost disables Yes.
		this.DefYes.interactable = ( this.Value <= GetValueNow() );

		// 日本語レベルで最適化してると英語でずれるので改善
		UnityEngine.UI.Text textSizeRef = this.DefText.gameObject.GetComponent<UnityEngine.UI.Text>();

		// The window is sized after the text is set, so it grows with whichever string the text
		// component now holds.
		this.DefWindow.sizeDelta = new Vector2( textSizeRef.preferredWidth + this.WindowCorrectWidth, textSizeRef.preferredHeight + this.WindowCorrectHeight );

		// Charging is allowed only below 30 star points, the same limit SetShowOnlyText uses.
		this.ChargeButton.interactable = (30 > SingletonMonoBehaviour<OriginalGameData>.Instance.HeroPoint);
		return;
	}


	/// <summary> 現在値の取得 </summary>
	private int GetValueNow() {
		// ValueKind 29 reads UserGold and 31 reads HeroPoint. Any other kind counts as 0 held.
		switch( this.ValueKind ) {
			case 29:	return SingletonMonoBehaviour<OriginalGameData>.Instance.UserGold;
			case 31:	return SingletonMonoBehaviour<OriginalGameData>.Instance.HeroPoint;
			default:	return 0;
		}
	}


	/// <summary> 消費元の名前取得 </summary>
	private string GetValueName() {
		// This uses the same kind codes as GetValueNow. An unknown kind gives an empty name and
		// leaves a blank in the text.
		switch( this.ValueKind ) {
			case 29:	return CONSUME_VAL_TEXT_GOLD;
			case 31:	return CONSUME_VAL_TEXT_HRP;
			default:	return string.Empty;
		}
	}


	/// <summary> 行為の文字列取得 </summary>
	private string GetActionText() {
		// Show-only kind 6 and any unknown kind give an empty string. The show-only window never
		// uses this sentence.
		switch( this.ActionKind ) {
			case CONSUME_AC_KIND_TREASURE:	return	CONSUME_AC_TEXT_TREASURE;
			case CONSUME_AC_KIND_GATE:		return	CONSUME_AC_TEXT_GATE;
			case CONSUME_AC_KIND_REC:		return	CONSUME_AC_TEXT_REC;
			case CONSUME_AC_KIND_BT:		return	CONSUME_AC_TEXT_BT;
			case CONSUME_AC_KIND_REVIVAL:	return	CONSUME_AC_TEXT_REVIVAL;
			case CONSUME_AC_KIND_EXP:		return	CONSUME_AC_TEXT_EXP;
			default:						return string.Empty;
		}
	}
	/// <summary> 行為の文字列取得_中国語 </summary>
	private string GetActionTextEn() {
		// This follows the same mapping as GetActionText and supplies the second string of the
		// pair in SetDefText.
		switch( this.ActionKind ) {
			case CONSUME_AC_KIND_TREASURE:	return	"打开宝箱?";
			case CONSUME_AC_KIND_GATE:		return	"打开门?";
			case CONSUME_AC_KIND_REC:		return	"完全恢复HP?";
			case CONSUME_AC_KIND_BT:		return	"让下一次攻击变得至关重要?";
			case CONSUME_AC_KIND_REVIVAL:	return	"为了复活?\n用过的物品等。，将全部结转.";
			case CONSUME_AC_KIND_EXP:		return	"再次获得经验和黄金?";
			default:						return string.Empty;
		}
	}


	/// <summary> テキストセット☆のみ </summary>
	private void SetShowOnlyText() {
		string text = SHOW_ONLY_TEXT;
		// This template has only the holding placeholder.
		text			= text.Replace( CONSUME_TEXT_RE_NOW, GetValueNow().ToString() );

		string enText = "获得<color=#FFFF00>★</color> 观看广告视频?\n(可用的不足 30 <color=#FFFF00>★</color> 拥有.)\n<color=#FFFF00>★</color> 拥有: 【所持】";
		enText			= enText.Replace( CONSUME_TEXT_RE_NOW, GetValueNow().ToString() );

		this.ShowOnlyText.SetLocaleText( true, new string[2]{ text, enText });
		// Yes is enabled only with fewer than 30 star points: 29 enables it and 30 disables it.
		this.ShowOnlyYes.interactable = ( SingletonMonoBehaviour<OriginalGameData>.Instance.HeroPoint < 30 );
		return;
	}


	/// <summary> 確認 </summary>
	public bool Proc( UserLibrary.GEvent _evt ) {
		// Proc returns false only when no dialog is open. Otherwise it returns true on every
		// frame, whether or not a choice was made.
		if( false == this.IsProc ) {
			return false;
		}

		// 最初は入力を受け付けない
		if( this.WaitTime > Time.time ) {
			// During the lock only EventCheck runs, which keeps the event held.
			this.EventCheck( _evt );
			return true;
		}

		UIManager uiTemp = SingletonMonoBehaviour<UIManager>.Instance;
		// Below, 0 means Yes, a negative value means no choice yet, and any other value means No.
		int sel			= uiTemp.GetButtonEventSelect();
		bool bInput		= false;

		// キー入力
		HardKeyManager hkTemp = SingletonMonoBehaviour<HardKeyManager>.Instance;
		// With hard-key navigation on, left and right move the focus within the group. A picks the
		// focused button and B counts as No (1).
		if( hkTemp.IsCheckEnable() ) {
			if( hkTemp.GetInputAxis( eHardKeyKind.L_AxisR ) ) {
				hkTemp.MoveGroup( 1, 0, false, true );
			} else if( hkTemp.GetInputAxis( eHardKeyKind.L_AxisL ) ) {
				hkTemp.MoveGroup( -1, 0, false, true );
			}

			if( hkTemp.GetInputKey( eHardKeyKind.A, eHardKeyInput.Down ) ) {
				sel = hkTemp.GetGroupButtonSelNumber();
			} else if( hkTemp.GetInputKey( eHardKeyKind.B, eHardKeyInput.Down ) ) {
				sel = 1;
			}
		} else {
			// Without navigation only B works, as No. bInput lets the shop-dialog branch below
			// treat the same press as No, and a key delay is set.
			if( hkTemp.GetInputKey( eHardKeyKind.B, eHardKeyInput.Down ) ) {
				sel			= 1;
				bInput		= true;
				hkTemp.SetInputKeyDelay();
			}
		}

		/* ショップゴー */
		if( this.IsShopGoDialog ) {
			bool yesNo		= false;
			bool bYesNo		= false;

			if( hkTemp.GetInputKey( eHardKeyKind.A, eHardKeyInput.Down ) ) {
				// The focused group button is read into yesNo, and bYesNo tells whether that
				// produced a choice.
				bYesNo = hkTemp.GetGroupButtonYesNo( ref yesNo );
			} else if( hkTemp.GetInputKey( eHardKeyKind.B, eHardKeyInput.Down ) ) {
				bYesNo	= true;
				yesNo	= false;
			}

			// 選択肢
			if( bInput || bYesNo || uiTemp.IsButtonEventYesNo( ref yesNo ) ) {
				// Yes starts the shop and leaves this dialog open. No closes the shop dialog and
				// puts back the main dialog's key group.
				if( yesNo ) {
					// YESでショップゴー
					SingletonMonoBehaviour<Billing>.Instance.ShopStartUp( 0 );
				} else {
					// NOでキャンセル&HRPチャージバックアップ
					this.IsShopGoDialog = false;
					this.ShopDialog.gameObject.SetActive( false );
					hkTemp.SetGroup( eHardKeyButtonKind.Comon_Consume_Top, 0, false, true, true );
				}
			}
			this.EventCheck( _evt );

			return true;
		}

		/* ボタン選択 */
		if( 31 == this.ValueKind ) {
			// The shop buttons are handled only for star points. They do not end the frame, so the
			// selection handling below still runs.
			switch( uiTemp.GetButtonEventUnique() ) {
				case UserUI.eButtonUniquType.HeroPointCharge:
					// SetText is passed as the ad callback so the counts and button states can be
					// refreshed.
					SingletonMonoBehaviour<UnityAds>.Instance.ShowAds( this.SetText ); break;

				case UserUI.eButtonUniquType.Billing_Shop:
					this.IsShopGoDialog = true;
					this.ShopDialog.gameObject.SetActive( true );
					hkTemp.SetGroup( eHardKeyButtonKind.Comon_Consume_ShopDialog, 0, false, true, true );
					break;

				case UserUI.eButtonUniquType.Billing_Check:
					SingletonMonoBehaviour<Billing>.Instance.ShopStartUp( 1 ); break;
			}
		}

		// No choice this frame, so the event stays held and the dialog stays open.
		if( sel < 0 ) {
			this.EventCheck( _evt );
			return true;
		}

		// The cost is taken only on Yes in the normal mode, and only for gold or star points, before
		// the Yes action runs, so a save made by that action holds the payment. Any other ValueKind
		// takes nothing.
		if( 0 == sel && false == this.IsShowOnly ) {
			switch( this.ValueKind ) {
				case 29: {
					SingletonMonoBehaviour<OriginalGameData>.Instance.UserGold 		-= this.Value; break;
				}
				case 31: {
					SingletonMonoBehaviour<OriginalGameData>.Instance.HeroPoint		-= this.Value; break;
				}
			}
		}

		// 選択フラグによる処理
		if( 0 == sel ) {
			// Yes runs YesAction and any other selection runs NoAction; either one may be null.
			if( null != this.YesAction ) {
				this.YesAction();
			}
		} else {
			if( null != this.NoAction ) {
				this.NoAction();
			}
		}

		// 通常処理か☆のみか
		if( false == this.IsShowOnly ) {
			// In normal mode either choice closes the dialog.
			this.EndProc( _evt, sel );
		} else {
			if( 0 == sel ) {
				// YESはそのままにして☆のみHRPmax時に見れなくすれば消えて、購入時に出てくる
				SingletonMonoBehaviour<UnityAds>.Instance.ShowAds( this.SetText );
				this.EventCheck( _evt );
				return true;
			}

			this.EndProc( _evt, sel );
		}

		// 初期化
		this.YesAction		= null;
		this.NoAction		= null;
		return true;
	}


	/// <summary> 処理終了 </summary>
	private void EndProc( UserLibrary.GEvent _evt, int _sel ) {
		if( this.IsEvent ) {
			// For event dialogs the selection is passed to the event as its jump number.
			_evt.SetJumpNumber( _sel );
		}
		this.IsProc	= false;

		UIManager uiTemp = SingletonMonoBehaviour<UIManager>.Instance;
		uiTemp.SetUIActive( UserUI.eUIKind.Canvas_HeroPoint,	false );

		// ボタング関連終了
		HardKeyManager hkTemp = SingletonMonoBehaviour<HardKeyManager>.Instance;
		if( hkTemp.IsCheckEnable() ) {
			// This restores the key group that Set saved in slot 0.
			hkTemp.ResotreGroupSave( 0 );
		}
		return;
	}


	/// <summary> プロセス中の割り込み制拒否 </summary>
	private void EventCheck( UserLibrary.GEvent _evt ) {
		if( this.IsEvent ) {
			// Runs on every frame the dialog stays open, but only event dialogs call
			// ReverseNowEvent.
			_evt.ReverseNowEvent( 2 );
		}
		return;
	}


	/// <summary> Unity Ads アイテム消費呼び出し用 </summary>
	public void BuyDelAds() {
		// Does nothing when no dialog is open. In normal mode it hides the shop block. In
		// show-only mode it closes the dialog as No (1) on the GEvent singleton and clears the
		// callbacks without running NoAction.
		if( false == this.IsProc ) {
			return;
		}

		// ショップのチャージボタンのオン/オフ
		if ( ! this.IsShowOnly ) {
			this.ShopCtrl.gameObject.SetActive( false );
		} else {
			this.EndProc( SingletonMonoBehaviour<UserLibrary.GEvent>.Instance, 1 );
			this.YesAction		= null;
			this.NoAction		= null;
		}

		return;
	}
	#endregion private
}
