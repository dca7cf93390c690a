/*
 * Loads a CSV TextAsset from Resources, removes carriage returns, skips the header line and empty
 * lines, and splits each row on commas without any quoting. Reading past a row's last column gives
 * an empty string, and GetInt turns that, or any non-number, into 0. For example, the row "3,x"
 * read with ToInts(4) yields 3, 0, 0, 0.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DataManager
{
	/// <summary>
	/// Resources の csv 表を読む。1行目は見出し。読まれない列や数字でない欄は 0 になる。
	/// </summary>
	public class CsvReader
	{
		private readonly List<string[]> rows = new List<string[]>();

		public CsvReader( string _name )
		{
			string[] lines = Resources.Load<TextAsset>( _name ).text.Replace( "\r", "" ).Split( '\n' );
			for( int i = 1; i < lines.Length; i++ )
			{
				if( lines[ i ].Length > 0 ) rows.Add( lines[ i ].Split( ',' ) );
			}
		}

		public int Length
		{
			get { return rows.Count; }
		}

		public string GetString( int _row, int _col )
		{
			return _col < rows[ _row ].Length ? rows[ _row ][ _col ] : string.Empty;
		}

		public int GetInt( int _row, int _col )
		{
			int value;
			return int.TryParse( GetString( _row, _col ), out value ) ? value : 0;
		}

		/// <summary> 先頭 _cols 列を文字列の表にする </summary>
		public string[,] ToStrings( int _cols )
		{
			var table = new string[ Length, _cols ];
			for( int r = 0; r < Length; r++ )
				for( int c = 0; c < _cols; c++ ) table[ r, c ] = GetString( r, c );
			return table;
		}

		/// <summary> 先頭 _cols 列を数値の表にする </summary>
		public int[,] ToInts( int _cols )
		{
			var table = new int[ Length, _cols ];
			for( int r = 0; r < Length; r++ )
				for( int c = 0; c < _cols; c++ ) table[ r, c ] = GetInt( r, c );
			return table;
		}
	}
}
