/// <summary> ロードの状態。ロードするまではfalse。 </summary>
public class LoadingManager : SingletonMonoBehaviour<LoadingManager>
{
	public bool IsNowLoading { get; set; }
}
