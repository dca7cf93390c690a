namespace UserUI
{
	/// <summary> 選択系以外のボタンの種類。Item と Skill はシーンのメニューボタン。 </summary>
	public enum eButtonUniquType
	{
		None,
		Back,
		Skill_Use,
		HeroPointCharge,
		Billing_Shop,
		Billing_Check,
		Item,
		Skill,
	}
}
