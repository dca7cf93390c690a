/// <summary> キャラクターの種類 </summary>
public enum eCharacterKind
{
	Main,	// プレイヤー(パーティーリーダー)
	Sub,	// パーティーのサブプレイヤー
	Npc,	// NPC
}
