/*
 * Edits one backup job in a modal dialog. On load it fills the enum combos and the destination
 * drive list, then ToControl copies BackupItem into the controls; on OK, ValidateItem checks the
 * input, ToItem copies the controls back, and the item saves itself. Setting the source path lists
 * its subfolders in a grid and sums the files directly inside it. A background thread then
 * computes each subfolder's size recursively and posts updates to the UI thread, which recomputes
 * the full total and the total without excluded folders. The worker and the UI share
 * currentFilesSize_, the folder items and threadStop_, and BackupItem must be set before the form
 * loads.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JALVEREN
{
	internal partial class frmBackupSetting : Form
	{
		/// <summary>
		/// Bytes of the files directly inside the source folder, not its subfolders; it seeds both
		/// totals in UpdateSrcFolderSize.
		/// </summary>
		private long currentFilesSize_;
		/// <summary>
		/// The thread running UpdateDirectorySize; null before the first start and after each join.
		/// </summary>
		private Thread threadSizeUpdate_;
		/// <summary>
		/// Polled by the worker between files and between folders; setting it true makes the worker
		/// return early so a join finishes soon.
		/// </summary>
		private bool threadStop_;

		/// <summary>
		/// Answers whether a title is already in use, given the title and the edited item's
		/// KeyIndex.
		/// </summary>
		public delegate bool FuncCheckSameName(string name, int index);

		public frmBackupSetting()
		{
			InitializeComponent();
		}

		public LBackupItem BackupItem { get; set; }
		public FuncCheckSameName CheckSameName { get; set; }

		/// <summary>
		/// The dialog closes with OK only after validation passes and the item is saved; on failure
		/// the form stays open with the user's input intact.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!ValidateItem())
			{
				return;
			}
			ToItem();
			BackupItem.SaveSetting();
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The checks run in order and the first failure shows a message and returns false. An
		/// empty title is filled before the duplicate check. For example, source "C:\data" with
		/// destination "C:" fails the same-drive check because the path starts with "C:".
		/// </summary>
		private bool ValidateItem()
		{
			if (string.IsNullOrEmpty(txtSrcPath.Text))
			{
				LMessageBox.Show(this, "バックアップ元を指定してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if (!LBackupUtil.CheckDriveFormat(txtSrcPath.Text) ||
				!LBackupUtil.CheckDriveFormat(cboDstDrive.Text))
			{
				LMessageBox.Show(this, "バックアップ元の指定に問題があります。\nNTFS形式でフォーマットされたハードディスクを指定してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if (txtSrcPath.Text.StartsWith(cboDstDrive.Text))
			{
				LMessageBox.Show(this, "バックアップ先にバックアップ元と同じドライブは指定できません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			bool hasIgnore = false;
			foreach (DataGridViewRow row in dgrSrc.Rows)
			{
				var lfol = row.DataBoundItem as LFolderItem;
				if (lfol.Ignore)
				{
					hasIgnore = true;
					break;
				}
			}

			// This pass runs only when at least one subfolder is excluded, and it rejects each
			// included subfolder whose directory is a reparse point, naming that folder.
			if (hasIgnore)
			{
				foreach (DataGridViewRow row in dgrSrc.Rows)
				{
					LFolderItem lfol = row.DataBoundItem as LFolderItem;
					if (!lfol.Ignore)
					{
						DirectoryInfo dirInfo = new DirectoryInfo(lfol.Path);
						if ((dirInfo.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint)
						{
							if (CheckReparsePoint(dirInfo.Name))
							{
								LMessageBox.Show(this, string.Format("バックアップ元に再解析ポイントが含まれています。\n「{0}」はバックアップできません。\nバックアップ対象から除外してください。", lfol.Name), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return false;
							}
						}
					}
				}
			}

			if (string.IsNullOrEmpty(txtName.Text))
			{
				// The title falls back to the source path, cut to 30 characters to match the text
				// box's MaxLength.
				txtName.Text = txtSrcPath.Text;
				if (txtName.Text.Length > 30)
				{
					txtName.Text = txtName.Text.Substring(0, 30);
				}
			}

			// The duplicate check is skipped when no callback was supplied.
			if (CheckSameName != null && CheckSameName(txtName.Text, BackupItem.KeyIndex))
			{
				LMessageBox.Show(this, "指定されたタイトルは、既に登録されています。\n同じタイトルは登録できません。\n設定を確認してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		private bool CheckReparsePoint(string path)
		{
			return true;
		}



		/// <summary>
		/// Adds every value of TEnum in declaration order and selects the first. The items are the
		/// enum values themselves, so SelectedItem can be cast back and assigned from BackupItem
		/// directly. Selecting index 0 raises the change events, so the schedule panels and the
		/// retry panel get their state at once.
		/// </summary>
		private void InitCombo<TEnum>(ComboBox combo)
			where TEnum : IConvertible
		{
			combo.Items.Clear();
			foreach (var value in System.Enum.GetValues(typeof(TEnum)))
			{
				combo.Items.Add(value);
			}

			if (combo.Items.Count > 0)
			{
				combo.SelectedIndex = 0;
			}
		}

		private void frmBackupSetting_Load(object sender, EventArgs e)
		{
			// The combos are filled before ToControl so that its SelectedItem assignments find
			// matching items.
			InitCombo<LBackupConst.BackupType>(cboBackupType);
			InitCombo<LBackupConst.RetryType>(cboRetryType);
			InitCombo<LBackupConst.Month>(cboMonthlyMonth);
			InitCombo<LBackupConst.Day>(cboMonthlyDay);

			// Shows the totals for the still empty grid, where only currentFilesSize_ (0 at this
			// point) counts.
			UpdateSrcFolderSize();

			cboDstDrive.Items.Clear();
			// Only ready fixed or removable drives that pass the format check are listed, without
			// the trailing backslash; for example, "D:\" becomes "D:".
			foreach (DriveInfo drive in System.IO.DriveInfo.GetDrives())
			{
				if (drive.IsReady)
				{
					if (drive.DriveType == DriveType.Fixed ||
						drive.DriveType == DriveType.Removable)
					{
						if (LBackupUtil.CheckDriveFormat(drive.Name))
						{
							cboDstDrive.Items.Add(drive.Name.Replace("\\", ""));
						}
					}
				}
			}
			// With no qualifying drive the list is empty and index 0 is out of range.
			cboDstDrive.SelectedIndex = 0;

			// Setting txtSrcPath.Text in ToControl fires txtSrcPath_TextChanged, which builds the
			// grid and starts the size worker.
			ToControl();
		}

		/// <summary>
		/// Stops and waits for the size worker the same way a path change does.
		/// </summary>
		private void frmBackupSetting_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (threadSizeUpdate_ != null)
			{
				threadStop_ = true;
				threadSizeUpdate_.Join();
				threadSizeUpdate_ = null;
			}
		}

		private void ToControl()
		{
			txtName.Text = BackupItem.Name;
			txtSrcPath.Text = BackupItem.Src;
			// An item with no destination gets the first listed drive.
			if (string.IsNullOrEmpty(BackupItem.Dst))
			{
				cboDstDrive.SelectedIndex = 0;
			}
			else
			{
				cboDstDrive.Text = BackupItem.Dst;
			}
			cboBackupType.SelectedItem = BackupItem.BackupType;
			// Both pickers take the same stored value; one shows its date and the other its time.
			dtmOnetimeDay.Value = BackupItem.OnetimeDate;
			dtmOnetimeTime.Value = BackupItem.OnetimeDate;
			dtmEverydayTime.Value = BackupItem.EverydayTime;

			dtmWeeklySun.Value = BackupItem.WeeklyTimeSun;
			dtmWeeklyMon.Value = BackupItem.WeeklyTimeMon;
			dtmWeeklyTue.Value = BackupItem.WeeklyTimeTue;
			dtmWeeklyWed.Value = BackupItem.WeeklyTimeWed;
			dtmWeeklyThu.Value = BackupItem.WeeklyTimeThu;
			dtmWeeklyFri.Value = BackupItem.WeeklyTimeFri;
			dtmWeeklySat.Value = BackupItem.WeeklyTimeSat;
			chkWeeklySun.Checked = BackupItem.WeeklyEnableSun;
			chkWeeklyMon.Checked = BackupItem.WeeklyEnableMon;
			chkWeeklyTue.Checked = BackupItem.WeeklyEnableTue;
			chkWeeklyWed.Checked = BackupItem.WeeklyEnableWed;
			chkWeeklyThu.Checked = BackupItem.WeeklyEnableThu;
			chkWeeklyFri.Checked = BackupItem.WeeklyEnableFri;
			chkWeeklySat.Checked = BackupItem.WeeklyEnableSat;

			cboMonthlyMonth.SelectedItem = BackupItem.MonthlyMonth;
			cboMonthlyDay.SelectedItem = BackupItem.MonthlyDay;
			dtmMonthlyTime.Value = BackupItem.MonthlyTime;

			cboRetryType.SelectedItem = BackupItem.RetryType;
			txtRetryNum.Value = BackupItem.RetryNum;
		}

		/// <summary>
		/// Drops the seconds so a stored time falls on a whole minute, e.g. 11:20:17 becomes
		/// 11:20:00; milliseconds are kept.
		/// </summary>
		private DateTime GetSaveDate(DateTime dt)
		{
			if (0 < dt.Second)
			{
				dt = dt.AddSeconds(-dt.Second);
			}
			return dt;
		}


		private void ToItem()
		{
			BackupItem.Name = txtName.Text;
			BackupItem.Src = txtSrcPath.Text;
			BackupItem.Dst = cboDstDrive.Text;
			// The exclusion list is rebuilt from the grid's check boxes and stores folder names,
			// not full paths.
			BackupItem.IgnorFolders.Clear();
			foreach (DataGridViewRow row in dgrSrc.Rows)
			{
				LFolderItem item = row.DataBoundItem as LFolderItem;
				if (item.Ignore)
				{
					BackupItem.IgnorFolders.Add(item.Name);
				}
			}
			BackupItem.BackupType = (LBackupConst.BackupType)cboBackupType.SelectedItem;
			// The date comes from the day picker and the hour and minute from the time picker,
			// with seconds set to 0.
			BackupItem.OnetimeDate = new DateTime(dtmOnetimeDay.Value.Year, dtmOnetimeDay.Value.Month, dtmOnetimeDay.Value.Day
										, dtmOnetimeTime.Value.Hour, dtmOnetimeTime.Value.Minute, 0);

			BackupItem.EverydayTime = GetSaveDate(dtmEverydayTime.Value);

			BackupItem.WeeklyTimeSun = GetSaveDate(dtmWeeklySun.Value);
			BackupItem.WeeklyTimeMon = GetSaveDate(dtmWeeklyMon.Value);
			BackupItem.WeeklyTimeTue = GetSaveDate(dtmWeeklyTue.Value);
			BackupItem.WeeklyTimeWed = GetSaveDate(dtmWeeklyWed.Value);
			BackupItem.WeeklyTimeThu = GetSaveDate(dtmWeeklyThu.Value);
			BackupItem.WeeklyTimeFri = GetSaveDate(dtmWeeklyFri.Value);
			BackupItem.WeeklyTimeSat = GetSaveDate(dtmWeeklySat.Value);
			BackupItem.WeeklyEnableSun = chkWeeklySun.Checked;
			BackupItem.WeeklyEnableMon = chkWeeklyMon.Checked;
			BackupItem.WeeklyEnableTue = chkWeeklyTue.Checked;
			BackupItem.WeeklyEnableWed = chkWeeklyWed.Checked;
			BackupItem.WeeklyEnableThu = chkWeeklyThu.Checked;
			BackupItem.WeeklyEnableFri = chkWeeklyFri.Checked;
			BackupItem.WeeklyEnableSat = chkWeeklySat.Checked;

			BackupItem.MonthlyMonth = (LBackupConst.Month)cboMonthlyMonth.SelectedItem;
			BackupItem.MonthlyDay = (LBackupConst.Day)cboMonthlyDay.SelectedItem;
			BackupItem.MonthlyTime = GetSaveDate(dtmMonthlyTime.Value);

			BackupItem.RetryType = (LBackupConst.RetryType)cboRetryType.SelectedItem;
			BackupItem.RetryNum = (int)txtRetryNum.Value;
		}

		private void btnSrcRef_Click(object sender, EventArgs e)
		{
			using (FolderBrowser folderDlg = new FolderBrowser())
			{
				folderDlg.StartLocation = FolderBrowser.FolderID.MyComputer;
				// The path is taken only when the dialog returns OK and the folder exists;
				// assigning it triggers the grid rebuild.
				if (folderDlg.ShowDialog() == DialogResult.OK &&
					Directory.Exists(folderDlg.DirectoryPath))
				{
					txtSrcPath.Text = folderDlg.DirectoryPath;
				}
			}
		}

		private void cboBackupType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Shows only the panel for the chosen trigger so the flow panel lays out just that
			// one. A value not listed here leaves visibility unchanged.
			switch ((LBackupConst.BackupType)cboBackupType.SelectedItem)
			{
				case LBackupConst.BackupType.OneTime:
					pnlOnetime.Visible = true;
					pnlEveryday.Visible = false;
					pnlWeekly.Visible = false;
					pnlMonthly.Visible = false;
					break;

				case LBackupConst.BackupType.EveryDay:
					pnlOnetime.Visible = false;
					pnlEveryday.Visible = true;
					pnlWeekly.Visible = false;
					pnlMonthly.Visible = false;
					break;

				case LBackupConst.BackupType.Weekly:
					pnlOnetime.Visible = false;
					pnlEveryday.Visible = false;
					pnlWeekly.Visible = true;
					pnlMonthly.Visible = false;
					break;

				case LBackupConst.BackupType.Monthly:
					pnlOnetime.Visible = false;
					pnlEveryday.Visible = false;
					pnlWeekly.Visible = false;
					pnlMonthly.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Skips reparse-point folders entirely, so linked folders are neither counted nor
		/// followed. A folder whose files or subfolders cannot be listed adds 0 for that part. A
		/// stop request ends both loops early and returns a partial sum.
		/// </summary>
		private long GetDirectorySize(DirectoryInfo dirInfo)
		{
			long size = 0;

			if ((dirInfo.Attributes & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint)
			{
				try
				{
					foreach (var file in dirInfo.GetFiles())
					{
						size += file.Length;
						if (threadStop_)
						{
							break;
						}
					}
				}
				catch
				{
					// アクセス拒否等の場合、数えない。
				}

				try
				{
					foreach (var fol in dirInfo.GetDirectories())
					{
						size += GetDirectorySize(fol);
						if (threadStop_)
						{
							break;
						}
					}
				}
				catch
				{
					// アクセス拒否等の場合、数えない。
				}
			}
			return size;
		}

		private bool CheckIgnore(string name)
		{
			// This is an exact, case-sensitive comparison of a subfolder name against the stored
			// exclusions.
			foreach (var ignorFolder in BackupItem.IgnorFolders)
			{
				if (name == ignorFolder)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Any running worker is stopped and joined first, so the grid is never rebuilt under it,
		/// and threadStop_ is cleared only after the join, because clearing it earlier would let
		/// the old worker keep going. Then the grid and the own-files total are rebuilt.
		/// </summary>
		private void txtSrcPath_TextChanged(object sender, EventArgs e)
		{
			if (threadSizeUpdate_ != null)
			{
				threadStop_ = true;
				threadSizeUpdate_.Join();
				threadSizeUpdate_ = null;
			}
			threadStop_ = false;
			Cursor.Current = Cursors.WaitCursor;
			lFolderItemBindingSource.Clear();
			currentFilesSize_ = 0;
			// A missing or unlistable path leaves the grid empty and the own-files total at 0.
			if (Directory.Exists(txtSrcPath.Text))
			{
				try
				{
					var dirInfo = new DirectoryInfo(txtSrcPath.Text);
					foreach (var fol in dirInfo.GetDirectories())
					{
						lFolderItemBindingSource.Add(new LFolderItem() { Name = fol.Name, Path = fol.FullName, Ignore = CheckIgnore(fol.Name) });
					}
					foreach (var file in dirInfo.GetFiles())
					{
						currentFilesSize_ += file.Length;
					}
				}
				catch
				{
					// アクセス拒否等の場合、読み込まない。
				}
			}
			// At this point the totals contain only the source folder's own files, because no
			// subfolder size is known yet.
			UpdateSrcFolderSize();
			Cursor.Current = Cursors.Default;

			// A worker is started even for an empty grid; it then ends at once.
			threadSizeUpdate_ = new Thread(UpdateDirectorySize);
			threadSizeUpdate_.Start();
		}

		private void UpdateDirectorySize()
		{
			// The worker reads the folder items, never the grid; the grid rows follow the items'
			// order.
			MethodInvoker cb = null;
			foreach (LFolderItem lfol in lFolderItemBindingSource)
			{
				DirectoryInfo dirInfo = new DirectoryInfo(lfol.Path);
				// The size is stored on the item before the repaint is posted, so the repaint and
				// the totals see it. A stop request skips the post for the folder just measured.
				lfol.Size = GetDirectorySize(dirInfo);
				if (threadStop_)
				{
					break;
				}

				if (cb == null)
				{
					// The delegate is created once and reused for every folder.
					cb = () =>
					{
						dgrSrc.InvalidateColumn(sizeDataGridViewTextBoxColumn.Index);
						UpdateSrcFolderSize();
					};
				}
				// BeginInvoke runs the cell and total update on the UI thread without blocking the
				// worker, so a UI thread that is joining the worker never waits on it.
				this.BeginInvoke(cb);
			}
		}


		/// <summary>
		/// Both totals start from the source folder's own files, and a folder whose Size is below 1
		/// (not measured yet or empty) adds nothing. For example, own files 100, folder A 400 and
		/// excluded folder B 200 give a total of 700 and a selected size of 500.
		/// </summary>
		private void UpdateSrcFolderSize()
		{
			long allSize = currentFilesSize_;
			long ignoreSize = currentFilesSize_;
			foreach (DataGridViewRow row in dgrSrc.Rows)
			{
				var lfol = row.DataBoundItem as LFolderItem;
				if (1 <= lfol.Size)
				{
					allSize += lfol.Size;
					if (!lfol.Ignore)
					{
						ignoreSize += lfol.Size;
					}
				}
			}

			lblSrcSize.Text = LBackupUtil.GetSizeStr(allSize);
			lblSrcSelectSize.Text = LBackupUtil.GetSizeStr(ignoreSize);
		}

		private void dgrSrc_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Commits a check-box click at once, so CellValueChanged fires without leaving the
			// cell and the totals update immediately.
			if (dgrSrc.CurrentCellAddress.X == dgrSrc.Columns[ignoreDataGridViewCheckBoxColumn.Name].Index)
			{
				if (dgrSrc.IsCurrentCellDirty)
				{
					dgrSrc.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
			}
		}

		private void dgrSrc_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Header events carry row index -1 and are ignored.
			if (0 <= e.RowIndex)
			{
				if (e.ColumnIndex == dgrSrc.Columns[ignoreDataGridViewCheckBoxColumn.Name].Index)
				{
					UpdateSrcFolderSize();
				}
			}
		}

		private void cboRetryType_SelectedValueChanged(object sender, EventArgs e)
		{
			// The retry count can be edited only when a retry mode other than Non is chosen.
			if ((LBackupConst.RetryType)cboRetryType.SelectedItem == LBackupConst.RetryType.Non)
			{
				pnlRetryNum.Enabled = false;
			}
			else
			{
				pnlRetryNum.Enabled = true;
			}
		}

		private void cboDstDrive_SelectedValueChanged(object sender, EventArgs e)
		{
			// Shows the free space of the selected drive.
			DriveInfo drive = new DriveInfo(cboDstDrive.Text);
			lblDstSize.Text = LBackupUtil.GetSizeStr(drive.TotalFreeSpace);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Items are removed from the window's system menu by position, highest first, so each
			// deletion leaves the lower positions unchanged.
			const uint MF_BYPOSITION = 0x400;
			IntPtr hSystemMenu = LBackupUtil.GetSystemMenu(this.Handle, false);
			LBackupUtil.DeleteMenu(hSystemMenu, 5u, MF_BYPOSITION);
			LBackupUtil.DeleteMenu(hSystemMenu, 4u, MF_BYPOSITION);
			LBackupUtil.DeleteMenu(hSystemMenu, 3u, MF_BYPOSITION);
			LBackupUtil.DeleteMenu(hSystemMenu, 2u, MF_BYPOSITION);
			LBackupUtil.DeleteMenu(hSystemMenu, 0u, MF_BYPOSITION);
		}
	}
}
