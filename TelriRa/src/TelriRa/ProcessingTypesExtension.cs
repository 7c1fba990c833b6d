using System.Collections.Generic;

namespace TelriRa
{
	/// <summary>
	/// Maps each ProcessingTypes value to the name shown in the dialogs.
	/// </summary>
	public static class ProcessingTypesExtension
	{
		private static Dictionary<ProcessingForm.ProcessingTypes, string> ProcessingTypesText = new Dictionary<ProcessingForm.ProcessingTypes, string>()
		{
			{ ProcessingForm.ProcessingTypes.Download, "ダウンロード" },
			{ ProcessingForm.ProcessingTypes.Delete, "削除" }
		};
		/// <summary>
		/// 処理名の表示名返却
		/// </summary>
		/// <param name="type">処理の種類</param>
		/// <returns>表示名</returns>
		public static string DisplayName(this ProcessingForm.ProcessingTypes type)
		{
			return ProcessingTypesText[type];
		}
	}
}
