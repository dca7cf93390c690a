/*
 * Specializes the generic AdventureMessage base with itself as the type argument and adds no
 * message behavior of its own. Awake hands initialization to the base, and the custom-script check
 * never holds a message back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DataManager;
using FrameWork;

namespace UserLibrary
{
	public class GMessage : AdventureMessage<GMessage>
	{
		//=================================================================
		// 汎用メッセージ定義
		//=================================================================

		//====================================================================
		// 初期化処理＋その他初期化、インスタンス取得処理群
		//====================================================================
		//--------------------------------------------------------------------
		// Use this for initialization
		protected void Awake()
		{
			base.Awake();
		}

		//==================================================================
		// 定義：非カスタムチェック用スクリプト
		// 戻値：bool		:true 	メッセージを進める
		// 			   			false 	メッセージを進めない（カスタムスクリプト内で進める）		
		//==================================================================
		public override bool CheckCustomScript(bool _isGoNext)
		{
			// Returns true whatever _isGoNext holds, so every message advances on the normal path
			// and none waits for a custom script.
			return true;
		}
	}
}
