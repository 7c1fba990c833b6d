/*
 * Shows a waiting dialog for a running Process. The timer checks HasExited on each tick and closes
 * the form once the process has ended. Closing the form early leaves the process alone.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace JALVEREN
{
	/// <summary>
	/// 今すぐ実行の子プロセスが終わるまで表示する待機ダイアログ。閉じてもバックアップは続行される。
	/// </summary>
	internal partial class frmWait : Form
	{
		private readonly Process process_;

		public frmWait(Process process, Guid id)
		{
			InitializeComponent();
			process_ = process;
			LBackupItem item = LBackupItem.LoadSetting(id);
			if (item != null)
			{
				// The title is put in front of the designer text, so a setting named "Docs" reads
				// 「Docs」 followed by the message.
				lblMessage.Text = string.Format("「{0}」{1}", item.Name, lblMessage.Text);
			}
		}

		private void tmrWatch_Tick(object sender, EventArgs e)
		{
			if (process_.HasExited)
			{
				tmrWatch.Enabled = false;
				this.Close();
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
