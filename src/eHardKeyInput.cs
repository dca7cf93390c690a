/// <summary> ハードキーの入力の種類 </summary>
public enum eHardKeyInput
{
	Down,
}
