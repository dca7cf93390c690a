/*
 * A generic singleton message window that is shown by activating its text object. SetMessage shows
 * the locale texts and sets waitEnd, and Update ignores the window until that time. After it, the
 * window closes at once, or, when input closing is set, on the next A press or click that
 * CheckCustomScript accepts, so derived classes can hold it open. Awake hides it at start.
 */
using UnityEngine;

namespace FrameWork
{
	/// <summary>
	/// メッセージウィンドウ。ロケールの組の文字列を表示し、待ち時間の後に閉じる。
	/// 入力で閉じる設定なら、待ち時間の後のAボタンかクリックで閉じる。
	/// </summary>
	public class AdventureMessage<T> : SingletonMonoBehaviour<T> where T : AdventureMessage<T>
	{
		[SerializeField, Tooltip( "メッセージを表示するウィンドウのテキスト" )]
		private LocaleText messageText;

		private bool isInputClose;
		private float waitEnd;

		/// <summary> ウィンドウが開いているか </summary>
		public bool IsOpen
		{
			get { return messageText.gameObject.activeSelf; }
		}

		protected void Awake()
		{
			messageText.gameObject.SetActive( false );
		}

		/// <summary> メッセージを表示する。_timeは閉じられるまで(入力で閉じない場合は閉じるまで)の秒数。 </summary>
		public void SetMessage( string[] _texts, bool _isInputClose, float _time )
		{
			messageText.gameObject.SetActive( true );
			messageText.SetLocaleText( true, _texts );
			isInputClose = _isInputClose;
			// For example, _time 2 at Time.time 10 makes the window closable from 12 onward.
			waitEnd = Time.time + _time;
		}

		protected void Update()
		{
			if( !IsOpen || waitEnd > Time.time )
			{
				return;
			}

			if( isInputClose )
			{
				HardKeyManager hkMng = SingletonMonoBehaviour<HardKeyManager>.Instance;
				bool isInput = hkMng.GetInputKey( eHardKeyKind.A, eHardKeyInput.Down ) || SingletonMonoBehaviour<TouchManager>.Instance.GetTouch( TouchManager.eTouchState.Clicked );
				if( !isInput || !CheckCustomScript( true ) )
				{
					return;
				}
				// 閉じたAボタンを他の処理で読まないようにする
				hkMng.SetInputKeyDelay();
			}
			messageText.gameObject.SetActive( false );
		}

		/// <summary> メッセージを進めるかどうか(派生クラスで独自の判定をする) </summary>
		public virtual bool CheckCustomScript( bool _isGoNext )
		{
			return _isGoNext;
		}
	}
}
