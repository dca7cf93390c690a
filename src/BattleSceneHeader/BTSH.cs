/**
 * 戦闘シーンで使用する定数
 */

namespace BattleSceneHeader
{
    /// <summary>
    /// Holds only public const members, whose values are copied into the code that uses them at
    /// build time, so changing one means rebuilding whatever refers to it.
    /// </summary>
    public class BTSH
    {
        //デバック用
        public const bool D_TALK_SKIP = true;             //フラグ会話無視`
        /// <summary>
        /// Like D_TALK_SKIP, these debug switches are const and all true, so a branch on them is
        /// fixed at build time rather than toggled while running.
        /// </summary>
        public const bool D_COMMAND_CHECK_SKIP = true;    //戦闘中断チェック無視
        public const bool D_COMMENT_SKIP = true;          //コメント表示無視

        //タイミング一致のエフェクト
        public const int ATTACK_TAP_WAIT_ID = 9;    //待機
        public const int ATTACK_TAP_END_ID = 10;    //成功

        /// <summary>
        /// The guard pair reuses the attack pair's values 9 and 10, so one of these numbers alone
        /// cannot tell an attack tap from a guard tap.
        /// </summary>
        public const int GUARD_TAP_WAIT_ID = 9;     //待機
        public const int GUARD_TAP_END_ID = 10;     //成功

        //番号、状態異常
        public const int EFF_BA_PO = 86;
        /// <summary>
        /// These status IDs are not contiguous: 86 to 88, then 93, with the no-action IDs 89 to 92
        /// between them and EFF_REGEN at 94.
        /// </summary>
        public const int EFF_BA_BU = 87;
        public const int EFF_BA_VE = 88;
        public const int EFF_BA_CU = 93;

        //混乱ターン時のターン変数のID
        public const int EFF_BA_ST_TA = 5;

        //番号、行動不可
        public const int EFF_NOT_AC_SLI = 89;
        /// <summary>
        /// EFF_BA_ST_TA above and EFF_REGEN_TA and EFF_NOT_AC_TA below all hold 5, so the three
        /// name the same turn-variable ID.
        /// </summary>
        public const int EFF_NOT_AC_PA = 90;
        public const int EFF_NOT_AC_SLE = 91;
        public const int EFF_NOT_AC_FR = 92;

        //番号、再生
        public const int EFF_REGEN = 94;

        //再生回数のターン変数のID
        public const int EFF_REGEN_TA = 5;

        //行動不可回数のターン変数のID
        public const int EFF_NOT_AC_TA = 5;

        //番号、スキル使用可能
        public const int EFF_SK_READY = 8;

        //スキル発射バシバシ
        public const int EFF_SK_READY_NOW = 130;

        //敗北時画面震え、切り替え
        public const int EFF_LOSE_0 = 79;
        public const int EFF_LOSE_1 = 80;

        /// <summary>
        /// ターンフェイズのID
        /// </summary>

        public const int TURN_ENEMY_APPEAR = 0;         //敵出現
        /// <summary>
        /// Every phase ID is distinct; the numbering skips 12 to 15, 26 and 30, so a new phase must
        /// take an unused number, not simply the one after its neighbour.
        /// </summary>
        public const int TURN_ENEMY_APPEAR_COMMENT = 1; //敵出現コメント
        public const int TURN_PLAY_EVENT = 2;           //フラグイベントチェック
        public const int TURN_CALC_NOT_ACTION = 3;      //行動不可判定
        public const int TURN_CALC_REGEN = 4;           //再生対象チェック
        public const int TURN_INPUT_COMMAND = 5;        //コマンド処理
        public const int TURN_EFFECT = 6;               //エフェクト再生
        public const int TURN_DAMAGE = 7;               //ダメージ処理
        public const int TURN_CALC_BAD_STATE = 8;       //状態異常終了判定
        public const int TURN_EN_START = 9;             //ターン終了処理　開始
        public const int TURN_EN_ACTION = 10;           //ターン終了処理　終了
        public const int TURN_START = 11;               //ターン開始処理

        /// <summary>
        /// Victory, defeat and escape take their own small runs of IDs, starting after the gap at
        /// 12 to 15.
        /// </summary>
        public const int TURN_WIN_ENEMY_HIED = 16;      //勝利処理　消滅
        public const int TURN_WIN_RESULT_UI_SHOW = 17;  //勝利処理　リザルト表示

        public const int TURN_LOSE_UI_SHOW = 18;        //敗北処理　UI表示
        public const int TURN_LOSE_INPUT = 19;          //敗北処理　入力待ち

        public const int TURN_CHECK_ESCAPE = 20;        //戦闘離脱チェック
        public const int TURN_ESCAPE_SUCCESS = 21;      //戦闘離脱処理　成功
        public const int TURN_ESCAPE_FAILURE = 22;      //戦闘離脱処理　失敗

        /// <summary>
        /// Item phases are 23 to 25 and skill phases 27 to 29; the unused 26 and 30 sit after each
        /// run.
        /// </summary>
        public const int TURN_ITEM_SET = 23;            //アイテム使用処理　アイテムリスト生成
        public const int TURN_ITEM_SELECT = 24;         //アイテム使用処理　選択
        public const int TURN_CALC_ITEM = 25;           //アイテム使用処理　効果判定

        public const int TURN_SKILL_SET = 27;           //スキル使用処理　スキルリスト生成
        public const int TURN_SKILL_SELECT = 28;        //スキル使用処理　選択
        public const int TURN_CALC_SKILL = 29;          //スキル効果判定

        public const int TURN_PREV_EVENT = 31;          //ターン再開処理
        public const int TURN_UI_IN = 32;               //UI表示、ターン開始待ち

        public const int TURN_CMD_TAP_WAIT = 33;        //タップ演出処理
        public const int TURN_CMD_TAP_WAIT_END = 34;

        public const int TURN_TALK_OF = 35;             //オープニングイベント
        public const int TURN_ON_EFFECT = 36;           //状態異常エフェクト
        public const int TURN_TALK_DF = 37;             //撃破イベント

        public const int TURN_EN_AT_COMMENT = 38;       //敵の攻撃スキルコメント

        /// <summary>
        /// 39 is the highest phase ID in this class.
        /// </summary>
        public const int TURN_NOT_SKILL = 39;           //スキルシラン

        /// <summary>
        /// ボタン用パス
        /// </summary>

        public const string BUTTON_ATTACK_PATH = "Group1/AttackButton";      //攻撃ボタン
        /// <summary>
        /// Each button path starts with the group object holding the button, from Group1 to Group4.
        /// </summary>
        public const string BUTTON_GUARD_PATH = "Group1/GuardButton";        //防御ボタン
        public const string BUTTON_CANSEL_PATH = "Group3/CanselButton";      //キャンセルボタン
        public const string BUTTON_AUTO_PATH = "Group2/AutoButton";          //オート戦闘
        /// <summary>
        /// BUTTON_AUTO_TEXT_PATH lacks the Group2/ prefix of BUTTON_AUTO_PATH, so it resolves only
        /// from an object that directly contains AutoButton.
        /// </summary>
        public const string BUTTON_AUTO_TEXT_PATH = "AutoButton/Text";       //オート表記
        public const string BUTTON_ITEM_PATH = "Group2/ItemButton";          //アイテムボタン
        public const string BUTTON_ESCAPE_PATH = "Group2/EscapeButton";      //逃げるボタン
        public const string BUTTON_HERO_PATH = "Group4/Hero";                //スキルボタン
        public const string BUTTON_SKILL_PATH = "Group1/Player";             //スキルボタン
        /// <summary>
        /// BUTTON_SKILL_FRONT_PATH is the last segment of BUTTON_SKILL_PATH: the same Player name
        /// without the Group1 parent.
        /// </summary>
        public const string BUTTON_SKILL_FRONT_PATH = "Player";              //スキルボタン

        /// <summary>
        /// コメントウィンドウパス
        /// </summary>
        public const string COMMENT_WINDOW_PATH = "Window";
        /// <summary>
        /// COMMENT_WINDOW_PATH, TALK_WINDOW_BASE_PATH and BSH.ITEM_LIST_WINDOW_PATH are all the
        /// string Window, so each resolves against whatever object it is looked up from.
        /// </summary>
        public const string COMMENT_MESSAGE_PATH = "Window/Message";

        /// <summary>
        /// 会話イベントのウィンドウ
        /// </summary>

        public const string TALK_WINDOW_BASE_PATH = "Window";               //ベースパス
        /// <summary>
        /// The four talk parts all sit under TALK_WINDOW_BASE_PATH, so renaming that object means
        /// editing every child path.
        /// </summary>
        public const string TALK_WINDOW_PATH = "Window/WindowMain";         //メインウィンドウ
        public const string TALK_NAME_PATH = "Window/Name";                 //名前
        public const string TALK_ICON_PATH = "Window/Icon";                 //アイコン
        public const string TALK_TEXT_PATH = "Window/Text";                 //テキスト

        /// <summary>
        /// HPバーのパス
        /// </summary>

        public const string HP_IMAGE_BACK_PATH = "Group1/BarBack";      //バーの背景
        /// <summary>
        /// STATE_AREA_PATH is nested inside the bar background named by HP_IMAGE_BACK_PATH.
        /// </summary>
        public const string STATE_AREA_PATH = "Group1/BarBack/StateArea";

        public const string HP_NUM_MAX_PATH = "Group1/HitPointNumberMax";      //最大値テキスト
        public const string HP_NUM_NOW_PATH = "Group1/HitPointNumber";      //残HP

        public const string BT_CRATOR_VIEW_PATH = "View";   //バーの下地とかを入れておくオブジェクト
        
        //背景画像
        public const string BT_BG_PATH = "BackImage";

        //戦闘確認ウィンドウ
        public const string LOSE_CHECK_PATH = "Check";
        /// <summary>
        /// The message and button text paths extend LOSE_CHECK_PATH through Check/Window, and the
        /// Yes and No objects each hold a Text child.
        /// </summary>
        public const string LOSE_MESSAGE_PATH = "Check/Window/Message";
        public const string LOSE_YES_TEXT_PATH = "Check/Window/Yes/Text";
        public const string LOSE_NO_TEXT_PATH = "Check/Window/No/Text";

        //敵キャラ画像
        public const string ENEMY_IMAGE_PATH = "EnemyImage";

        //敵キャラの影
        public const string ENEMY_SHADOW_PATH = "EnemyShadow";

        //コメント
        public const string LOSE_REVIVL_TEXT = "★ を消費して復活しますか？\n使用したアイテムなどは全て引き継がれます";
        /// <summary>
        /// The revive and retry questions contain \n, so each shows on two lines: the question,
        /// then what happens to used items.
        /// </summary>
        public const string LOSE_REVIVL_YES_TEXT = "復活する";
        public const string LOSE_REVIVL_NO_TEXT = "キャンセル";

        public const string LOSE_REVIVL_TEXT_EN = "Use ★ to recover?\nItems used, etc., will be carried over.";
        public const string LOSE_REVIVL_YES_TEXT_EN = "Recover";
        public const string LOSE_REVIVL_NO_TEXT_EN = "Cancel";

        /// <summary>
        /// Revive, retry and title each have a question, a yes label and a no label in both
        /// languages, and every no label reads キャンセル or Cancel.
        /// </summary>
        public const string LOSE_RETRY_TEXT = "戦闘をやり直しますか？\n使用したアイテムなどもリセットされます";
        public const string LOSE_RETRY_YES_TEXT = "やり直す";
        public const string LOSE_RETRY_NO_TEXT = "キャンセル";

        public const string LOSE_RETRY_TEXT_EN = "Restart this battle?\nItems used, etc., will be reset.";
        public const string LOSE_RETRY_YES_TEXT_EN = "Restart";
        public const string LOSE_RETRY_NO_TEXT_EN = "Cancel";

        public const string LOSE_TITLE_TEXT = "タイトルに戻りますか？";
        public const string LOSE_TITLE_YES_TEXT = "タイトルに戻る";
        public const string LOSE_TITLE_NO_TEXT = "キャンセル";

        public const string LOSE_TITLE_TEXT_EN = "Return to the Title?";
        public const string LOSE_TITLE_YES_TEXT_EN = "Title";
        public const string LOSE_TITLE_NO_TEXT_EN = "Cancel";

        //ボス戦など逃げれない場合のメッセージ
        public const string ESCAPE_BOSS_TEXT = "この戦闘からは逃げられない！";
        public const string ESCAPE_BOSS_TEXT_EN = "You can't escape from this battle!";

        //沈黙状態でスキルが使用不能
        public const string SKILL_SILENCE_TEXT = "沈黙状態でスキルが使用できない！";
        public const string SKILL_SILENCE_TEXT_EN = "In a Silence state: can't use skills!";

        //オートボタンの上部メッセージ
        public const string AUTO_OFF_TEXT = "オート";
        /// <summary>
        /// Each auto label pairs a Japanese text with an _EN partner; the ON pair reads as a cancel
        /// label.
        /// </summary>
        public const string AUTO_OFF_TEXT_EN = "Auto";
        public const string AUTO_ON_TEXT = "解除";
        public const string AUTO_ON_TEXT_EN = "Cancel";

        /// <summary>
        /// 数値のタイプ
        /// </summary>
        public const int NORMAL_NUM = 0;
        /// <summary>
        /// The five number types are distinct, 0 to 4, and NORMAL_NUM is 0, the default of an int
        /// that was never set.
        /// </summary>
        public const int HEAL_NUM = 1;
        public const int CRITICAL_NUM = 2;
        public const int ELEMENT_NUM = 3;
        public const int MISS_NUM = 4;

        /// <summary>
        /// スキル演出のID
        /// </summary>

        //あくまで演出を管理するテーブルのID
        //エフェクトのID一覧はAllConstに記載

        public const int ON_EFF_KIND_STEAL_S = 0;   //盗み成功
        /// <summary>
        /// The ON_EFF_KIND values run from 0 to 37 with no gaps or repeats, so a new kind takes 38
        /// to keep the run unbroken.
        /// </summary>
        public const int ON_EFF_KIND_STEAL_F = 1;   //盗み失敗

        //状態異常エフェクト
        public const int ON_EFF_KIND_PO = 2;    //毒
        /// <summary>
        /// Status kinds 2 to 11 follow the same order as the texts COMMENT_PO to COMMENT_CU below
        /// and their _EN partners.
        /// </summary>
        public const int ON_EFF_KIND_BU = 3;    //火傷
        public const int ON_EFF_KIND_VE = 4;    //猛毒
        public const int ON_EFF_KIND_SLI = 5;   //転倒
        public const int ON_EFF_KIND_PA = 6;    //麻痺
        public const int ON_EFF_KIND_SLE = 7;   //睡眠
        public const int ON_EFF_KIND_FR = 8;    //凍結
        public const int ON_EFF_KIND_SI = 9;    //沈黙
        public const int ON_EFF_KIND_WE = 10;   //弱体
        public const int ON_EFF_KIND_CU = 11;   //呪い
        
        //バフ
        public const int ON_EFF_KIND_RE = 12;       //再生
        /// <summary>
        /// Kinds 12 to 18 follow the same order as COMMENT_RE through COMMENT_TW.
        /// </summary>
        public const int ON_EFF_KIND_VI = 13;       //回避
        public const int ON_EFF_KIND_RA = 14;       //連撃
        public const int ON_EFF_KIND_CO = 15;       //会心
        public const int ON_EFF_KIND_ST_BA = 16;    //状態バリア
        public const int ON_EFF_KIND_BA = 17;       //全状態バリア
        public const int ON_EFF_KIND_TW = 18;       //強攻撃

        //属性
        public const int ON_EFF_KIND_EL_RS = 19;    //属性耐性
        public const int ON_EFF_KIND_EL_UN = 20;    //属性無効

        //バフ
        public const int ON_EFF_KIND_BF_AT = 21;    //攻撃力
        /// <summary>
        /// Buff kinds 21 to 25 and down kinds 26 to 30 list the stats in the same order, AT, DF,
        /// CR, CO, AV, so each down kind is its buff kind plus 5: BF_DF 22 pairs with DBF_DF 27.
        /// </summary>
        public const int ON_EFF_KIND_BF_DF = 22;    //防御力
        public const int ON_EFF_KIND_BF_CR = 23;    //会心の一撃率
        public const int ON_EFF_KIND_BF_CO = 24;    //連撃率
        public const int ON_EFF_KIND_BF_AV = 25;    //回避率

        //ダウン
        public const int ON_EFF_KIND_DBF_AT = 26;    //攻撃力
        public const int ON_EFF_KIND_DBF_DF = 27;    //防御力
        public const int ON_EFF_KIND_DBF_CR = 28;    //会心の一撃率
        public const int ON_EFF_KIND_DBF_CO = 29;    //連撃率
        public const int ON_EFF_KIND_DBF_AV = 30;    //回避率

        //ターン終了時
        public const int ON_EFF_KIND_DEAD_VE = 31;  //猛毒で倒れた
        /// <summary>
        /// Kinds 31 to 36 follow the order of COMMENT_DEAD_VE through COMMENT_RUN_FR; 37 has no
        /// matching text in this class.
        /// </summary>
        public const int ON_EFF_KIND_DEAD_CU = 32;  //呪いで倒れた
        public const int ON_EFF_KIND_RUN_SLI = 33;  //行動不能：転倒
        public const int ON_EFF_KIND_RUN_PA = 34;   //行動不能：麻痺
        public const int ON_EFF_KIND_RUN_SLE = 35;  //行動不能：睡眠
        public const int ON_EFF_KIND_RUN_FR = 36;   //行動不能：凍結
        public const int ON_EFF_KIND_ESCAPE_F = 37; //敵の敵前逃亡

        //状態異常エフェクト
        public const string COMMENT_PLEYAR = "味方は";
        /// <summary>
        /// Subject prefixes: the Japanese ends in は and the English in a colon and space, so a
        /// following status text reads as "味方は毒にかかった！" or "Ally: poisoned!".
        /// </summary>
        public const string COMMENT_PLEYAR_EN = "Ally: ";

        public const string COMMENT_ENEMY = "敵は";
        public const string COMMENT_ENEMY_EN = "Enemy: ";

        public const string COMMENT_ENEMY_APPEAR = "敵出現！！！";
        /// <summary>
        /// COMMENT_ENEMY_APPEAR and COMMENT_ENEMY_ATTACK have no _EN partner in this class.
        /// </summary>
        public const string COMMENT_ENEMY_ATTACK = "敵の反撃だ！！";

        public const string COMMENT_STEAL_FAIULER = "アイテムを盗めなかった！！";
        public const string COMMENT_STEAL_FAIULER_EN = "No item could be stolen!";

        /// <summary>
        /// A steal message fits together as item name, SUCCESS_0, count, SUCCESS_1: "Herb" taken
        /// twice gives "Herb を ×2 盗んだ！！！" or "Herb ×2 stolen!".
        /// </summary>
        public const string COMMENT_ENEMY_SUCCESS_0 = " を ×";
        public const string COMMENT_ENEMY_SUCCESS_0_EN = " ×";

    public const string COMMENT_ENEMY_SUCCESS_1 = " 盗んだ！！！";
        public const string COMMENT_ENEMY_SUCCESS_1_EN = " stolen!";

        public const string COMMENT_USE_ITEM = "を使った！";
        /// <summary>
        /// Both item-use texts follow the item name: "Herb" gives "Herbを使った！" or "Herb used!".
        /// </summary>
        public const string COMMENT_USE_ITEM_EN = " used!";

        public const string COMMENT_PO = "毒にかかった！";
        public const string COMMENT_BU = "やけどをおった！";
        public const string COMMENT_VE = "猛毒にかかった！";
        public const string COMMENT_SLI = "転倒した！";
        public const string COMMENT_PA = "麻痺した！";
        public const string COMMENT_SLE = "眠った！";
        public const string COMMENT_FR = "凍った！";
        public const string COMMENT_SI = "沈黙にかかった！";
        public const string COMMENT_WE = "弱化した！";
        public const string COMMENT_CU = "呪いにかかった！";


        public const string COMMENT_RE = "自動回復状態になった！";
        public const string COMMENT_VI = "回避の準備をしている！";
        public const string COMMENT_RA = "コンボ攻撃の準備をしている！";
        public const string COMMENT_CO = "クリティカル攻撃の準備をしている！";
        public const string COMMENT_ST_BA = "状態バリアを張った！";
        public const string COMMENT_BA = "バリアを張った！";
        public const string COMMENT_TW = "強攻撃の準備をしている！";
        /// <summary>
        /// The Japanese element texts mark the element name with ○○, but their English partners use
        /// &lt;&lt;Element名&gt;&gt;, so a replacement keyed on one marker leaves the other
        /// unchanged.
        /// </summary>
        public const string COMMENT_EL_RS = "○○属性に耐性ができた！";
        public const string COMMENT_EL_UN = "○○属性を無効化した！";


        public const string COMMENT_BF_AT = "ATがアップした！";
        public const string COMMENT_BF_DF = "DFがアップした！";
        public const string COMMENT_BF_CR = "クリティカル率がアップした！";
        public const string COMMENT_BF_CO = "コンボ率がアップした！";
        public const string COMMENT_BF_AV = "回避率がアップした！";
        public const string COMMENT_DBF_AT = "ATがダウンした！";
        public const string COMMENT_DBF_DF = "DFがダウンした！";
        public const string COMMENT_DBF_CR = "クリティカル率がダウンした！";
        public const string COMMENT_DBF_CO = "コンボ率がダウンした！";
        public const string COMMENT_DBF_AV = "回避率がダウンした！";

        public const string COMMENT_DEAD_VE = "猛毒に倒れた…";
        public const string COMMENT_DEAD_CU = "呪いに倒れた…";
        public const string COMMENT_RUN_SLI = "転倒している！";
        public const string COMMENT_RUN_PA = "麻痺している！";
        public const string COMMENT_RUN_SLE = "眠っている！";
        public const string COMMENT_RUN_FR = "凍っている！";

        //状態異常エフェクト
        public const string COMMENT_PO_EN = "poisoned!";
        /// <summary>
        /// The English status texts start in lower case and without a subject, so they read after
        /// the "Ally: " or "Enemy: " prefix.
        /// </summary>
        public const string COMMENT_BU_EN = "burnt!";
        public const string COMMENT_VE_EN = "succumbed to Venom!";
        public const string COMMENT_SLI_EN = "tumbled!";
        public const string COMMENT_PA_EN = "paralysed!";
        public const string COMMENT_SLE_EN = "asleep!";
        public const string COMMENT_FR_EN = "frozen!";
        public const string COMMENT_SI_EN = "silenced!";
        public const string COMMENT_WE_EN = "weakened!";
        public const string COMMENT_CU_EN = "under a curse!";


        public const string COMMENT_RE_EN = "in Auto-recovery state!";
        public const string COMMENT_VI_EN = "preparing to evade!";
        public const string COMMENT_RA_EN = "preparing for a Combo attack!";
        public const string COMMENT_CO_EN = "preparing for a Critical attack!";
        public const string COMMENT_ST_BA_EN = "put up a Status Barrier!";
        public const string COMMENT_BA_EN = "put up a Barrier!";
        public const string COMMENT_TW_EN = "preparing for a strong attack!";
        public const string COMMENT_EL_RS_EN = "developed resistance to <<Element名>> element!";
        public const string COMMENT_EL_UN_EN = "made <<Element名>> element ineffective!";


        public const string COMMENT_BF_AT_EN = "AT up!";
        public const string COMMENT_BF_DF_EN = "DF up!";
        public const string COMMENT_BF_CR_EN = "Critical Rate up!";
        public const string COMMENT_BF_CO_EN = "Combo Rate up!";
        public const string COMMENT_BF_AV_EN = "Evasion up!";
        public const string COMMENT_DBF_AT_EN = "AT down!";
        public const string COMMENT_DBF_DF_EN = "DF down!";
        public const string COMMENT_DBF_CR_EN = "Critical Rate down!";
        public const string COMMENT_DBF_CO_EN = "Combo Rate down!";
        public const string COMMENT_DBF_AV_EN = "Evasion down!";

        public const string COMMENT_DEAD_VE_EN = "collapsed from Venom...";
        public const string COMMENT_DEAD_CU_EN = "collapsed from Curse...";
        /// <summary>
        /// In English, the RUN texts for SLI, SLE and FR match the onset texts word for word, while
        /// the Japanese onset and RUN texts differ, so only the Japanese tells a new state from an
        /// ongoing one.
        /// </summary>
        public const string COMMENT_RUN_SLI_EN = "tumbled!";
        public const string COMMENT_RUN_PA_EN = "paralyzed!";
        public const string COMMENT_RUN_SLE_EN = "asleep!";
        public const string COMMENT_RUN_FR_EN = "frozen!";
    }
}
