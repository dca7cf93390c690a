/*
 * Holds constants for the event system, declared across several parts of one partial class. They
 * cover the placeholder tokens and text fragments that build the lost-selection window message,
 * the action kind numbers, and the child object paths for the hero point window. They also define
 * the event command codes, grouped into numeric ranges. Each range has a start and an end value,
 * and each end equals the next range's start, so the ranges only meet without overlap if the end
 * is read as exclusive. None of these parts contains logic; the values are only compared against
 * or substituted.
 */
using UnityEngine;

namespace UserLibraryEvent
{
	// ロスト選択ウィンドウに使用する置換文字列
	public partial class GEventHeader
	{
		/// <summary>
		/// This is a count limit, not an event code, so it sits outside the numeric ranges below.
		/// </summary>
		public const int EVENT_EFF_INDEX_MAX_LENGTH = 30;	// イベントエフェクトのインデックス最大数

		/// <summary>
		/// These bracketed tokens are the search keys in LOST_SEL_TEXT. They are swapped for the
		/// type, the cost, the action question and the amount held.
		/// </summary>
		public const string LOST_SEL_TEXT_RE_TYPE	= "【種類】";
		public const string LOST_SEL_TEXT_RE_VALUE	= "【消費】";
		public const string LOST_SEL_TEXT_RE_ACTION = "【実行】";
		public const string LOST_SEL_TEXT_RE_NOW	= "【所持】";
		/// <summary>
		/// The type token appears twice. Replacing "GOLD", 100, 宝箱を開けますか？ and 500 gives "GOLD を 100
		/// 消費して\n宝箱を開けますか？\n所持GOLD：500", so the substitution must cover every occurrence, not just
		/// the first. Because every part is a const string, the whole message is itself a
		/// compile-time constant.
		/// </summary>
		public const string LOST_SEL_TEXT = LOST_SEL_TEXT_RE_TYPE + " を " + LOST_SEL_TEXT_RE_VALUE + " 消費して\n"
										  + LOST_SEL_TEXT_RE_ACTION + "\n" + "所持" + LOST_SEL_TEXT_RE_TYPE + "：" + LOST_SEL_TEXT_RE_NOW;

		/// <summary>
		/// These are the values substituted for LOST_SEL_TEXT_RE_TYPE.
		/// </summary>
		public const string LOST_SEL_TYPE_TEXT_GOLD = "GOLD";
		/// <summary>
		/// This uses a Unity rich-text color tag with a leading space before the star. The target
		/// Text therefore needs rich text enabled, or the tag shows literally.
		/// </summary>
		public const string LOST_SEL_TYPE_TEXT_HERO = "<color=#FFFF00> ★</color>";

		/// <summary>
		/// These are the values substituted for LOST_SEL_TEXT_RE_ACTION, and they match the
		/// LOST_AC_KIND names below.
		/// </summary>
		public const string LOST_SEL_ACTION_TEXT_TREASURE = "宝箱を開けますか？";
		public const string LOST_SEL_ACTION_TEXT_GATE	  = "扉を開けますか？";
		public const string LOST_SEL_ACTION_TEXT_REC	  = "HPを全回復しますか？";
		public const string LOST_SEL_ACTION_TEXT_BT		  = "次の攻撃をクリティカルにしますか？";
		/// <summary>
		/// This one carries its own line break, so the built message gains an extra line compared
		/// with the other actions.
		/// </summary>
		public const string LOST_SEL_ACTION_TEXT_REVIVAL  = "復活しますか？\n使用したアイテムなどは全て引き継がれます";
		public const string LOST_SEL_ACTION_TEXT_EXP	  = "もう１度 EXP と GOLD を入手しますか？";

		/// <summary>
		/// Kinds 0 to 5 pair by name with the six action texts above, and the pairing follows
		/// declaration order.
		/// </summary>
		public const int LOST_AC_KIND_TREASURE = 0;		// 宝箱
		public const int LOST_AC_KIND_GATE     = 1;		// 扉
		public const int LOST_AC_KIND_REC	   = 2;		// 回復
		public const int LOST_AC_KIND_BT	   = 3;		// クリティカル使用
		public const int LOST_AC_KIND_REVIVAL  = 4;		// 復活
		public const int LOST_AC_KIND_EXP 	   = 5;		// EXP再取得
		/// <summary>
		/// No action text pairs with this kind.
		/// </summary>
		public const int LOST_AC_KIND_SHOW_ONLY= 6;		// 表示のみ

		/// <summary>
		/// These slash-separated hierarchy paths are relative to the hero point window's root.
		/// Text, Yes and No sit under Window, and Charge sits under Shop.
		/// </summary>
		public const string HERO_POINT_WINDOW_PATH	   	= "Window";
		public const string HERO_POINT_TEXT_PATH	   	= "Window/Text";
		public const string HERO_POINT_YES_PATH		   	= "Window/Yes";
		public const string HERO_POINT_NO_PATH		   	= "Window/No";
		public const string HERO_POINT_SHOW_ONLY_PATH  	= "ShowOnly";
		public const string HERO_POINT_SHOP_PATH	   	= "Shop";
		public const string HERO_POINT_CHARGE_PATH	   	= "Shop/Charge";
		public const string HERO_POINT_SHOP_DIALOG_PATH	= "ShopDialog";
	}

	public partial class GEventHeader
	{
		//----------------------------------------------------------
		// 範囲：5000〜5999
		// 定義：キャラ操作系
		//----------------------------------------------------------
		public const int EV_CHAR_RANGE_S	=	5000;		// 範囲：開始
		/// <summary>
		/// This end value equals EV_GAME_DATA_RANGE_S. With an exclusive end, 5039 belongs to the
		/// character range and 6000 to the next.
		/// </summary>
		public const int EV_CHAR_RANGE_E	=	6000;		// 範囲：終了

		/// <summary>
		/// The first code in this group reuses the range start value.
		/// </summary>
		public const int EV_C_MOVE			=	5000;		// 定義：キャラ移動
		public const int EV_C_MOVE_HOLD_DIR	=	5001;		// 定義：キャラ移動（現在の視線方向ホールド)
		public const int EV_C_MOVE_POS		=	5002;		// 定義：キャラ座標移動
		public const int EV_C_MOVE_POS_HOLD_DIR =	5003;		// 定義：キャラ座標移動（現在の視線方向ホールド)
		public const int EV_C_POS			=	5004;		// 定義：キャラ座標指定
		public const int EV_C_DIR			=	5005;		// 定義：キャラ方向指定
		public const int EV_C_DIR_MAIN_PLAYER =	5006;		// 定義：キャラ方向指定(パーティーリーダーから見た方向)
		public const int EV_C_ACTIVE		=	5007;		// 定義：アクティブ状態変更
		public const int EV_C_ACTIVE_MULTI	=	5008;		// 定義：アクティブ状態変更(続けて指定のあったキャラ)
		public const int EV_C_ACTIVE_FRAME	=	5009;		// 定義：アクティブ状態変更(指定フレーム後)
		public const int EV_C_ACTIVE_TIME	=	5010;		// 定義：アクティブ状態変更(指定秒数後)
		public const int EV_C_MOVE_SPEED	=	5011;		// 定義：移動速度変更
		public const int EV_C_MOVING_WAIT	=	5012;		// 定義：動作終了待ち
		public const int EV_C_PARTY_CALL	=	5013;		// 定義：パーティーを全員呼ぶ
		public const int EV_C_MOVE_STOP		=	5014;		// 定義：キャラ移動を止める
		/// <summary>
		/// This code has no C_ prefix but still belongs to this range, because the range is decided
		/// by the numeric value, not the name.
		/// </summary>
		public const int EV_ON_ENCOUNT		=	5015;		// 定義：戦闘を開始する
		public const int EV_C_CHANGE_ANIM	=	5016;		// 定義：アニメーションの指定（主にエフェクトで利用する）
		public const int EV_C_CHANGE_ANIM_SET=	5017;		// 定義：アニメーションの指定（自キャラ専用にする処理）
		public const int EV_C_SET_SCALE		=	5018;		// 定義：拡大率設定M
		public const int EV_C_INIT_SCALE	=	5019;		// 定義：拡大率初期化
		public const int EV_C_SET_ROTATE	=	5020;		// 定義：回転率設定
		public const int EV_C_INIT_ROTATE	=	5021;		// 定義：回転率初期化
		public const int EV_C_NPC_ADD_PARTY	=	5022;		// 定義：NPCキャラをパーティーに参加させる
		public const int EV_C_NPC_DEL_PARTY	=	5023;		// 定義：NPCキャラとの参加を辞めさせる
		public const int EV_C_CHANGE_PARTY_NUMBER =	5024;	// 定義：パーティー番号変更
		public const int EV_C_SET_SPRITE_POS=	5025;		// 定義：キャラ座標位置ずらし設定
		public const int EV_C_ADD_SPRITE_POS=	5026;		// 定義：キャラ座標位置ずらし加算
		/// <summary>
		/// The value 5027 is skipped, so the codes in this group are not contiguous. A table
		/// indexed by code minus 5000 would have an empty slot there.
		/// </summary>
		public const int EV_C_NOT_PLAY_ON	=	5028;		// 定義：移動禁止ON
		public const int EV_C_NOT_PLAY_OFF	=	5029;		// 定義：移動禁止OFF
		public const int EV_C_PAD_ZERO_ON	=	5030;		// 定義：パッド０ON
		public const int EV_C_PAD_ZERO_OFF	=	5031;		// 定義：パッド０OFF
		public const int EV_C_ALL_SUB_ON	=	5032;		// 定義：全てのキャラサブフレーム回転処理ON
		public const int EV_C_ALL_SUB_OFF	=	5033;		// 定義：全てのキャラサブフレーム回転処理OFF
		public const int EV_C_COLL_ON		=	5034;		// 定義：コリジョン検知　ON
		public const int EV_C_COLL_OFF		=	5035;		// 定義：コリジョン検知　OFF
		public const int EV_C_POS_TO_CHARA	=	5036;		// 定義：キャラ座標位置を基準キャラと位置見合わせする
		public const int EV_PARTY_DIR_HOLD_ON	=	5037;	// 定義：パーティーの方向記録ON
		public const int EV_PARTY_DIR_HOLD_OFF	=	5038;	// 定義：パーティーの方向記録OFF
		/// <summary>
		/// This is the highest code in the group, which leaves 5040 to 5999 free within the range.
		/// </summary>
		public const int EV_C_PARTY_CALL_NOT_DISABLE = 5039;// 定義：パーティーを全員呼ぶ(その時点での非表示は復帰しない）
	}	

	public partial class GEventHeader
	{
		//----------------------------------------------------------
		// 範囲：6000〜6999
		// 定義：ゲームデータ(USER)キー登録系
		//----------------------------------------------------------
		public const int EV_GAME_DATA_RANGE_S  =  6000;		// 範囲：開始
		/// <summary>
		/// This end value equals EV_DATA_LIST_RANGE_S, so 6999 is the last value inside this range.
		/// </summary>
		public const int EV_GAME_DATA_RANGE_E  =  7000;		// 範囲：終了

		/// <summary>
		/// Codes 6000 to 6006 act on a single user key.
		/// </summary>
		public const int EV_GD_SET			= 	6000;		// 定義：USERキー登録
		public const int EV_GD_CHECK		= 	6001;		// 定義：指定キー条件分岐
		public const int EV_GD_ADD			= 	6002;		// 定義：指定キー数値加算
		public const int EV_GD_SUB			= 	6003;		// 定義：指定キー数値減算
		public const int EV_GD_MUL			= 	6004;		// 定義：指定キー数値乗算
		public const int EV_GD_DIV			= 	6005;		// 定義：指定キー数値除算
		public const int EV_GD_DEL			= 	6006;		// 定義：指定キー数値削除
		/// <summary>
		/// Codes 6007 to 6009 set what runs after a battle ends. They differ in whether a direct
		/// event address, a flag number, or a flag number computed from GameData is given.
		/// </summary>
		public const int EV_SET_BT_EV		= 	6007;		// 定義：戦闘終了時、実行イベントアドレスを設定
		public const int EV_SET_EV_FLG		= 	6008;		// 定義：戦闘終了時、実行イベントフラグ番号を設定する
		public const int EV_SET_EV_GD		= 	6009;		// 定義：戦闘終了時、実行イベントフラグ番号を設定する(GameData参照で演算設定する)
		public const int EV_BT_SK			=	6010;		// 定義：戦闘に反映する（防御習得、リカバリー設定など）
		public const int EV_SET_BT_TALK_PLAYER=	6011;		// 定義：戦闘発言設定（プレイヤー)
		public const int EV_SET_BT_TALK_ENEMY =	6012;		// 定義：戦闘発言設定（敵）
		public const int EV_CHANGE_MAP		=	6013;		// 定義：マップの変更
		public const int EV_SET_EFFECT		=	6014;		// 定義：エフェクトの表示/非表示
		public const int EV_ADD_PARTY		=	6015;		// 定義：パーティーの参加
		public const int EV_DEL_PARTY		=	6016;		// 定義：パーティーの脱退
		public const int EV_SET_WEATHER		=	6017;		// 定義：天候設定
		public const int EV_CHANGE_WEATHER	=	6018;		// 定義：天候切り替え
		public const int EV_CHECK_WEATHER	=	6019;		// 定義：天候切り替え終了待ち
		public const int EV_SET_SHOP		=	6020;		// 定義：ショップ 設定
		public const int EV_ON_SHOP_BUY		=	6021;		// 定義：ショップ 購入
		public const int EV_ON_SHOP_SELL	=	6022;		// 定義：ショップ 売却
		public const int EV_BT_OF_TALK		=	6023;		// 定義：戦闘発言
		public const int EV_BT_DF_TALK		=	6024;		// 定義：防御発言
		public const int EV_CHAPTER_UPDATE	=	6025;		// 定義：チャプターを更新する
		public const int EV_HERO_SET		=	6026;		// 定義：ヒーローポイントを加算する(加減算イベントヘッダー以下の処理と異なり、大決闘前削除処理を行う）
		public const int EV_HERO_WAIT		=	6027;		// 定義：ヒーローポイント加減算終了待ち
		public const int EV_SET_EFF_USE_ID	=	6028;		// 定義：使用ID情報のエフェクトを登録する
		public const int EV_DEL_EFF_USE_ID	=	6029;		// 定義：使用ID情報のエフェクトを削除する
		public const int EV_WAIT_EFF_USE_ID	=	6030;		// 定義：使用ID情報のエフェクトの終了を待つ
		public const int EV_ON_RESULT_WINDOW=	6031;		// 定義：リザルトウィンドウを表示する
		public const int EV_RESULT_WAIT		=	6032;		// 定義：リザルトウィンドウ表示終了待ち
		public const int EV_GO_TO_TITLE		=	6033;		// 定義：ゲームオーバー画面を表示する
		public const int EV_PLAY_EFF_USE_ID	=	6034;		// 定義：エフェクトを再生する
		public const int EV_SET_EFF_USE_ID_C=	6035;		// 定義：マップのキャラから見たエフェクト位置
		public const int EV_ITEM_REPLACE	=	6036;		// 定義：マップのアイテムの置き換え
		public const int EV_AUTO_SAVE_DISABLE=	6037;		//	オートセーブモードを禁止にする
		public const int EV_AUTO_SAVE_ENABLE =	6038;		//	オートセーブモードを許可する
		public const int EV_RUN_AUTO_SAVE	=	6039;		//	オートセーブを実行する（オートセーブがOFFのときは何もしない
		public const int EV_CLEAR_ANALYTICS	=	6040;		//	次の戦闘でのコストと自動経過時間のリセット
		public const int EV_MINIMAP_INIT	=	6041;		//	ミニマップマル追跡初期化
		public const int EV_EFF_SET_TRAKING	=	6042;		//	エフェクトセット位置追跡在
		public const int EV_EFF_DEL_TRAKING	=	6043;		//	エフェクトセット位置追跡無
		/// <summary>
		/// The only difference from EV_CHAPTER_UPDATE (6025) is that the save step is left out.
		/// </summary>
		public const int EV_CHAPTER_UPDATE_NO_SAVE = 6044;	//	チャプターを更新する(セーブしない）
		public const int EV_SET_TILE_SET	=	6045;		//	配置タイル設定
		public const int EV_CHANGE_TILE_SET	=	6046;		//	配置タイル変更
		public const int EV_FADE_TOUCH_ENABLE =	6047;		//	画面をタッチ可能にする
		public const int EV_SHOW_INTERSTITIAL = 6048;		//	SHOW インタースティシャル広告
		public const int EV_WAIT_INTERSTITIAL =	6049;		//	WAIT インタースティシャル広告
		public const int EV_MAP_MAIN_EVENT_END =	6050;	//	マップメインイベント終了検知
		/// <summary>
		/// This is the highest code in the group, which leaves 6052 to 6999 free.
		/// </summary>
		public const int EV_EFF_SET_CAMERA_USE_ID =	6051;	//	エフェクトセット ＋ カメラワーク設定
	}

	public partial class GEventHeader
	{
		//----------------------------------------------------------
		// 範囲：7000〜8000
		// 定義：データリスト登録系
		//----------------------------------------------------------
		public const int EV_DATA_LIST_RANGE_S  =  7000;		// 範囲：開始
		/// <summary>
		/// Unlike the earlier ranges, this header comment gives 8000 as the upper bound, but the
		/// end value is still 8000. With an exclusive end, 8000 falls outside the range.
		/// </summary>
		public const int EV_DATA_LIST_RANGE_E  =  8000;		// 範囲：終了

		/// <summary>
		/// Codes 7000 to 7012 and 7015 to 7017 each name a data table. The others in this range set
		/// map, treasure, item or gate data, or update talk images and help text.
		/// </summary>
		public const int EV_DATA_LIST_SKILL_DATA			=	7000;	// SkillData.csv
		public const int EV_DATA_LIST_SKILL_EF_DATA			=	7001;	// SkillEfData.csv
		public const int EV_DATA_LIST_ITEM_DATA				=	7002;	// ItemData.csv
		public const int EV_DATA_LIST_SKILL_FLG_DATA		=	7003;	// SkillFlgData.csv
		public const int EV_DATA_LIST_WEAPON_DATA			=	7004;	// WeaponData.csv
		public const int EV_DATA_LIST_CHARA_DATA			=	7005;	// CharaData.csv
		public const int EV_DATA_LIST_EFFECT_DATA			=	7006;	// EffectData.csv
		public const int EV_DATA_LIST_ENEMY_DATA			=	7007;	// EnemyData.csv
		public const int EV_DATA_LIST_ENC_DATA				=	7008;	// EncDataData.csv
		public const int EV_DATA_LIST_ENC_TABLE_DATA		=	7009;	// EncTableData.csv
		public const int EV_DATA_LIST_EXP_DATA				=	7010;	// ExpData.csv
		public const int EV_DATA_LIST_SKILL_EX_TALK_DATA	=	7011;	// SkillExTalkData.csv
		public const int EV_DATA_LIST_MAP_DATA				=	7012;	// MapData.csv
		public const int EV_SET_MAP_CHAR					=	7013;	// マップキャラデータ設定
		public const int EV_SET_MAP_EVENT					=	7014;	// マップイベントデータ設定
		public const int EV_DATA_LIST_CHAPTER_BIG_DATA		=	7015;	// チャプター大
		public const int EV_DATA_LIST_CHAPTER_SMALL_DATA	=	7016;	// チャプター小
		public const int EV_DATA_LIST_GROW_DATA				=	7017;	// グロウトレーニング定義データ
		public const int EV_SET_TREASURE	=	7018;		// 宝箱データ設定
		public const int EV_SET_FIELD_ITEM	=	7019;		// フィールドアイテムデータ設定
		public const int EV_SET_GATE		=	7020;		// 扉データ設定
		public const int EV_TALK_CHARA_IMAGE	=	7021;	// 発言にキャラ画像を割り当てる
		public const int EV_HELP_SELECT		=	7022;	// 汎用ヘルプの選択状況を更新する
		public const int EV_HELP_TITLE		=	7023;	// 汎用ヘルプのタイトルを更新する
		/// <summary>
		/// Values run without a gap from 7000 to this one, so the next free code is 7025.
		/// </summary>
		public const int EV_HELP_BODY		=	7024;	// 汎用ヘルプの解説本文を更新する
	}
}
