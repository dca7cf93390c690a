using UnityEngine;

/// <summary>
/// シーンに一つだけ置くMonoBehaviourの取得用。見つけたインスタンスはキャッシュし、破棄されていたら探し直す。
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	/// <summary>
	/// Each T has its own static field, because statics belong to each closed generic type.
	/// </summary>
	private static T instance;

	public static T Instance
	{
		get
		{
			if( instance == null )
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
