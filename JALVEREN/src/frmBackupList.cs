/*
 * Main window that lists the backup settings. items_ holds the list last read by
 * LBackupItem.LoadSettings, and each row's Tag points back to its LBackupItem, which SelectedItem
 * reads. Add and edit open frmBackupSetting with CheckSameName as its duplicate-title test; on OK
 * the list is reloaded, the count saved and a settings change sent. Delete removes the setting,
 * renumbers the remaining ones and reloads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JALVEREN
{
	/// <summary>
	/// メイン画面: バックアップ設定の一覧と追加・編集・削除・今すぐ実行
	/// </summary>
	internal partial class frmBackupList : Form
	{
		private List<LBackupItem> items_ = new List<LBackupItem>();

		public frmBackupList()
		{
			InitializeComponent();
			this.Text = LBackupConst.AppTitle;
		}

		private LBackupItem SelectedItem
		{
			get
			{
				// The first selected row is returned, or null when none is selected; the Tag set
				// in LoadList holds the LBackupItem.
				return lvwList.SelectedItems.Count > 0 ? (LBackupItem)lvwList.SelectedItems[0].Tag : null;
			}
		}

		/// <summary>
		/// レジストリから読み直して一覧を表示する
		/// </summary>
		private void LoadList()
		{
			items_ = LBackupItem.LoadSettings();
			lvwList.Items.Clear();
			foreach (var item in items_)
			{
				lvwList.Items.Add(new ListViewItem(new string[] { item.Name, item.ScheduleStr, item.ScheduleStatus }) { Tag = item });
			}
			// Clearing the rows also clears the selection, so after every reload Edit, Delete and
			// Run start out disabled.
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			bool selected = SelectedItem != null;
			btnEdit.Enabled = selected;
			btnDelete.Enabled = selected;
			btnRun.Enabled = selected;
		}

		/// <summary>
		/// 他の設定が同じタイトルを使っていればtrue
		/// </summary>
		private bool CheckSameName(string name, int index)
		{
			// The item's own index is left out, so an edited item can keep its title: editing
			// KeyIndex 2 named "A" does not match itself, but another item named "A" does.
			return items_.Exists(item => item.Name == name && item.KeyIndex != index);
		}

		private void ShowSetting(LBackupItem item)
		{
			using (frmBackupSetting frm = new frmBackupSetting() { BackupItem = item, CheckSameName = CheckSameName })
			{
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					LoadList();
					// The count is saved after the reload, so a newly added item is included in
					// it.
					LBackupItem.SaveItemNum(items_.Count);
					LBackupUtil.NotifyChangeSettings();
				}
			}
		}

		private void frmBackupList_Load(object sender, EventArgs e)
		{
			LoadList();
		}

		private void lvwList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// A new item takes the next index after the loaded ones; with three items it gets
			// KeyIndex 3.
			ShowSetting(new LBackupItem() { KeyIndex = items_.Count });
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (SelectedItem != null)
			{
				ShowSetting(SelectedItem);
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			LBackupItem item = SelectedItem;
			if (item == null)
			{
				return;
			}
			LBackupItem.DeleteSetting(item.Id);
			items_.Remove(item);
			// RenumberSettings gets the list after the removal, so the deleted item is not among
			// those renumbered.
			LBackupItem.RenumberSettings(items_);
			LoadList();
		}

		private void btnRun_Click(object sender, EventArgs e)
		{
			if (SelectedItem != null)
			{
				new LBackupLauncher(SelectedItem).RunCheck(this);
				// The list is reloaded after the run so the status column shows the new state.
				LoadList();
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
