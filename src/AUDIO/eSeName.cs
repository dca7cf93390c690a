namespace AUDIO
{
	/// <summary> SEの名前。メンバー名がそのままクリップのキーになる。 </summary>
	public enum eSeName
	{
		Decide,
		Cansel,
		Treasure,
	}
}
