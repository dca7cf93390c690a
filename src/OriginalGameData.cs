/*
 * Loads the game's data tables from Resources CSVs through CsvReader in Awake and sizes the
 * player-state arrays from the table row counts. If a save exists, Awake then fills those arrays
 * from PlayerPrefs. ProcAutoSave writes gold, hero points, the comma-joined item counts,
 * experience, party and opened treasure ids, plus a record string; Load reads each back in the
 * same format. Party-slot accessors go through dataParty to a character id. Every array is null
 * until Awake runs, so other code must use this object only after that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataManager;

/// <summary>
/// ゲームのデータ表(Resources の csv)とプレイヤーの状態。セーブは PlayerPrefs に書く。
/// </summary>
public class OriginalGameData : SingletonMonoBehaviour<OriginalGameData>
{
	#region 定数
	/// <summary> 一人のスキルの枠数 </summary>
	public const int SKILL_MAX = 10;
	/// <summary> CharaData.csv の列 </summary>
	private const int CHARA_COL_WEAPON = 1;
	private const int CHARA_COL_GUARD = 2;
	/// <summary>
	/// Skills start at column 3, so CharaData is read with CHARA_COL_SKILL + SKILL_MAX = 13 int
	/// columns.
	/// </summary>
	private const int CHARA_COL_SKILL = 3;

	/// <summary>
	/// These are the PlayerPrefs keys, and the presence of SAVE_GOLD is the test Awake uses to
	/// decide whether a save exists.
	/// </summary>
	private const string SAVE_GOLD = "Gold";
	private const string SAVE_HERO_POINT = "HeroPoint";
	private const string SAVE_ITEM = "Item";
	private const string SAVE_EXP = "Exp";
	private const string SAVE_PARTY = "Party";
	private const string SAVE_TREASURE = "Treasure";
	private const string SAVE_RECORD = "SaveRecord";
	#endregion

	#region データ表
	/// <summary> ItemData.csv [0]名前 [1]説明 </summary>
	public string[,] itemStr;
	/// <summary> ItemData.csv [0]戦闘で使える [1]所持数の概念がない </summary>
	public bool[,] isItem;
	/// <summary> SkillData.csv [0]名前 [1]効果 </summary>
	public string[,] skillStr;
	/// <summary> SkillData.csv [8]スキルフラグ番号 </summary>
	public int[,] skillData;
	/// <summary> SkillFlgData.csv [0]名前 </summary>
	public string[,] skillFlagStr;
	/// <summary> SkillFlgData.csv [7]制限の種類(0なし 1使用回数 2クールタイム 3有効ターン) [8]値 </summary>
	public int[,] skillFlagData;
	/// <summary> CharaData.csv [0]名前 </summary>
	public string[,] charStr;
	/// <summary> CharaData.csv [1]武器 [2]防具 [3～]スキル </summary>
	private int[,] charData;
	/// <summary> EnemyData.csv [28]移動の種類 [29]画像番号 [30]影の位置y×1000 [31]影の高さ×1000 </summary>
	public int[,] enemyData;
	/// <summary> ExpData.csv レベルごとの必要経験値 </summary>
	private int[,] expData;
	#endregion

	#region 状態
	public int UserGold { get; set; }
	public int HeroPoint { get; set; }
	/// <summary> パーティーのキャラ番号。-1は空き。 </summary>
	public int[] dataParty;
	/// <summary> [キャラ, 枠, 0]スキル番号(-1は空き) [キャラ, 枠, 2]使用可能なら1 </summary>
	public int[,,] btSK_PL;
	private int[] itemCount;
	/// <summary>
	/// Indexed by character id, not by party slot.
	/// </summary>
	private int[] charExp;
	private int[] skillFlagCount;
	/// <summary>
	/// A set, so marking the same treasure twice stores it once.
	/// </summary>
	private HashSet<int> openTreasure = new HashSet<int>();
	/// <summary> 最後のオートセーブの引数 </summary>
	public string SaveRecord { get; private set; }
	#endregion

	private void Awake()
	{
		var item = new CsvReader( "ItemData" );
		itemStr = item.ToStrings( 2 );
		int[,] itemFlag = item.ToInts( 4 );
		isItem = new bool[ item.Length, 2 ];
		for( int i = 0; i < item.Length; i++ )
		{
			// Any nonzero value counts as true.
			isItem[ i, 0 ] = itemFlag[ i, 2 ] != 0;
			isItem[ i, 1 ] = itemFlag[ i, 3 ] != 0;
		}

		var skill = new CsvReader( "SkillData" );
		skillStr = skill.ToStrings( 2 );
		skillData = skill.ToInts( 9 );

		var skillFlag = new CsvReader( "SkillFlgData" );
		skillFlagStr = skillFlag.ToStrings( 1 );
		skillFlagData = skillFlag.ToInts( 9 );

		var chara = new CsvReader( "CharaData" );
		charStr = chara.ToStrings( 1 );
		charData = chara.ToInts( CHARA_COL_SKILL + SKILL_MAX );

		enemyData = new CsvReader( "EnemyData" ).ToInts( 32 );
		expData = new CsvReader( "ExpData" ).ToInts( 1 );

		// 新しいゲーム: キャラ0だけのパーティー
		dataParty = new[] { 0, -1, -1, -1 };
		// Indexed as [character id, skill slot, field]; SetPlayerSkillData fills fields 0 and 2.
		btSK_PL = new int[ chara.Length, SKILL_MAX, 3 ];
		itemCount = new int[ item.Length ];
		charExp = new int[ chara.Length ];
		skillFlagCount = new int[ skillFlag.Length ];

		// Load runs only after every array is sized, so it overwrites the defaults in place.
		if( PlayerPrefs.HasKey( SAVE_GOLD ) )
		{
			Load();
		}
	}

	#region アイテム
	public int GetItemArrayLength()
	{
		return itemCount.Length;
	}

	public int GetItem( int _id )
	{
		return itemCount[ _id ];
	}

	/// <summary> 所持数は0未満にならない </summary>
	public void AddItem( int _id, int _value )
	{
		// For example, a count of 2 with _value -5 becomes 0.
		itemCount[ _id ] = Math.Max( 0, itemCount[ _id ] + _value );
	}
	#endregion

	#region キャラ
	public void AddExp( int _charID, int _value )
	{
		charExp[ _charID ] += _value;
	}

	/// <summary> パーティーの枠のキャラのレベル(必要経験値に届いた数) </summary>
	public int GetLevel( int _slot )
	{
		int exp = charExp[ dataParty[ _slot ] ];
		int level = 0;
		// The loop stops at the first row that needs more than the current exp. For example, with
		// rows 0, 10, 30 and 15 exp, two rows pass, so the level is 2.
		for( int i = 0; i < expData.GetLength( 0 ) && expData[ i, 0 ] <= exp; i++ )
		{
			level = i + 1;
		}
		return level;
	}

	public int GetEquipATID( int _slot )
	{
		return charData[ dataParty[ _slot ], CHARA_COL_WEAPON ];
	}

	public int GetEquipDFID( int _slot )
	{
		return charData[ dataParty[ _slot ], CHARA_COL_GUARD ];
	}
	#endregion

	#region スキル
	/// <summary> キャラの習得スキル(csvの-1は空き)を枠に入れる。習得したスキルは全て使用可能。 </summary>
	public void SetPlayerSkillData( int _charID )
	{
		for( int i = 0; i < SKILL_MAX; i++ )
		{
			int skillID = charData[ _charID, CHARA_COL_SKILL + i ];
			btSK_PL[ _charID, i, 0 ] = skillID;
			// Any negative id marks the slot as unusable.
			btSK_PL[ _charID, i, 2 ] = skillID >= 0 ? 1 : 0;
		}
	}

	/// <summary> スキルを持っている枠。なければ-1。 </summary>
	public int GetBattleSkillDataID( int _side, int _charID, int _skillID )
	{
		for( int i = 0; i < SKILL_MAX; i++ )
		{
			// Returns the lowest matching slot.
			if( btSK_PL[ _charID, i, 0 ] == _skillID ) return i;
		}
		return -1;
	}

	/// <summary> 制限のないフラグは -1/-1、それ以外はこれまでの使用数と制限値。 </summary>
	public void GetSkilFlagCount( int _flagID, ref int _count, ref int _limit )
	{
		// A 0 in column 7 means the flag has no limit.
		if( skillFlagData[ _flagID, 7 ] == 0 )
		{
			_count = -1;
			_limit = -1;
			return;
		}
		_count = skillFlagCount[ _flagID ];
		_limit = skillFlagData[ _flagID, 8 ];
	}
	#endregion

	#region 宝箱
	public bool GetTreasure( int _id )
	{
		return openTreasure.Contains( _id );
	}

	public void SetTreasureOn( int _id )
	{
		openTreasure.Add( _id );
	}
	#endregion

	/// <summary> 広告なしを購入済みか </summary>
	public bool IsPremium()
	{
		return SingletonMonoBehaviour<Billing>.Instance.IsPurchased;
	}

	#region セーブ
	/// <summary> 状態を端末に保存する。引数はセーブの記録として残す。 </summary>
	public void ProcAutoSave( int _kind, int _place, int _number, bool _isAuto )
	{
		PlayerPrefs.SetInt( SAVE_GOLD, UserGold );
		PlayerPrefs.SetInt( SAVE_HERO_POINT, HeroPoint );
		// For example, counts {3, 0, 1} are saved as "3,0,1".
		PlayerPrefs.SetString( SAVE_ITEM, string.Join( ",", itemCount ) );
		PlayerPrefs.SetString( SAVE_EXP, string.Join( ",", charExp ) );
		PlayerPrefs.SetString( SAVE_PARTY, string.Join( ",", dataParty ) );
		PlayerPrefs.SetString( SAVE_TREASURE, string.Join( ",", openTreasure ) );
		// For example, (1, 2, 3, true) is stored as "1,2,3,True".
		SaveRecord = string.Join( ",", _kind, _place, _number, _isAuto );
		PlayerPrefs.SetString( SAVE_RECORD, SaveRecord );
		// Flushes everything written above to storage in one step.
		PlayerPrefs.Save();
	}

	private void Load()
	{
		UserGold = PlayerPrefs.GetInt( SAVE_GOLD );
		HeroPoint = PlayerPrefs.GetInt( SAVE_HERO_POINT );
		LoadArray( SAVE_ITEM, itemCount );
		LoadArray( SAVE_EXP, charExp );
		LoadArray( SAVE_PARTY, dataParty );
		openTreasure.Clear();
		// Empty entries are dropped, so a save with no opened treasure gives no ids instead of
		// failing int.Parse on an empty string.
		foreach( string id in PlayerPrefs.GetString( SAVE_TREASURE ).Split( new[] { ',' }, StringSplitOptions.RemoveEmptyEntries ) )
		{
			openTreasure.Add( int.Parse( id ) );
		}
		SaveRecord = PlayerPrefs.GetString( SAVE_RECORD );
	}

	private static void LoadArray( string _key, int[] _array )
	{
		string[] values = PlayerPrefs.GetString( _key ).Split( ',' );
		// A shorter saved list leaves the remaining entries untouched, a longer one is cut to the
		// array size, and an entry that fails to parse becomes 0.
		for( int i = 0; i < values.Length && i < _array.Length; i++ )
		{
			int.TryParse( values[ i ], out _array[ i ] );
		}
	}
	#endregion
}
