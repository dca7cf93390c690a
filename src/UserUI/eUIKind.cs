namespace UserUI
{
	/// <summary> UIManagerのキャンバスの番号 </summary>
	public enum eUIKind
	{
		Canvas_List_Item,
		Canvas_Battle_Skill,
		Canvas_HeroPoint,
	}
}
