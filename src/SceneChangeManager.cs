/// <summary> シーン遷移の状態。遷移するまではfalse。 </summary>
public class SceneChangeManager : SingletonMonoBehaviour<SceneChangeManager>
{
	/// <summary>
	/// A plain flag that this class never changes itself.
	/// </summary>
	public bool IsNowSceneChange { get; set; }
}
