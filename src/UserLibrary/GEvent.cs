/*
 * Runs event scripts kept in evscript resources. SetEventer scans the binary for a named entry and
 * registers its byte range under a scene kind. PlayAll starts the first registered event of that
 * kind. MainProc, called each frame, runs commands through RunCommand until one waits or the range
 * ends, and then drops the event. Commands read their arguments with ReadEvent and
 * ReadEventString, which advance the shared readPos, and a command that waits rewinds readPos so
 * it runs again next frame. A blocking system message or an open ConsumeCheckUI also pauses
 * execution. Flags, progress codes and image flashing live here too.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UserScene;
using UserLibraryEvent;

namespace UserLibrary
{
	/// <summary>
	/// イベントマネージャー。シーンの進行コード、フラグ、evscriptのイベントの実行、
	/// システムメッセージ、確認ダイアログ、ボタンの点滅を受け持つ。
	/// </summary>
	public class GEvent : SingletonMonoBehaviour<GEvent>
	{
		#region 定数
		/// <summary> フラグの数(0～99) </summary>
		private const int FLAG_MAX = 100;
		/// <summary> 点滅の速さ </summary>
		private const float FLASH_SPEED = 6.0f;
		#endregion

		/// <summary>
		/// 登録されたイベント。evscriptのエントリー1つ分。
		/// </summary>
		private class Eventer
		{
			public eSceneKind Kind;
			/// <summary>
			/// Holds the whole file; Start and End are byte offsets of this entry's body, with End
			/// exclusive.
			/// </summary>
			public byte[] Data;
			public int Start;
			public int End;
		}

		#region フィールド宣言
		/// <summary> シーンの進行コード [0]現在 [1]次 [2]前回 [3]再生中のイベント [4]前回のイベント </summary>
		public int[] t = new int[ 5 ];
		/// <summary>
		/// Valid flag numbers are 0 to 99, and any other number is out of range.
		/// </summary>
		private bool[] eventFlag = new bool[ FLAG_MAX ];
		private List<Eventer> eventerList = new List<Eventer>();
		/// <summary>
		/// Holds the event being run, or null when nothing is running; readPos is an offset into
		/// its Data.
		/// </summary>
		private Eventer nowEventer;
		private int readPos;
		/// <summary> イベントを止めるシステムメッセージを表示中か </summary>
		private bool isSysMesEvent;
		private List<Image> flashList = new List<Image>();
		private GSelect selCtrl = new GSelect();
		#endregion

		#region プロパティ
		public GSelect SelCtrl
		{
			get { return selCtrl; }
		}
		public bool IsPlayerStopEvent { get; set; }
		public bool IsInputDisable { get; set; }
		public bool IsTelop { get; set; }
		/// <summary> イベントから開いた確認ダイアログの選択(0:YES) </summary>
		public int JumpNumber { get; private set; }

		public ConsumeCheckUI ConsumeUI
		{
			// Calls GetComponent on every access, so ConsumeCheckUI must sit on this same object.
			get { return GetComponent<ConsumeCheckUI>(); }
		}

		/// <summary> システムメッセージを表示中か </summary>
		public bool IsSysMes
		{
			get { return SingletonMonoBehaviour<GMessage>.Instance.IsOpen; }
		}
		#endregion

		#region フラグ
		public bool CheckFlag( int _flag )
		{
			return eventFlag[ _flag ];
		}

		public void ms_EV_EF_ON( int _flag )
		{
			eventFlag[ _flag ] = true;
		}

		public void ms_EV_EF_OFF( int _flag )
		{
			eventFlag[ _flag ] = false;
		}
		#endregion

		#region イベント登録
		/// <summary> Resources/_binName.evscript のエントリー _evName をシーンのイベントとして登録する </summary>
		public void SetEventer( string _binName, string _evName, eSceneKind _kind )
		{
			byte[] data = Resources.Load<TextAsset>( _binName ).bytes;
			int pos = 0;
			while( pos < data.Length )
			{
				// Each entry is a 2-byte little-endian name length, the UTF-8 name, a 4-byte body
				// length and then the body. For example, for a 1-byte name the body length starts
				// at pos+3 and the body at pos+7.
				int nameLength = data[ pos ] | ( data[ pos + 1 ] << 8 );
				string name = Encoding.UTF8.GetString( data, pos + 2, nameLength );
				pos += 2 + nameLength;
				int bodyLength = BitConverter.ToInt32( data, pos );
				pos += 4;
				if( name == _evName )
				{
					eventerList.Add( new Eventer { Kind = _kind, Data = data, Start = pos, End = pos + bodyLength } );
					// Only the first entry with the matching name is added; if no entry matches,
					// nothing is registered.
					return;
				}
				pos += bodyLength;
			}
		}

		public void DeleteEventer( int _index )
		{
			// Clears the running event when it is the one removed, so MainProc does not keep
			// reading it.
			if( eventerList[ _index ] == nowEventer )
			{
				nowEventer = null;
			}
			eventerList.RemoveAt( _index );
		}

		public void DeleteAllEventer( eSceneKind _kind )
		{
			if( nowEventer != null && nowEventer.Kind == _kind )
			{
				nowEventer = null;
			}
			eventerList.RemoveAll( _e => _e.Kind == _kind );
		}

		/// <summary>
		/// 実行中のイベントがなければ、そのシーンの最初のイベントを開始する。
		/// 戻値：実行中のイベントの番号+1、なければ0
		/// </summary>
		public int PlayAll( eSceneKind _kind )
		{
			if( nowEventer == null )
			{
				// Picks the first registered event of that kind in list order, and resets readPos
				// only when a new event is picked.
				nowEventer = eventerList.Find( _e => _e.Kind == _kind );
				if( nowEventer != null )
				{
					readPos = nowEventer.Start;
				}
			}
			// While another scene's event is running, this kind gets 0.
			if( nowEventer == null || nowEventer.Kind != _kind )
			{
				return 0;
			}
			// For example, an event at list index 2 returns 3.
			return eventerList.IndexOf( nowEventer ) + 1;
		}
		#endregion

		#region イベント実行
		/// <summary>
		/// 毎フレームの処理。確認ダイアログが入力を受けている間はイベントを進めずにtrueを返す。
		/// 実行中のイベントのコマンドを、待つものか終わりまで実行する。
		/// 戻値：イベント実行中か、イベントのメッセージ表示中ならtrue
		/// </summary>
		public bool MainProc()
		{
			// イベントから開いたダイアログはEventCheckで読み位置を戻すが、ダイアログ中は同じコマンドに留める
			int holdPos = readPos;
			if( ConsumeUI.Proc( this ) )
			{
				readPos = holdPos;
				return true;
			}

			// Once GMessage closes, the flag clears and commands resume within the same call.
			if( isSysMesEvent )
			{
				if( IsSysMes )
				{
					return true;
				}
				isSysMesEvent = false;
			}

			// A command that starts a blocking message through SetSystemMessage also ends the
			// loop.
			while( nowEventer != null && !isSysMesEvent )
			{
				if( readPos >= nowEventer.End )
				{
					// The event is removed from the list, so PlayAll will not start it again.
					eventerList.Remove( nowEventer );
					nowEventer = null;
					break;
				}
				if( !RunCommand( ReadEvent( 2 ) ) )
				{
					break;
				}
			}
			return nowEventer != null || isSysMesEvent;
		}

		/// <summary> コマンドを1つ実行する。待つ場合はfalse。 </summary>
		private bool RunCommand( int _code )
		{
			switch( _code )
			{
				case GEventHeader.EV_SET_TREASURE:
				{
					TreasureController treasure = FindCharacter<TreasureController>( ReadEventString() );
					// The arguments are the object name and then a 2-byte number. The cast to
					// short makes values of 0x8000 and above negative; for example, 0xFFFF becomes
					// -1.
					treasure.CreateTreasure( (short)ReadEvent( 2 ), this );
					// 表示されていて開いていない宝箱はミニマップに表示する
					if( treasure.gameObject.activeSelf && !treasure.IsCheckOpenTreasure() )
					{
						// Needs a Field scene registered with SceneManager, because GetScene
						// returns null otherwise.
						SingletonMonoBehaviour<SceneManager>.Instance.GetScene<FieldScene>( eSceneKind.Field ).MinimapCtrl.CreateMinimapIcon( treasure.transform );
					}
					return true;
				}
				case GEventHeader.EV_C_NPC_ADD_PARTY:
				{
					NonPlayerController npc = FindCharacter<NonPlayerController>( ReadEventString() );
					npc.AddParty( (short)ReadEvent( 2 ) );
					return true;
				}
				case GEventHeader.EV_C_NPC_DEL_PARTY:
					FindCharacter<NonPlayerController>( ReadEventString() ).DelParty();
					return true;
				case GEventHeader.EV_C_CHANGE_PARTY_NUMBER:
				{
					BaseCharacterController chara = FindCharacter<BaseCharacterController>( ReadEventString() );
					chara.ChangePartyNumber( (short)ReadEvent( 2 ) );
					return true;
				}
				case GEventHeader.EV_C_PARTY_CALL:
					// 誰かが歩いている間はこのコマンドを読み直す
					if( SingletonMonoBehaviour<CharacterManager>.Instance.CallParty() )
					{
						// Only the 2 code bytes are rewound, since this command has no arguments.
						ReverseNowEvent( 2 );
						return false;
					}
					return true;
				default:
					// 知らないコマンドでイベントを終える
					readPos = nowEventer.End;
					return true;
			}
		}

		private static T FindCharacter<T>( string _name ) where T : BaseCharacterController
		{
			// GameObject.Find finds active objects only, so the name must match an active object.
			return GameObject.Find( _name ).GetComponent<T>();
		}

		/// <summary> 実行中のイベントから1、2(符号なし)、4バイト読む </summary>
		public int ReadEvent( int _size )
		{
			byte[] data = nowEventer.Data;
			int value = 0;
			for( int i = 0; i < _size; i++ )
			{
				// Bytes are combined little-endian; for example, 34 12 gives 0x1234. Four bytes
				// with the top bit set give a negative int.
				value |= data[ readPos + i ] << ( 8 * i );
			}
			readPos += _size;
			return value;
		}

		/// <summary> バイト数(2バイト)とUTF-8の文字列を読む </summary>
		public string ReadEventString()
		{
			int length = ReadEvent( 2 );
			// length counts bytes, not characters.
			string text = Encoding.UTF8.GetString( nowEventer.Data, readPos, length );
			readPos += length;
			return text;
		}

		/// <summary> 読み位置を戻す(待っているコマンドを次のフレームで読み直す) </summary>
		public void ReverseNowEvent( int _size )
		{
			// The caller must pass exactly the number of bytes the waiting command has read.
			readPos -= _size;
		}

		public void SetJumpNumber( int _number )
		{
			JumpNumber = _number;
		}
		#endregion

		#region メッセージ・ダイアログ
		/// <summary>
		/// システムメッセージを表示する。_isEventなら閉じるまでイベントを止める。
		/// _isInputCloseなら_time秒後からの入力で、そうでなければ_time秒後に閉じる。
		/// </summary>
		public void SetSystemMessage( bool _isEvent, string[] _texts, bool _isInputClose, float _time )
		{
			SingletonMonoBehaviour<GMessage>.Instance.SetMessage( _texts, _isInputClose, _time );
			// Passing false for _isEvent clears any earlier blocking flag.
			isSysMesEvent = _isEvent;
		}

		public void SetConsumeUI( bool _isEvent, int _actionKind, int _value, int _valueKind, Action _yes = null, Action _no = null )
		{
			ConsumeUI.Set( _isEvent, _actionKind, _value, _valueKind, _yes, _no );
		}
		#endregion

		#region 点滅
		public void EntryFlash( Image[] _images )
		{
			// Duplicates are kept, and List.Remove takes out one occurrence per call.
			flashList.AddRange( _images );
		}

		/// <summary> 点滅をやめた画像は不透明に戻す </summary>
		public void RemoveFlash( Image[] _images )
		{
			foreach( Image image in _images )
			{
				flashList.Remove( image );
				// Unity's null check also skips images that have been destroyed.
				if( image != null ) SetAlpha( image, 1.0f );
			}
		}

		/// <summary> 登録された画像を点滅させる </summary>
		public void FlashProc()
		{
			// Alpha runs from 0 to 1 with a period of 2π/6, about 1.05 seconds, and every image
			// shares the value so they blink together.
			float alpha = 0.5f + 0.5f * Mathf.Sin( Time.time * FLASH_SPEED );
			// 破棄されたボタンの画像は外す
			flashList.RemoveAll( _image => _image == null );
			foreach( Image image in flashList )
			{
				SetAlpha( image, alpha );
			}
		}

		private static void SetAlpha( Image _image, float _alpha )
		{
			// Color is a struct, so it is copied, changed and assigned back.
			Color color = _image.color;
			color.a = _alpha;
			_image.color = color;
		}
		#endregion
	}
}
