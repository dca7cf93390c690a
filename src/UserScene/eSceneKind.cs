namespace UserScene
{
	/// <summary> シーンの種類 </summary>
	public enum eSceneKind
	{
		Battle,
		Field,
	}
}
