/// <summary> ハードキー(Z, X, 矢印キー) </summary>
public enum eHardKeyKind
{
	A,
	B,
	L_AxisU,
	L_AxisD,
	L_AxisL,
	L_AxisR,
}
