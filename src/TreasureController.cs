/*
 * Configures and opens a treasure chest. CreateTreasure reads the chest's settings from an event
 * stream in a fixed order, loads the closed or open animation, and may hide the chest by flag or
 * chance. Opening goes from OriginalMethod to TreasureOpen, which checks any requirement set by
 * GetFlag; gold and hero point costs go through a consume dialog whose first callback grants the
 * contents later. GetTreasureItem rolls each item, adds the typed bonus and shows one message. It
 * then records the chest as opened, swaps the animation and autosaves.
 */
using UnityEngine;
using CreativeSpore.RpgMapEditor;
using System.Collections.Generic;
using UserLibrary;
using AUDIO;

public class TreasureController : NonPlayerController {
	#region ========================== メンバー定数 ==========================
	//
	// ========== メンバー定数
	//
    private const int ITEM_ALL_SET = -99;

    private const string GET_ITEM_TEXT_OPEN     = "を手に入れた！";
    private const string GET_ITEM_TEXT_OPEN_EN  = "You gained ";
    private const string GET_ITEM_TEXT_EMPTY    = "中身は空っぽだった・・・";
    private const string GET_ITEM_TEXT_EMPTY_EN = "The treasure chest was empty...";

    private const string GET_ITEM_TEXT_GOLD = "GOLD + ";
    private const string GET_ITEM_TEXT_EXP = "EXP + ";
    private const string GET_ITEM_TEXT_HERO = "★ + ";

    private const string NOT_OPEN_TEXT = "この宝箱は開かないようだ";
    private const string NOT_OPEN_TEXT_EN = "It doesn't look like this treasure chest will open.";
	#endregion
	
	#region ========================== メンバー変数 ==========================
	//
	// ========== メンバー変数
	//
    private enum eTreasureGetFlag
    {
        /// <summary>
        /// Requirement kind that TreasureOpen checks before opening; None opens without a check.
        /// </summary>
        None = 0,
        Flag,
        Gold,
        Level,
        Weapon,
        Guard,
        HeroPoint,
    }

    private enum eTreaureType
    {
        /// <summary>
        /// Bonus granted besides items; Normal grants none and so counts as no bonus when deciding
        /// whether the chest was empty.
        /// </summary>
        Normal = 0,
        Gold,
        Exp,
        HeroPoint,
    }

    [SerializeField]
    private bool IsOpen = false;
    [SerializeField]
    private int NormalAnimIndex;
    [SerializeField]
    private int OpenAnimIndex;
    [Header("----- Treasure Settings -----")]
    [SerializeField]
    private int TreasureID = -1;
    [Header("----- Show -----")]
    [SerializeField]
    private int ShowFlag = 0;
    [Header("----- Anim -----")]
    [SerializeField]
    private string NormalAnimData = string.Empty;
    [SerializeField]
    private string OpenAnimData = string.Empty;
    [Header("----- SE -----")]
    [SerializeField]
    private int SeID = -1;
    [SerializeField]
    [Range(0, 100)]
    private int ShowRate = 100;
    [Header("----- Item -----")]
    [SerializeField]
    private int[] ItemID;
    [SerializeField]
    private int[] ItemLength;
    [SerializeField]
    private int[] ItemRate;
    [Header("----- Other Treasure -----")]
    [SerializeField]
    private eTreaureType TreasureType = eTreaureType.Normal;
    [SerializeField]
    private int TreasureValue = 0;
    [Header("----- Get Flag -----")]
    [SerializeField]
    private eTreasureGetFlag GetFlag = 0;
    [SerializeField]
    private int GetFlagValue = 0;
    [Header("----- Wait Setting -----")]
    [SerializeField]
    private float CanselAfterWaitTime = 0.05f;
    private bool IsWait = false;
    /// <summary>
    /// Time.time at which that window ends.
    /// </summary>
    private float CanselAfterWaitEnd;
	#endregion
	
	#region ========================== プロパティ ==========================
	//
	// ========== プロパティ
	//

	//----- abstract メソッド -----//

	//----- public メソッド -----//
		
	#endregion
	
	#region ========================== プライベートメソッド ==========================
	//
	// ========== プライベートメソッド
	//

    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();

        NpcKind = eNpcKind.Treasure;
    }

    protected override void Start()
	{
        base.Start();
    }

    public void CreateTreasure(int _id, GEvent _evt)
    {
        TreasureID = _id;
        // The opened state comes from game data, so a chest opened earlier loads already open.
        IsOpen = SingletonMonoBehaviour<OriginalGameData>.Instance.GetTreasure(TreasureID);

        List<int> ItemListID = new List<int>();

        // Every field is read with ReadEvent(2) and cast to short, so the value is taken as signed
        // and -1 and -99 can act as markers. The read order must match the layout of the event
        // data.
        NormalAnimIndex = (short)_evt.ReadEvent(2);
        OpenAnimIndex = (short)_evt.ReadEvent(2);

        SeID = (short)_evt.ReadEvent(2);

        ShowFlag = (short)_evt.ReadEvent(2);
        ShowRate = (short)_evt.ReadEvent(2);

        ItemListID.Clear();
        while(true)
        {
            // Item IDs run until a -1 terminator, and their count sizes all three arrays.
            int _v = (short)_evt.ReadEvent(2); 
            if(_v == -1) break;

            ItemListID.Add(_v);
        }
        ItemID = new int[ItemListID.Count];
        ItemLength = new int[ItemListID.Count];
        ItemRate = new int[ItemListID.Count];
        ItemListID.CopyTo(ItemID, 0);

        int ItemCtLength = 0;
        while(true)
        {
            int _v = (short)_evt.ReadEvent(2);
            if(_v == -1) break;
            // ITEM_ALL_SET (-99) gives every item a count of 1 without advancing the index; items
            // left without a value here keep a count of 0.
            if (_v == ITEM_ALL_SET)
            {
                for (int _i = 0; _i < ItemListID.Count; _i++)
                {
                    ItemLength[_i] = 1; // 一律
                }
                continue;
            }
            ItemLength[ItemCtLength] = _v;
            ItemCtLength++;
        }
        ItemCtLength = 0;
        while (true)
        {
            int _v = (short)_evt.ReadEvent(2);
            if (_v == -1) break;
            // Rates use the same layout: -99 sets every item to 100 percent, and an item with no
            // rate keeps 0 and is never granted.
            if (_v == ITEM_ALL_SET)
            {
                for (int _i = 0; _i < ItemListID.Count; _i++)
                {
                    ItemRate[_i] = 100; // 一律
                }
                continue;
            }
            ItemRate[ItemCtLength] = _v;
            ItemCtLength++;
        }

        TreasureType = (eTreaureType)(short)_evt.ReadEvent(2);
        TreasureValue = (short)_evt.ReadEvent(2);

        GetFlag = (eTreasureGetFlag)(short)_evt.ReadEvent(2);
        GetFlagValue = (short)_evt.ReadEvent(2);

        // One value is read and discarded to stay aligned with the stream.
        _evt.ReadEvent(2);

        NormalAnimData = _evt.ReadEventString();
        OpenAnimData = _evt.ReadEventString();

        // The animation follows IsOpen as loaded from game data above.
        SetAnimation();

        CheckShow(_evt);
	}

    private void CheckShow(GEvent _evt)
    {
        // A set show flag always shows the chest. Otherwise it stays active if a draw of 0 to 99
        // is below ShowRate, so 100 always shows and 0 never does.
        if (_evt.CheckFlag(ShowFlag)) return;
        if (UnityEngine.Random.Range(0, 100) < ShowRate) return;
        gameObject.SetActive(false);
    }

    private void SetAnimation()
    {
        // The resource path is CharaAnime/ plus the open or closed data name, and the GameObject
        // needs a DirectionalAnimation component.
        string AnimPath = "CharaAnime/" + (IsOpen ? OpenAnimData : NormalAnimData);
        DirectionalAnimation DirAnim = gameObject.GetComponent<DirectionalAnimation>();
        DirAnim.DirectionalAnimController = Resources.Load<DirectionalAnimationController>(AnimPath);
        DirAnim.AnimIndex = (IsOpen ? OpenAnimIndex : NormalAnimIndex);
        DirAnim.AnimDirection = eAnimDir.Down;
    }

    // 宝箱が空いているかどうかを調べるメソッドです。
    // 開いている場合は true を返してください。
    public override bool IsCheckOpenTreasure()
    {
        // An inactive chest, such as one hidden by CheckShow, reports as open.
        if (!gameObject.activeSelf) return true;
        if(IsWait)
        {
            // During the wait window the chest reports as open; the first check after the window
            // ends clears the wait.
            if (CanselAfterWaitEnd > Time.time) return true;
            IsWait = false;
        }
        return IsOpen;
    }

    private void ShowSystemMessage(string _text, string _text_en)
    {
        SingletonMonoBehaviour<GEvent>.Instance.SetSystemMessage(
            false,
            new string[] { _text, _text_en },
            true, 0.3f);
    }

    // 宝箱をあける時に行いたい処理を記述するメソッドです。
    public override void OriginalMethod()
    {
        TreasureOpen();
    }

    private void TreasureOpen()
    {
        OriginalGameData ogd = SingletonMonoBehaviour<OriginalGameData>.Instance;
        GEvent g = SingletonMonoBehaviour<GEvent>.Instance;

        // With no requirement, the contents are granted at once.
        if (GetFlag != eTreasureGetFlag.None)
        {
            int _val = 0;
            int _num = GetFlagValue;
            int _txtID = 0;

            switch (GetFlag)
            {
                case eTreasureGetFlag.Flag: 
                    // A flag requirement becomes 1 if set and 0 if not, and is compared against 1
                    // in the default branch.
                    _val = g.CheckFlag(_num) ? 1 : 0;
                    _num = 1;
                    break;
                case eTreasureGetFlag.Gold:
                    _val = ogd.UserGold;
                    _txtID = 29;
                    break;
                // Level, weapon and guard are read from party slot 0.
                case eTreasureGetFlag.Level: _val = ogd.GetLevel(0); break;
                case eTreasureGetFlag.Weapon: _val = ogd.GetEquipATID(0); break;
                case eTreasureGetFlag.Guard: _val = ogd.GetEquipDFID(0); break;
                case eTreasureGetFlag.HeroPoint:
                    _val = ogd.HeroPoint;
                    _txtID = 31;
                    break;
            }

            switch (GetFlag)
            {
                case eTreasureGetFlag.Weapon: // 武器と防具は必要なもの
                case eTreasureGetFlag.Guard:
                    if (_val != _num)// 値が違う場合
                    { // 開けない場合
                        ShowSystemMessage(NOT_OPEN_TEXT, NOT_OPEN_TEXT_EN);
                        return;
                    }
                    break;
                case eTreasureGetFlag.Gold: // 必要な分が値よりもおおきければの場合
                case eTreasureGetFlag.HeroPoint:
                    // Gold and hero points are not compared here. The dialog gets GetFlagValue as
                    // the cost plus a text ID; GetTreasureItem runs only from its first callback
                    // and SetWait from its second, so the chest stays closed until confirmed.
                    g.SetConsumeUI(false, ConsumeCheckUI.CONSUME_AC_KIND_TREASURE, _num, _txtID, () => { GetTreasureItem(); }, SetWait);
                    return;
                default:
                    // Level needs the current value to reach at least GetFlagValue, and a flag
                    // must be set (1 against 1); equipment must match it exactly.
                    if (_val < _num)//足りない場合
                    { // 開けない場合
                        ShowSystemMessage(NOT_OPEN_TEXT, NOT_OPEN_TEXT_EN);
                        return;
                    }
                    break;
            }
        }

        GetTreasureItem();
    }
    private void GetTreasureItem()
    {
        OriginalGameData ogd = SingletonMonoBehaviour<OriginalGameData>.Instance;
        GEvent g = SingletonMonoBehaviour<GEvent>.Instance;

        int _max = ItemID.Length;
        List<int> GetID = new List<int>();
        List<int> GetLength = new List<int>();

        for (int _i = 0; _i < _max; _i++)
        {
            // Each item is rolled on its own: a draw of 0 to 99 below the rate grants it, so rate
            // 30 succeeds on 30 of 100 draws and rate 0 never does.
            if (Random.Range(0, 100) >= ItemRate[_i]) continue;

            GetID.Add(ItemID[_i]);
            GetLength.Add(ItemLength[_i]);
            ogd.AddItem(ItemID[_i], ItemLength[_i]);
        }

        bool _isTreasureSet = true;
        switch (TreasureType)
        {
            case eTreaureType.Normal:
                _isTreasureSet = false;
                break;
            case eTreaureType.Gold:
                ogd.UserGold += TreasureValue;
                break;
            case eTreaureType.Exp:
                // Experience goes to each of the four party slots that is not -1.
                for (int _i = 0; _i < 4; _i++)
                {
                    if (ogd.dataParty[_i] == -1) continue;
                    ogd.AddExp(ogd.dataParty[_i], TreasureValue);
                }
                break;
            case eTreaureType.HeroPoint:
                ogd.HeroPoint += TreasureValue;
                break;
        }

        // アイテムをまとめて表示。
        string ItemText = string.Empty;
        string ItemTextEn = string.Empty;

        // From here _max counts granted items, not configured ones, so a chest whose rolls all
        // failed and that has no bonus shows the empty message.
        _max = GetID.Count;
        for (int _i = 0; _i < _max; _i++)
        {
            // Names come from column 0 of the item string table, one line per granted item.
            ItemText += ogd.itemStr[GetID[_i], 0] + " ×" + GetLength[_i] + "\n";
        }

        if (_isTreasureSet)
        {
            switch (TreasureType)
            {
                case eTreaureType.Gold:     ItemText += "黄金 + " + TreasureValue + "\n";  break;
                case eTreaureType.Exp:      ItemText += "经验 + " + TreasureValue + "\n";  break;
                case eTreaureType.HeroPoint:ItemText += GET_ITEM_TEXT_HERO + TreasureValue + "\n";  break;
            }
        }

        // The second text reuses the same lines with trailing newlines stripped, so it ends right
        // before the exclamation mark.
        ItemTextEn = ItemText;
        while (ItemTextEn.CustomEndsWith("\n"))    ItemTextEn = ItemTextEn.Substring(0, ItemTextEn.Length - 1);

        // The suffix is appended after the list, so the last newline of the list stays before it.
        ItemText += GET_ITEM_TEXT_OPEN;
        ItemTextEn = "你赢得 " + ItemTextEn + "!";

        if (_max == 0 && !_isTreasureSet)
        {
            ItemText = GET_ITEM_TEXT_EMPTY;
            ItemTextEn = "宝箱是空的...";
        }

        ShowSystemMessage(ItemText, ItemTextEn);

        // 宝箱をあける処理。
        IsOpen = true;
        // The chest counts as opened even when nothing was granted, and it is recorded in game
        // data by TreasureID.
        ogd.SetTreasureOn(TreasureID);

        SetAnimation();
        // SeID is cast to AUDIO.eSeName and played by its member name.
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySe(((AUDIO.eSeName)SeID).GetName());

        SceneManager sceneMgr = SingletonMonoBehaviour<SceneManager>.Instance;
        // The chest's minimap icon is removed once it is opened.
        sceneMgr.GetScene<FieldScene>(UserScene.eSceneKind.Field).MinimapCtrl.DestroyMinimapIcon(transform);
        ogd.ProcAutoSave(5, 1, 11, true);
    }

    //宝箱を獲得時にウェイトを発生させるため。
	//入力状態によって「このオブジェクトから衛兵することがなくなる」対応。
    private void SetWait()
    {
        // Starts the window that IsCheckOpenTreasure checks.
        IsWait = true;
        CanselAfterWaitEnd = Time.time + CanselAfterWaitTime;
    }

    // HeroPoint用のあれ。
    public override bool IsCheckTreasureHero()
    {
        // True when opening costs hero points.
        return GetFlag == eTreasureGetFlag.HeroPoint;
    }
	#endregion
}
