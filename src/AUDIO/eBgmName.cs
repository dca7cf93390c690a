namespace AUDIO
{
	/// <summary> BGMの名前。メンバー名がそのままクリップのキーになる。 </summary>
	public enum eBgmName
	{
		Field,
		Battle,
	}
}
