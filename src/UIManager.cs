/*
 * Holds the canvases, indexed by eUIKind, and collects the button events of the current frame.
 * Button handlers call the Set methods, readers call the Get methods during Update, and LateUpdate
 * clears the events, so each press is seen for one frame only. The Set methods ignore input until
 * EventSystemLoadAfterEnable has waited its frames, so a caller must run it as a coroutine.
 */
using System.Collections;
using UnityEngine;
using UserUI;

/// <summary>
/// キャンバスとボタンイベントの管理。ボタンのonClickが今フレームのイベントを登録し、LateUpdateで消す。
/// </summary>
public class UIManager : SingletonMonoBehaviour<UIManager>
{
	/// <summary> イベントシステムを有効にするまでのフレーム数 </summary>
	private const int EVENT_SYSTEM_WAIT_FRAME = 3;

	/// <summary>
	/// GetUI indexes this array by the int value of eUIKind, so the order must match that enum.
	/// </summary>
	[SerializeField, Tooltip( "eUIKindの順に並べたキャンバス" )]
	private GameObject[] canvases;

	/// <summary>
	/// -1 means that no select button was pressed this frame.
	/// </summary>
	private int buttonEventSelect = -1;
	private eButtonUniquType buttonEventUnique = eButtonUniquType.None;
	private bool isButtonEventYesNo;
	private bool buttonEventYes;
	private bool isEventSystemEnable;

	/// <summary> 現在選択中のボタン </summary>
	public GameObject ButtonSelectListObject { get; set; }

	private void LateUpdate()
	{
		// LateUpdate runs after every Update, so readers in Update still see the press.
		// buttonEventYes is not reset, but it is read only while isButtonEventYesNo is true.
		buttonEventSelect = -1;
		buttonEventUnique = eButtonUniquType.None;
		isButtonEventYesNo = false;
	}

	private GameObject GetUI( eUIKind _kind )
	{
		return canvases[ (int)_kind ];
	}

	/// <summary> キャンバス内のパスにある部品。なければnull。 </summary>
	public T GetUIChild<T>( eUIKind _kind, string _path )
	{
		Transform child = GetUI( _kind ).transform.Find( _path );
		// A missing path returns default(T), which is null for component types.
		return child == null ? default( T ) : child.GetComponent<T>();
	}

	public void SetUIActive( eUIKind _kind, bool _isActive )
	{
		GetUI( _kind ).SetActive( _isActive );
	}

	public void SetUIChildActive( eUIKind _kind, string _path, bool _isActive )
	{
		// Unlike GetUIChild, this method needs the path to exist.
		GetUI( _kind ).transform.Find( _path ).gameObject.SetActive( _isActive );
	}

	#region ボタンイベント
	public void SetButtonEventSelect( int _number )
	{
		// Presses made before the enable are dropped, not queued.
		if( isEventSystemEnable ) buttonEventSelect = _number;
	}

	public void SetButtonEventUnique( int _type )
	{
		if( isEventSystemEnable ) buttonEventUnique = (eButtonUniquType)_type;
	}

	public void SetButtonEventYesNo( bool _isYes )
	{
		if( !isEventSystemEnable ) return;
		isButtonEventYesNo = true;
		buttonEventYes = _isYes;
	}

	/// <summary> 今フレームに押された選択ボタンの番号。なければ-1。 </summary>
	public int GetButtonEventSelect()
	{
		return buttonEventSelect;
	}

	public eButtonUniquType GetButtonEventUnique()
	{
		return buttonEventUnique;
	}

	/// <summary> yes/noボタンが押されていればtrueを返し、_isYesに結果を入れる。 </summary>
	public bool IsButtonEventYesNo( ref bool _isYes )
	{
		if( !isButtonEventYesNo ) return false;
		_isYes = buttonEventYes;
		return true;
	}
	#endregion

	public bool IsEventSystemEnable()
	{
		return isEventSystemEnable;
	}

	/// <summary> シーン開始から数フレーム後にイベントシステムを有効にする(コルーチン) </summary>
	public IEnumerator EventSystemLoadAfterEnable()
	{
		// Each yield waits one frame, so the flag becomes true three frames after the coroutine
		// starts.
		for( int i = 0; i < EVENT_SYSTEM_WAIT_FRAME; i++ )
		{
			yield return null;
		}
		// Nothing in this class sets the flag back to false.
		isEventSystemEnable = true;
	}
}
