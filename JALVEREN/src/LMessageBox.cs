/*
 * Passes straight to MessageBox.Show with an owner window, so the box is modal to that window and
 * shown over it.
 */
using System.Windows.Forms;

namespace JALVEREN
{
	/// <summary>
	/// オーナーウィンドウの上に表示するメッセージボックス
	/// </summary>
	static class LMessageBox
	{
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
