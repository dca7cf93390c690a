using UnityEngine;

/// <summary> タッチ(クリック)の取得 </summary>
public class TouchManager : SingletonMonoBehaviour<TouchManager>
{
	public enum eTouchState
	{
		Clicked,
	}

	/// <summary> このフレームでクリックされたか </summary>
	public bool GetTouch( eTouchState _state )
	{
		return Input.GetMouseButtonDown( 0 );
	}

	/// <summary> このフレームのクリックが範囲内(スクリーン座標)か </summary>
	public bool GetTouch( eTouchState _state, Rect _rect )
	{
		return GetTouch( _state ) && _rect.Contains( Input.mousePosition );
	}
}
