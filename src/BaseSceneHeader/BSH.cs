/*
 * Holds the fixed values for the base scene: scene-change codes, slash-separated child paths for
 * the skill and item list screens, paired Japanese and English display strings, and one menu X
 * coordinate. Every member is a public const, so callers read the values directly and no instance,
 * shared state or call order is involved.
 */
using System.Collections.Generic;

/// <summary>
/// ベースシーンで使用する定数
/// </summary>
namespace BaseSceneHeader
{
    public class BSH
    {
        /// <summary>
        /// The four scene-change codes are distinct, 0 to 3, so a new destination needs an unused
        /// value to keep any check on the code unambiguous.
        /// </summary>
        public const int CHANGE_SCENE_BATTLE = 0;
        public const int CHANGE_SCENE_MENU = 1;
        public const int CHANGE_SCENE_FIELD = 2;
        public const int CHANGE_SCENE_TITLE = 3;

        /// <summary>
        /// スキル一覧のパス一覧
        /// </summary>

        //各一覧のベースパス
        public const string SKILL_LIST_BASE_PATH = "Base/Image";
        /// <summary>
        /// The player and title paths extend SKILL_LIST_BASE_PATH by one segment, so renaming the
        /// base object means editing all three strings together.
        /// </summary>
        public const string SKILL_LIST_PLAYER_PATH = "Base/Image/Player";
        public const string SKILL_LIST_TITLE_PATH = "Base/Image/Title";
        public const string SKILL_LIST_CONTENT_PATH = "Base/Image/List/ScrollView/Content";

        //準備ボタンまでのパス
        public const string SKILL_LIST_READY_PATH = "Ready";

        //メニューのパス
        public const string SKILL_LIST_MENU_PATH = "Menu";
        /// <summary>
        /// Each of these is SKILL_LIST_MENU_PATH plus one child name, so they resolve only while
        /// the menu object keeps the name used in that prefix.
        /// </summary>
        public const string SKILL_LIST_MENU_NAME_PATH = "Menu/Name";
        public const string SKILL_LIST_MENU_EFF_PATH = "Menu/Effect";
        public const string SKILL_LIST_MENU_FLAG_PATH = "Menu/Flag";
        public const string SKILL_LIST_MENU_LIMIT_PATH = "Menu/Limit";
        public const string SKILL_LIST_USE_BUTTON_PATH = "Menu/UseButton";

        /// <summary>
        /// アイテム一覧のパス一覧
        /// </summary>

        //背景押下で閉じるウィンドウのパス
        public const string ITEM_LIST_BACK_PATH = "BackWindow";

        //ウィンドウのパス
        public const string ITEM_LIST_WINDOW_PATH = "Window";
        /// <summary>
        /// These four start with the same Window segment as ITEM_LIST_WINDOW_PATH, so renaming the
        /// window object means editing all of them.
        /// </summary>
        public const string ITEM_LIST_NAME_PATH = "Window/Name";
        public const string ITEM_LIST_TEXT_PATH = "Window/Text";
        public const string ITEM_LIST_COUNT_PATH = "Window/Count";
        public const string ITEM_LIST_HAVE_PATH = "Window/Have";

        //コンテンツのパス
        public const string ITEM_LIST_CONTENT_PATH = "ScrollView/Content";

        //ボタンのパス
        public const string ITEM_LIST_BUTTON_PATH = "Button";

        /// <summary>
        /// その他の定数
        /// </summary>

        //スキル項目がない場合の文字列
        public const string SKILL_LIST_NOT_USE = "スキルを習得していません";
        /// <summary>
        /// Each string ending in _EN is the English partner of the unsuffixed Japanese string just
        /// above it.
        /// </summary>
        public const string SKILL_LIST_NOT_USE_EN = "No skills learned";

        //スキル一覧のタイトルにつける文字列
        public const string SKILL_LIST_TITLE_TEXT = "のスキル";
        /// <summary>
        /// Both title texts are suffixes placed after a name, so "Hero" becomes "Heroのスキル" or
        /// "Hero's Skills".
        /// </summary>
        public const string SKILL_LIST_TITLE_TEXT_EN = "'s Skills";

        //スキルの制限の文字列
        public const string SKILL_LIST_LIMIT_NONE_TEXT = "なし";
        /// <summary>
        /// The token in the limit templates below, in Japanese and English alike: a count of 3
        /// turns "使用回数：[値]回" into "使用回数：3回" and "Used: [値] times" into "Used: 3 times"; the
        /// templates must keep this exact token.
        /// </summary>
        public const string SKILL_LIST_LIMIT_NUM_REPLACE = "[値]";
        public const string SKILL_LIST_LIMIT_COUNT_TEXT = "使用回数：[値]回";
        public const string SKILL_LIST_LIMIT_CT_TEXT = "クールタイム：[値]ターン";
        public const string SKILL_LIST_LIMIT_TURN_TEXT = "有効ターン：[値]ターン";

        public const string SKILL_LIST_LIMIT_NONE_TEXT_EN = "None";
        public const string SKILL_LIST_LIMIT_COUNT_TEXT_EN = "Used: [値] times";
        public const string SKILL_LIST_LIMIT_CT_TEXT_EN = "Cool Time: [値] turns";
        public const string SKILL_LIST_LIMIT_TURN_TEXT_EN = "Effective: [値] turns";

        //アイテム項目がない場合の文字列
        public const string ITEM_LIST_NOT_USE = "アイテムを所持していません";
        /// <summary>
        /// The Japanese question follows the item name while ITEM_LIST_USE_TECT_EN comes before it,
        /// so the two cannot sit at the same spot around the name.
        /// </summary>
        public const string ITEM_LIST_USE_TECT = " を使用しますか？";
        public const string ITEM_LIST_INIT_TEXT = "どうぐを選択してください";
        public const string ITME_LIST_HAVE_TEXT = "所持数";
        public const string ITME_LIST_COUNT_INF_TEXT = "こわれない";

        public const string ITEM_LIST_NOT_USE_EN = "You don't have any items.";
        public const string ITEM_LIST_USE_TECT_EN = "Use ";
        public const string ITEM_LIST_INIT_TEXT_EN = "Please choose an item.";
        public const string ITME_LIST_HAVE_TEXT_EN = "Owned:";
        public const string ITME_LIST_COUNT_INF_TEXT_EN = "Permanent";

        //スキルメニューのリストのX座標
        public const float SKILL_LIST_MENU_POS_X = -66.2f;
    }
}
