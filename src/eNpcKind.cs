/// <summary> NPCの種類 </summary>
public enum eNpcKind
{
	Normal,
	Treasure,
}
