namespace UserLibrary
{
	/// <summary>
	/// 選択ウィンドウの状態。このシーンでは開くものがない。
	/// </summary>
	public class GSelect
	{
		public bool IsProc { get; set; }

		/// <summary> 選択ウィンドウが開いているか </summary>
		public bool IsCheckProc()
		{
			return IsProc;
		}
	}
}
