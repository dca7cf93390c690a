/*
 * Shared constants for the field scene: integer turn and counter codes, slash-separated child
 * object paths, and Japanese and English UI strings, several of which carry placeholders that are
 * replaced with numbers at run time. All members are compile-time constants, so the values are
 * fixed at build time and nothing here holds state or needs any call order.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フィールドシーンで表示するスクリプトのヘッダー
/// </summary>
namespace FieldSceneHeader
{
	/// <summary>
	/// Only const members are declared, so values are read through the type name and the class
	/// holds no instance data.
	/// </summary>
	public class FSH
	{
		public const int MAP_ID_INIT = 1;//マップのIDの初期値

		//FieldTurnManageで使用する
		public const int TURN_FIELD = 0;//フィールドのターン
		/// <summary>
		/// The turn codes 0 to 4 are distinct, so a new turn needs a value not already taken here.
		/// </summary>
		public const int TURN_ITEM = 1;//メニューのターン
		public const int TURN_SHOP = 2;//ショップのターン
		public const int TURN_BIG_MAP = 3;//大きいマップのターン
		public const int TURN_REVIEW = 4;//レビューダイアログのターン

		//FieldShopManageで使用する
		public const int HK_SHOP_COUNT = 0;//ショップの出現回数の番号
		/// <summary>
		/// These two indices, 0 and 1, must stay distinct for their entries to stay separate.
		/// </summary>
		public const int HK_SHOP_CONFIRM = 1;//一時的にオープンするためのボタン

		//FieldItemManageで使用する
		public const int SHOP_INIT_COUNT = 1;//現在のアイテム出現回数の初期値
		/// <summary>
		/// Both the initial count and the minimum are 1, so a count that starts at its initial
		/// value already sits at the minimum.
		/// </summary>
		public const int SHOP_MIN_COUNT = 1;//出現する最低値

		//SceneMainManageで使用する
		public const string FIELD_CHAPTER_PATH = "Chapter";//チャプターオブジェクトのパス
		/// <summary>
		/// Path strings must match GameObject names exactly, so renaming an object in the scene
		/// means changing the matching string here.
		/// </summary>
		public const string FIELD_MINIMAP_PATH = "MiniMap";//ミニマップオブジェクトのパス

		//FieldShopManageで使用する
		public const string SHOP_CHECK_PATH = "Check";//決定ボタンを押した時に表示するオブジェクト
		/// <summary>
		/// Deeper paths repeat their parent's prefix, e.g. "Check/Item/Name" starts with "Check",
		/// so renaming a parent object means changing every string that begins with it.
		/// </summary>
		public const string SHOP_CHECK_ITEM_NAME_PATH = "Check/Item/Name";//アイテムの名前
		public const string SHOP_CHECK_ITEM_IMAGE_PATH = "Check/Item/Image";//アイテムの画像
		public const string SHOP_CHECK_COUNT_PATH = "Check/Count/Number";//選んだ個数
		public const string SHOP_BUTTON_PATH = "Button";//ボタンの親
		public const string SHOP_SCROLL_PATH = "ScrollView";//スクロールバー
		public const string SHOP_SCROLL_CONTENT_PATH = "ScrollView/Content";//スクロールバー
		public const string SHOP_SCROLL_BAR_PATH = "ScrollView/Scrollbar";//スクロールバー
		public const string SHOP_SCROLL_HANDLE_PATH = "ScrollView/Scrollbar/Sliding Area/Handle";//スクロールバー
		public const string SHOP_HAVE_GOLD_PATH = "Frame/Gold";//所持金
		public const string SHOP_WINDOW_PATH = "Window";//ウィンドウ
		public const string SHOP_WINDOW_NAME_PATH = "Window/Name";//アイテム名
		public const string SHOP_WINDOW_TEXT_PATH = "Window/Text";//説明文
		public const string SHOP_WINDOW_HAVE_PATH = "Window/Have";//所持数
		public const string SHOP_WINDOW_COUNT_PATH = "Window/Count";//選んだ個数

		//FieldPlayerManageで使用する
		public const string FRONT_CHECK_BUTTON_PATH = "FrontCheckButton";//前方看破ボタンのパス
		public const string PAD_CHANGE_BUTTON_PATH = "PadChangeButton";//パッドを切り替えるボタンのパス
		public const string GUIDE_BUTTON_PATH = "GuideButton";//ガイドを生成するボタンなどのパス
		/// <summary>
		/// The name is used as it stands, and its value is a two-level path.
		/// </summary>
		public const string ITEM_BUTOTN_PATH = "ItemButton/Item";//アイテムのパス

		//FieldMenuManageで使用する
		public const string MENU_BUTTON_PATH = "ItemMenu";//メニューボタンのパス

		//FieldChapterManageで使用する
		public const string CHAPTER_SCROLL_TEXT_PATH = "Window/Down/ScrollText";//チャプター中に表示する新しいレシピのテキスト
		public const string CHAPTER_TEXT_PATH = "Window/Up/Chapter";//チャプターテキストのパス
		public const string CHAPTER_GAUGE_PATH = "Window/Up/GaugeBack/GaugeFront";//チャプターゲージのパス

		//FieldMiniMapManageで使用する
		public const string MINIMAP_SPRITE_PATH = "Minimap";//ミニマップ画像
		public const string MINIMAP_PATH = "Frame/Mask/MiniMap";//ミニマップのパス
		public const string MINIMAP_PLAYER_PATH = "Frame/Mask/MiniMap/Player";//ミニマッププレイヤーのパス
		public const string MINIMAP_TOP_FRAME_PATH = "TopFrame";//最前面のフレームのパス

		//FieldWorldMapManageで使用する
		public const string WORLD_GET_ITEM_PATH = "GetItem";//キャンバス上のアイテムのパス

		//FieldStarTimerManageで使用する
		public const string STAR_TIMER_PATH = "TimerIcon";//タイマーアイコンのパス
		public const string STAR_SECOND_PATH = "TimerIcon/SecondIcon";//秒数を表すアイコンのパス
		public const string STAR_COUNT_PATH = "StarCount/Text";//☆増加のテキストのパス

		//FieldRewardAdsManageで使用する
		public const string ADS_BUTTON_PATH = "AdsButton";//動画広告ボタンのパス

		//INEInterfaceで使用する
		public const string MAP_DATA_PATH = "MapData/";//解放ボタンの探索に使用するパス

		//FieldTurnManageで使用する
		public const string SHADOW_PATH = "Sprite/Shadow";//影のパス

		//FieldReviewManageで使用する
		public const string REVIEW_WINDOW_PATH = "Window";//通常のレビューウィンドウのパス
		public const string REVIEW_WINDOW_IOS_PATH = "WindowiOS";//iOSのレビューウィンドウのパス
		/// <summary>
		/// The iOS button path is nested under the iOS window path, so the two strings change
		/// together.
		/// </summary>
		public const string REVIEW_WINDOW_IOS_BUTTON_PATH = "WindowiOS/ButtonSpace";//iOSのレビューボタンのパス
		public const string REVIEW_TITLE_PATH = "CheckWindow";//チェックウィンドウへのパス

		//FieldShopManageで使用する
		public const string SHOP_BUY_INIT_TEXT = "購入したいアイテムを選んでください";
		public const string SHOP_SELL_INIT_TEXT = "売却したいアイテムを選んでください";
		public const string SHOP_HAVE_TEXT = "もっているかず";
		/// <summary>
		/// These two markers are the placeholders inside the confirmation texts below, e.g. 3 and
		/// 150 turn the buy text into "3 コ を 150 G で購入しますか？".
		/// </summary>
		public const string SHOP_CHECK_COUNT_RE_TEXT = "【数】";
		public const string SHOP_CHECK_GOLD_RE_TEXT = "【金額】";
		public const string SHOP_BUY_CHECK_TEXT = "【数】 コ を 【金額】 G で購入しますか？";
		public const string SHOP_SELL_CHECK_TEXT = "【数】 コ を 【金額】 G で売却しますか？";
		public const string SHOP_BUY_LIMIT_HAVE_TEXT = "これ以上は持てません";
		public const string SHOP_BUY_NOT_GOLD_TEXT = "所持金が足りません";
		public const string SHOP_SELL_NOT_TEXT = "これ以上は売れません";

		/// <summary>
		/// Each _EN constant pairs with the Japanese constant of the same name without the suffix.
		/// </summary>
		public const string SHOP_BUY_INIT_TEXT_EN = "Please select the item you want to purchase.";
		public const string SHOP_SELL_INIT_TEXT_EN = "Please select the item you want to sell.";
		public const string SHOP_HAVE_TEXT_EN = "Owned:";
		/// <summary>
		/// The English texts keep the Japanese markers 【数】 and 【金額】, so the same replacement fills
		/// both languages, e.g. "Buy 3 for 150 G?"; this is why the markers have no _EN pair.
		/// </summary>
		public const string SHOP_BUY_CHECK_TEXT_EN = "Buy 【数】 for 【金額】 G?";
		public const string SHOP_SELL_CHECK_TEXT_EN = "Sell 【数】 for 【金額】 G?";
		public const string SHOP_BUY_LIMIT_HAVE_TEXT_EN = "You can't carry any more.";
		public const string SHOP_BUY_NOT_GOLD_TEXT_EN = "You don't have enough Gold.";
		public const string SHOP_SELL_NOT_TEXT_EN = "You can't sell any more.";

		//FieldChapterManageで使用する
		public const string CHAPTER_TEXT = "CHAPTER ";
		/// <summary>
		/// Both chapter prefixes end in a space, so appending a number directly gives "CHAPTER 3"
		/// or "Chapter 3".
		/// </summary>
		public const string CHAPTER_TEXT_EN = "Chapter ";

		//FieldGuideManageで使用する
		public const int GUIDE_MES_FONT_SIZE = 36;//ガイドメッセージのフォントサイズ
		/// <summary>
		/// The \n escapes break the message across lines, giving three lines in Japanese and two in
		/// English.
		/// </summary>
		public const string NON_USE_GUIDE_TARGET_TEXT = "目的地がここから見えない\n画面左上のヒントを参考に\n少し進んだ後また試そう";
		public const string NON_USE_GUIDE_TARGET_TEXT_EN = "Check the hints at the top-left of the screen,\nand try again when you've progressed a bit further.";
		public const string NON_CREATE_GUIDE_TARGET_TEXT = "現在の目的地はGuideを生成できない場所にあります";
		public const string NON_CREATE_GUIDE_TARGET_TEXT_EN = "No guide can be created for the current destination.";

		//FieldStarTimerManageで使用する
		public const string STAR_TIMER_GET_TEXT = "★ + ";
	}
}
