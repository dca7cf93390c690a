/*
 * Holds small static helpers: a coroutine that waits a given number of frames and then calls an
 * action, the ratio of the real screen size to the design size, and an ordinal EndsWith extension.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary> 汎用処理 </summary>
public static class Util
{
	/// <summary> デザイン時の画面サイズ(EnemyCreatorの横一列と同じ) </summary>
	public const float DESIGN_WIDTH = 1334.0f;
	private const float DESIGN_HEIGHT = 750.0f;

	/// <summary> 指定フレーム待ってから処理する(コルーチン) </summary>
	public static IEnumerator DelayMethodFrame( int _frame, Action _action )
	{
		// A _frame of 0 or less runs the action on the first step, without waiting.
		for( int i = 0; i < _frame; i++ )
		{
			yield return null;
		}
		_action();
	}

	/// <summary> デザイン時の画面サイズに対する実際の画面サイズの比率 </summary>
	public static Vector2 GetRealScreenRate()
	{
		// For example, a 667×375 screen gives (0.5, 0.5).
		return new Vector2( Screen.width / DESIGN_WIDTH, Screen.height / DESIGN_HEIGHT );
	}

	/// <summary> カルチャに左右されないEndsWith </summary>
	public static bool CustomEndsWith( this string _str, string _value )
	{
		// Compares by character code, so the result does not change with the device's culture.
		return _str.EndsWith( _value, StringComparison.Ordinal );
	}
}
