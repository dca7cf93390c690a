/*
 * Keeps one BaseScene per eSceneKind in a dictionary. Registering a kind again replaces the
 * earlier scene. GetScene returns null when the kind is missing and also when the stored scene is
 * not of type T.
 */
using System.Collections.Generic;
using UserScene;

/// <summary>
/// 起動中のシーンの一覧。シーンは開始時に登録され、破棄時に削除される。
/// </summary>
public class SceneManager : SingletonMonoBehaviour<SceneManager>
{
	private Dictionary<eSceneKind, BaseScene> sceneList = new Dictionary<eSceneKind, BaseScene>();

	public void EntrySceneList( BaseScene _scene )
	{
		sceneList[ _scene.SceneKind ] = _scene;
	}

	public void RemoveSceneList( eSceneKind _kind )
	{
		sceneList.Remove( _kind );
	}

	/// <summary> 登録されていないシーンはnull </summary>
	public T GetScene<T>( eSceneKind _kind ) where T : BaseScene
	{
		BaseScene scene;
		sceneList.TryGetValue( _kind, out scene );
		return scene as T;
	}
}
