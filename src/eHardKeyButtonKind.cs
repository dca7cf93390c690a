/// <summary> ハードキーで操作するボタンのグループ </summary>
public enum eHardKeyButtonKind
{
	Common_Item_List,
	Common_Item_Sel,
	Common_Skill_List,
	Comon_Consume_Top,
	Comon_Consume_ShowOnly,
	Comon_Consume_ShopDialog,
}
