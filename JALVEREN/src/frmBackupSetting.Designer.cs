namespace JALVEREN
{
	partial class frmBackupSetting
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtSrcPath = new System.Windows.Forms.TextBox();
			this.btnSrcRef = new System.Windows.Forms.Button();
			this.dgrSrc = new System.Windows.Forms.DataGridView();
			this.pathDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sizeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ignoreDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.lFolderItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.cboBackupType = new System.Windows.Forms.ComboBox();
			this.dtmEverydayTime = new System.Windows.Forms.DateTimePicker();
			this.cboRetryType = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.chkWeeklySun = new System.Windows.Forms.CheckBox();
			this.flpSchedule = new System.Windows.Forms.FlowLayoutPanel();
			this.pnlOnetime = new System.Windows.Forms.Panel();
			this.label13 = new System.Windows.Forms.Label();
			this.dtmOnetimeTime = new System.Windows.Forms.DateTimePicker();
			this.dtmOnetimeDay = new System.Windows.Forms.DateTimePicker();
			this.pnlEveryday = new System.Windows.Forms.Panel();
			this.pnlWeekly = new System.Windows.Forms.Panel();
			this.chkWeeklySat = new System.Windows.Forms.CheckBox();
			this.chkWeeklyFri = new System.Windows.Forms.CheckBox();
			this.chkWeeklyThu = new System.Windows.Forms.CheckBox();
			this.dtmWeeklySat = new System.Windows.Forms.DateTimePicker();
			this.dtmWeeklyFri = new System.Windows.Forms.DateTimePicker();
			this.chkWeeklyWed = new System.Windows.Forms.CheckBox();
			this.dtmWeeklyThu = new System.Windows.Forms.DateTimePicker();
			this.chkWeeklyTue = new System.Windows.Forms.CheckBox();
			this.dtmWeeklyWed = new System.Windows.Forms.DateTimePicker();
			this.chkWeeklyMon = new System.Windows.Forms.CheckBox();
			this.label31 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.dtmWeeklyTue = new System.Windows.Forms.DateTimePicker();
			this.label25 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.dtmWeeklyMon = new System.Windows.Forms.DateTimePicker();
			this.label30 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.dtmWeeklySun = new System.Windows.Forms.DateTimePicker();
			this.label21 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.pnlMonthly = new System.Windows.Forms.Panel();
			this.dtmMonthlyTime = new System.Windows.Forms.DateTimePicker();
			this.cboMonthlyDay = new System.Windows.Forms.ComboBox();
			this.cboMonthlyMonth = new System.Windows.Forms.ComboBox();
			this.lblSrcPath = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblSrcSize = new System.Windows.Forms.Label();
			this.lblSrcSelectSize = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.txtRetryNum = new System.Windows.Forms.NumericUpDown();
			this.cboDstDrive = new System.Windows.Forms.ComboBox();
			this.grpSrc = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.grpDst = new System.Windows.Forms.GroupBox();
			this.lblDstSize = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.grpSchedule = new System.Windows.Forms.GroupBox();
			this.grpRetry = new System.Windows.Forms.GroupBox();
			this.pnlRetryNum = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dgrSrc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lFolderItemBindingSource)).BeginInit();
			this.flpSchedule.SuspendLayout();
			this.pnlOnetime.SuspendLayout();
			this.pnlEveryday.SuspendLayout();
			this.pnlWeekly.SuspendLayout();
			this.pnlMonthly.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRetryNum)).BeginInit();
			this.grpSrc.SuspendLayout();
			this.grpDst.SuspendLayout();
			this.grpSchedule.SuspendLayout();
			this.grpRetry.SuspendLayout();
			this.pnlRetryNum.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(280, 480);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 26);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(374, 480);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 26);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(32, 13);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(61, 12);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "タイトル(&T)：";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(99, 10);
			this.txtName.MaxLength = 30;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(349, 19);
			this.txtName.TabIndex = 1;
			// 
			// txtSrcPath
			// 
			this.txtSrcPath.Location = new System.Drawing.Point(87, 18);
			this.txtSrcPath.Name = "txtSrcPath";
			this.txtSrcPath.ReadOnly = true;
			this.txtSrcPath.Size = new System.Drawing.Size(268, 19);
			this.txtSrcPath.TabIndex = 1;
			this.txtSrcPath.TextChanged += new System.EventHandler(this.txtSrcPath_TextChanged);
			// 
			// btnSrcRef
			// 
			this.btnSrcRef.Location = new System.Drawing.Point(361, 14);
			this.btnSrcRef.Name = "btnSrcRef";
			this.btnSrcRef.Size = new System.Drawing.Size(75, 26);
			this.btnSrcRef.TabIndex = 2;
			this.btnSrcRef.Text = "参照(&P)";
			this.btnSrcRef.UseVisualStyleBackColor = true;
			this.btnSrcRef.Click += new System.EventHandler(this.btnSrcRef_Click);
			// 
			// dgrSrc
			// 
			this.dgrSrc.AllowUserToAddRows = false;
			this.dgrSrc.AllowUserToDeleteRows = false;
			this.dgrSrc.AllowUserToResizeRows = false;
			this.dgrSrc.AutoGenerateColumns = false;
			this.dgrSrc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgrSrc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgrSrc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.pathDataGridViewTextBoxColumn,
			this.nameDataGridViewTextBoxColumn,
			this.sizeDataGridViewTextBoxColumn,
			this.ignoreDataGridViewCheckBoxColumn});
			this.dgrSrc.DataSource = this.lFolderItemBindingSource;
			this.dgrSrc.Location = new System.Drawing.Point(12, 46);
			this.dgrSrc.MultiSelect = false;
			this.dgrSrc.Name = "dgrSrc";
			this.dgrSrc.RowHeadersVisible = false;
			this.dgrSrc.RowTemplate.Height = 21;
			this.dgrSrc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgrSrc.Size = new System.Drawing.Size(424, 106);
			this.dgrSrc.TabIndex = 3;
			this.dgrSrc.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrSrc_CellValueChanged);
			this.dgrSrc.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgrSrc_CurrentCellDirtyStateChanged);
			// 
			// pathDataGridViewTextBoxColumn
			// 
			this.pathDataGridViewTextBoxColumn.DataPropertyName = "Path";
			this.pathDataGridViewTextBoxColumn.HeaderText = "Path";
			this.pathDataGridViewTextBoxColumn.Name = "pathDataGridViewTextBoxColumn";
			this.pathDataGridViewTextBoxColumn.ReadOnly = true;
			this.pathDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.pathDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.pathDataGridViewTextBoxColumn.Visible = false;
			// 
			// nameDataGridViewTextBoxColumn
			// 
			this.nameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
			this.nameDataGridViewTextBoxColumn.HeaderText = "フォルダ名";
			this.nameDataGridViewTextBoxColumn.MinimumWidth = 100;
			this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
			this.nameDataGridViewTextBoxColumn.ReadOnly = true;
			this.nameDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.nameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// sizeDataGridViewTextBoxColumn
			// 
			this.sizeDataGridViewTextBoxColumn.DataPropertyName = "SizeKb";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle1.NullValue = null;
			this.sizeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
			this.sizeDataGridViewTextBoxColumn.HeaderText = "サイズ";
			this.sizeDataGridViewTextBoxColumn.MinimumWidth = 100;
			this.sizeDataGridViewTextBoxColumn.Name = "sizeDataGridViewTextBoxColumn";
			this.sizeDataGridViewTextBoxColumn.ReadOnly = true;
			this.sizeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.sizeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ignoreDataGridViewCheckBoxColumn
			// 
			this.ignoreDataGridViewCheckBoxColumn.DataPropertyName = "Ignore";
			this.ignoreDataGridViewCheckBoxColumn.FillWeight = 50F;
			this.ignoreDataGridViewCheckBoxColumn.HeaderText = "除外";
			this.ignoreDataGridViewCheckBoxColumn.MinimumWidth = 50;
			this.ignoreDataGridViewCheckBoxColumn.Name = "ignoreDataGridViewCheckBoxColumn";
			this.ignoreDataGridViewCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ignoreDataGridViewCheckBoxColumn.Width = 50;
			// 
			// lFolderItemBindingSource
			// 
			this.lFolderItemBindingSource.DataSource = typeof(LFolderItem);
			// 
			// cboBackupType
			// 
			this.cboBackupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBackupType.FormattingEnabled = true;
			this.cboBackupType.Location = new System.Drawing.Point(66, 18);
			this.cboBackupType.Name = "cboBackupType";
			this.cboBackupType.Size = new System.Drawing.Size(356, 20);
			this.cboBackupType.TabIndex = 14;
			this.cboBackupType.SelectedIndexChanged += new System.EventHandler(this.cboBackupType_SelectedIndexChanged);
			// 
			// dtmEverydayTime
			// 
			this.dtmEverydayTime.CustomFormat = "HH:mm";
			this.dtmEverydayTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmEverydayTime.Location = new System.Drawing.Point(40, 0);
			this.dtmEverydayTime.Name = "dtmEverydayTime";
			this.dtmEverydayTime.ShowUpDown = true;
			this.dtmEverydayTime.Size = new System.Drawing.Size(55, 19);
			this.dtmEverydayTime.TabIndex = 0;
			// 
			// cboRetryType
			// 
			this.cboRetryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRetryType.FormattingEnabled = true;
			this.cboRetryType.Location = new System.Drawing.Point(63, 18);
			this.cboRetryType.Name = "cboRetryType";
			this.cboRetryType.Size = new System.Drawing.Size(134, 20);
			this.cboRetryType.TabIndex = 1;
			this.cboRetryType.SelectedValueChanged += new System.EventHandler(this.cboRetryType_SelectedValueChanged);
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 22);
			this.label2.TabIndex = 9;
			this.label2.Text = "日曜日";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Location = new System.Drawing.Point(0, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 22);
			this.label3.TabIndex = 9;
			this.label3.Text = "label2";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.Location = new System.Drawing.Point(0, 42);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 22);
			this.label4.TabIndex = 9;
			this.label4.Text = "label2";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkWeeklySun
			// 
			this.chkWeeklySun.AutoSize = true;
			this.chkWeeklySun.Location = new System.Drawing.Point(6, 25);
			this.chkWeeklySun.Name = "chkWeeklySun";
			this.chkWeeklySun.Size = new System.Drawing.Size(48, 16);
			this.chkWeeklySun.TabIndex = 0;
			this.chkWeeklySun.Text = "有効";
			this.chkWeeklySun.UseVisualStyleBackColor = true;
			// 
			// flpSchedule
			// 
			this.flpSchedule.Controls.Add(this.pnlEveryday);
			this.flpSchedule.Controls.Add(this.pnlMonthly);
			this.flpSchedule.Controls.Add(this.pnlOnetime);
			this.flpSchedule.Controls.Add(this.pnlWeekly);
			this.flpSchedule.Location = new System.Drawing.Point(26, 44);
			this.flpSchedule.Name = "flpSchedule";
			this.flpSchedule.Size = new System.Drawing.Size(410, 64);
			this.flpSchedule.TabIndex = 15;
			// 
			// pnlOnetime
			// 
			this.pnlOnetime.Controls.Add(this.label13);
			this.pnlOnetime.Controls.Add(this.dtmOnetimeTime);
			this.pnlOnetime.Controls.Add(this.dtmOnetimeDay);
			this.pnlOnetime.Location = new System.Drawing.Point(0, 64);
			this.pnlOnetime.Margin = new System.Windows.Forms.Padding(0);
			this.pnlOnetime.Name = "pnlOnetime";
			this.pnlOnetime.Size = new System.Drawing.Size(213, 64);
			this.pnlOnetime.TabIndex = 0;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(3, 3);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(29, 12);
			this.label13.TabIndex = 0;
			this.label13.Text = "開始";
			// 
			// dtmOnetimeTime
			// 
			this.dtmOnetimeTime.CustomFormat = "HH:mm";
			this.dtmOnetimeTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmOnetimeTime.Location = new System.Drawing.Point(152, 0);
			this.dtmOnetimeTime.Name = "dtmOnetimeTime";
			this.dtmOnetimeTime.ShowUpDown = true;
			this.dtmOnetimeTime.Size = new System.Drawing.Size(55, 19);
			this.dtmOnetimeTime.TabIndex = 2;
			// 
			// dtmOnetimeDay
			// 
			this.dtmOnetimeDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtmOnetimeDay.Location = new System.Drawing.Point(40, 0);
			this.dtmOnetimeDay.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
			this.dtmOnetimeDay.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtmOnetimeDay.Name = "dtmOnetimeDay";
			this.dtmOnetimeDay.Size = new System.Drawing.Size(98, 19);
			this.dtmOnetimeDay.TabIndex = 1;
			// 
			// pnlEveryday
			// 
			this.pnlEveryday.Controls.Add(this.dtmEverydayTime);
			this.pnlEveryday.Location = new System.Drawing.Point(0, 0);
			this.pnlEveryday.Margin = new System.Windows.Forms.Padding(0);
			this.pnlEveryday.Name = "pnlEveryday";
			this.pnlEveryday.Size = new System.Drawing.Size(102, 64);
			this.pnlEveryday.TabIndex = 8;
			// 
			// pnlWeekly
			// 
			this.pnlWeekly.Controls.Add(this.chkWeeklySat);
			this.pnlWeekly.Controls.Add(this.chkWeeklyFri);
			this.pnlWeekly.Controls.Add(this.chkWeeklyThu);
			this.pnlWeekly.Controls.Add(this.dtmWeeklySat);
			this.pnlWeekly.Controls.Add(this.dtmWeeklyFri);
			this.pnlWeekly.Controls.Add(this.chkWeeklyWed);
			this.pnlWeekly.Controls.Add(this.dtmWeeklyThu);
			this.pnlWeekly.Controls.Add(this.chkWeeklyTue);
			this.pnlWeekly.Controls.Add(this.dtmWeeklyWed);
			this.pnlWeekly.Controls.Add(this.chkWeeklyMon);
			this.pnlWeekly.Controls.Add(this.label31);
			this.pnlWeekly.Controls.Add(this.label28);
			this.pnlWeekly.Controls.Add(this.dtmWeeklyTue);
			this.pnlWeekly.Controls.Add(this.label25);
			this.pnlWeekly.Controls.Add(this.chkWeeklySun);
			this.pnlWeekly.Controls.Add(this.label22);
			this.pnlWeekly.Controls.Add(this.dtmWeeklyMon);
			this.pnlWeekly.Controls.Add(this.label30);
			this.pnlWeekly.Controls.Add(this.label27);
			this.pnlWeekly.Controls.Add(this.label19);
			this.pnlWeekly.Controls.Add(this.label24);
			this.pnlWeekly.Controls.Add(this.dtmWeeklySun);
			this.pnlWeekly.Controls.Add(this.label21);
			this.pnlWeekly.Controls.Add(this.label16);
			this.pnlWeekly.Controls.Add(this.label29);
			this.pnlWeekly.Controls.Add(this.label26);
			this.pnlWeekly.Controls.Add(this.label18);
			this.pnlWeekly.Controls.Add(this.label23);
			this.pnlWeekly.Controls.Add(this.label4);
			this.pnlWeekly.Controls.Add(this.label20);
			this.pnlWeekly.Controls.Add(this.label15);
			this.pnlWeekly.Controls.Add(this.label17);
			this.pnlWeekly.Controls.Add(this.label3);
			this.pnlWeekly.Controls.Add(this.label14);
			this.pnlWeekly.Controls.Add(this.label2);
			this.pnlWeekly.Location = new System.Drawing.Point(0, 128);
			this.pnlWeekly.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWeekly.Name = "pnlWeekly";
			this.pnlWeekly.Size = new System.Drawing.Size(419, 64);
			this.pnlWeekly.TabIndex = 9;
			// 
			// chkWeeklySat
			// 
			this.chkWeeklySat.AutoSize = true;
			this.chkWeeklySat.Location = new System.Drawing.Point(348, 25);
			this.chkWeeklySat.Name = "chkWeeklySat";
			this.chkWeeklySat.Size = new System.Drawing.Size(48, 16);
			this.chkWeeklySat.TabIndex = 12;
			this.chkWeeklySat.Text = "有効";
			this.chkWeeklySat.UseVisualStyleBackColor = true;
			// 
			// chkWeeklyFri
			// 
			this.chkWeeklyFri.AutoSize = true;
			this.chkWeeklyFri.Location = new System.Drawing.Point(291, 25);
			this.chkWeeklyFri.Name = "chkWeeklyFri";
			this.chkWeeklyFri.Size = new System.Drawing.Size(48, 16);
			this.chkWeeklyFri.TabIndex = 10;
			this.chkWeeklyFri.Text = "有効";
			this.chkWeeklyFri.UseVisualStyleBackColor = true;
			// 
			// chkWeeklyThu
			// 
			this.chkWeeklyThu.AutoSize = true;
			this.chkWeeklyThu.Location = new System.Drawing.Point(234, 25);
			this.chkWeeklyThu.Name = "chkWeeklyThu";
			this.chkWeeklyThu.Size = new System.Drawing.Size(48, 16);
			this.chkWeeklyThu.TabIndex = 8;
			this.chkWeeklyThu.Text = "有効";
			this.chkWeeklyThu.UseVisualStyleBackColor = true;
			// 
			// dtmWeeklySat
			// 
			this.dtmWeeklySat.CustomFormat = "HH:mm";
			this.dtmWeeklySat.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmWeeklySat.Location = new System.Drawing.Point(343, 44);
			this.dtmWeeklySat.Name = "dtmWeeklySat";
			this.dtmWeeklySat.ShowUpDown = true;
			this.dtmWeeklySat.Size = new System.Drawing.Size(56, 19);
			this.dtmWeeklySat.TabIndex = 13;
			// 
			// dtmWeeklyFri
			// 
			this.dtmWeeklyFri.CustomFormat = "HH:mm";
			this.dtmWeeklyFri.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmWeeklyFri.Location = new System.Drawing.Point(286, 44);
			this.dtmWeeklyFri.Name = "dtmWeeklyFri";
			this.dtmWeeklyFri.ShowUpDown = true;
			this.dtmWeeklyFri.Size = new System.Drawing.Size(56, 19);
			this.dtmWeeklyFri.TabIndex = 11;
			// 
			// chkWeeklyWed
			// 
			this.chkWeeklyWed.AutoSize = true;
			this.chkWeeklyWed.Location = new System.Drawing.Point(177, 25);
			this.chkWeeklyWed.Name = "chkWeeklyWed";
			this.chkWeeklyWed.Size = new System.Drawing.Size(48, 16);
			this.chkWeeklyWed.TabIndex = 6;
			this.chkWeeklyWed.Text = "有効";
			this.chkWeeklyWed.UseVisualStyleBackColor = true;
			// 
			// dtmWeeklyThu
			// 
			this.dtmWeeklyThu.CustomFormat = "HH:mm";
			this.dtmWeeklyThu.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmWeeklyThu.Location = new System.Drawing.Point(229, 44);
			this.dtmWeeklyThu.Name = "dtmWeeklyThu";
			this.dtmWeeklyThu.ShowUpDown = true;
			this.dtmWeeklyThu.Size = new System.Drawing.Size(56, 19);
			this.dtmWeeklyThu.TabIndex = 9;
			// 
			// chkWeeklyTue
			// 
			this.chkWeeklyTue.AutoSize = true;
			this.chkWeeklyTue.Location = new System.Drawing.Point(120, 25);
			this.chkWeeklyTue.Name = "chkWeeklyTue";
			this.chkWeeklyTue.Size = new System.Drawing.Size(48, 16);
			this.chkWeeklyTue.TabIndex = 4;
			this.chkWeeklyTue.Text = "有効";
			this.chkWeeklyTue.UseVisualStyleBackColor = true;
			// 
			// dtmWeeklyWed
			// 
			this.dtmWeeklyWed.CustomFormat = "HH:mm";
			this.dtmWeeklyWed.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmWeeklyWed.Location = new System.Drawing.Point(172, 44);
			this.dtmWeeklyWed.Name = "dtmWeeklyWed";
			this.dtmWeeklyWed.ShowUpDown = true;
			this.dtmWeeklyWed.Size = new System.Drawing.Size(56, 19);
			this.dtmWeeklyWed.TabIndex = 7;
			// 
			// chkWeeklyMon
			// 
			this.chkWeeklyMon.AutoSize = true;
			this.chkWeeklyMon.Location = new System.Drawing.Point(63, 25);
			this.chkWeeklyMon.Name = "chkWeeklyMon";
			this.chkWeeklyMon.Size = new System.Drawing.Size(48, 16);
			this.chkWeeklyMon.TabIndex = 2;
			this.chkWeeklyMon.Text = "有効";
			this.chkWeeklyMon.UseVisualStyleBackColor = true;
			// 
			// label31
			// 
			this.label31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label31.Location = new System.Drawing.Point(342, 42);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(58, 22);
			this.label31.TabIndex = 9;
			this.label31.Text = "label2";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label28
			// 
			this.label28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label28.Location = new System.Drawing.Point(285, 42);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(58, 22);
			this.label28.TabIndex = 9;
			this.label28.Text = "label2";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dtmWeeklyTue
			// 
			this.dtmWeeklyTue.CustomFormat = "HH:mm";
			this.dtmWeeklyTue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmWeeklyTue.Location = new System.Drawing.Point(115, 44);
			this.dtmWeeklyTue.Name = "dtmWeeklyTue";
			this.dtmWeeklyTue.ShowUpDown = true;
			this.dtmWeeklyTue.Size = new System.Drawing.Size(56, 19);
			this.dtmWeeklyTue.TabIndex = 5;
			// 
			// label25
			// 
			this.label25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label25.Location = new System.Drawing.Point(228, 42);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(58, 22);
			this.label25.TabIndex = 9;
			this.label25.Text = "label2";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label22
			// 
			this.label22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label22.Location = new System.Drawing.Point(171, 42);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(58, 22);
			this.label22.TabIndex = 9;
			this.label22.Text = "label2";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dtmWeeklyMon
			// 
			this.dtmWeeklyMon.CustomFormat = "HH:mm";
			this.dtmWeeklyMon.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmWeeklyMon.Location = new System.Drawing.Point(58, 44);
			this.dtmWeeklyMon.Name = "dtmWeeklyMon";
			this.dtmWeeklyMon.ShowUpDown = true;
			this.dtmWeeklyMon.Size = new System.Drawing.Size(56, 19);
			this.dtmWeeklyMon.TabIndex = 3;
			// 
			// label30
			// 
			this.label30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label30.Location = new System.Drawing.Point(342, 21);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(58, 22);
			this.label30.TabIndex = 9;
			this.label30.Text = "label2";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label27
			// 
			this.label27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label27.Location = new System.Drawing.Point(285, 21);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(58, 22);
			this.label27.TabIndex = 9;
			this.label27.Text = "label2";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label19
			// 
			this.label19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label19.Location = new System.Drawing.Point(114, 42);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(58, 22);
			this.label19.TabIndex = 9;
			this.label19.Text = "label2";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label24
			// 
			this.label24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label24.Location = new System.Drawing.Point(228, 21);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(58, 22);
			this.label24.TabIndex = 9;
			this.label24.Text = "label2";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dtmWeeklySun
			// 
			this.dtmWeeklySun.CustomFormat = "HH:mm";
			this.dtmWeeklySun.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmWeeklySun.Location = new System.Drawing.Point(1, 44);
			this.dtmWeeklySun.Name = "dtmWeeklySun";
			this.dtmWeeklySun.ShowUpDown = true;
			this.dtmWeeklySun.Size = new System.Drawing.Size(56, 19);
			this.dtmWeeklySun.TabIndex = 1;
			// 
			// label21
			// 
			this.label21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label21.Location = new System.Drawing.Point(171, 21);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(58, 22);
			this.label21.TabIndex = 9;
			this.label21.Text = "label2";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label16
			// 
			this.label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label16.Location = new System.Drawing.Point(57, 42);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(58, 22);
			this.label16.TabIndex = 9;
			this.label16.Text = "label2";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label29
			// 
			this.label29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label29.Location = new System.Drawing.Point(342, 0);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(58, 22);
			this.label29.TabIndex = 9;
			this.label29.Text = "土曜日";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label26
			// 
			this.label26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label26.Location = new System.Drawing.Point(285, 0);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(58, 22);
			this.label26.TabIndex = 9;
			this.label26.Text = "金曜日";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label18
			// 
			this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label18.Location = new System.Drawing.Point(114, 21);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(58, 22);
			this.label18.TabIndex = 9;
			this.label18.Text = "label2";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label23
			// 
			this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label23.Location = new System.Drawing.Point(228, 0);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(58, 22);
			this.label23.TabIndex = 9;
			this.label23.Text = "木曜日";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label20
			// 
			this.label20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label20.Location = new System.Drawing.Point(171, 0);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(58, 22);
			this.label20.TabIndex = 9;
			this.label20.Text = "水曜日";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label15
			// 
			this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label15.Location = new System.Drawing.Point(57, 21);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(58, 22);
			this.label15.TabIndex = 9;
			this.label15.Text = "label2";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label17
			// 
			this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label17.Location = new System.Drawing.Point(114, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(58, 22);
			this.label17.TabIndex = 9;
			this.label17.Text = "火曜日";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label14
			// 
			this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label14.Location = new System.Drawing.Point(57, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(58, 22);
			this.label14.TabIndex = 9;
			this.label14.Text = "月曜日";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlMonthly
			// 
			this.pnlMonthly.Controls.Add(this.dtmMonthlyTime);
			this.pnlMonthly.Controls.Add(this.cboMonthlyDay);
			this.pnlMonthly.Controls.Add(this.cboMonthlyMonth);
			this.pnlMonthly.Location = new System.Drawing.Point(102, 0);
			this.pnlMonthly.Margin = new System.Windows.Forms.Padding(0);
			this.pnlMonthly.Name = "pnlMonthly";
			this.pnlMonthly.Size = new System.Drawing.Size(292, 64);
			this.pnlMonthly.TabIndex = 10;
			// 
			// dtmMonthlyTime
			// 
			this.dtmMonthlyTime.Checked = false;
			this.dtmMonthlyTime.CustomFormat = "HH:mm";
			this.dtmMonthlyTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmMonthlyTime.Location = new System.Drawing.Point(222, 1);
			this.dtmMonthlyTime.Name = "dtmMonthlyTime";
			this.dtmMonthlyTime.ShowUpDown = true;
			this.dtmMonthlyTime.Size = new System.Drawing.Size(55, 19);
			this.dtmMonthlyTime.TabIndex = 2;
			this.dtmMonthlyTime.Value = new System.DateTime(2011, 7, 15, 11, 20, 17, 0);
			// 
			// cboMonthlyDay
			// 
			this.cboMonthlyDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMonthlyDay.FormattingEnabled = true;
			this.cboMonthlyDay.Location = new System.Drawing.Point(131, 0);
			this.cboMonthlyDay.Name = "cboMonthlyDay";
			this.cboMonthlyDay.Size = new System.Drawing.Size(74, 20);
			this.cboMonthlyDay.TabIndex = 1;
			// 
			// cboMonthlyMonth
			// 
			this.cboMonthlyMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMonthlyMonth.FormattingEnabled = true;
			this.cboMonthlyMonth.Location = new System.Drawing.Point(40, 0);
			this.cboMonthlyMonth.Name = "cboMonthlyMonth";
			this.cboMonthlyMonth.Size = new System.Drawing.Size(74, 20);
			this.cboMonthlyMonth.TabIndex = 0;
			// 
			// lblSrcPath
			// 
			this.lblSrcPath.AutoSize = true;
			this.lblSrcPath.Location = new System.Drawing.Point(16, 21);
			this.lblSrcPath.Name = "lblSrcPath";
			this.lblSrcPath.Size = new System.Drawing.Size(65, 12);
			this.lblSrcPath.TabIndex = 0;
			this.lblSrcPath.Text = "フォルダパス：";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(24, 21);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(94, 12);
			this.label6.TabIndex = 0;
			this.label6.Text = "論理ドライブ番号：";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(24, 21);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(36, 12);
			this.label7.TabIndex = 13;
			this.label7.Text = "トリガ：";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(22, 21);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(35, 12);
			this.label8.TabIndex = 0;
			this.label8.Text = "間隔：";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(3, 4);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(76, 12);
			this.label9.TabIndex = 0;
			this.label9.Text = "最大回数(&M)：";
			// 
			// lblSrcSize
			// 
			this.lblSrcSize.Location = new System.Drawing.Point(349, 157);
			this.lblSrcSize.Name = "lblSrcSize";
			this.lblSrcSize.Size = new System.Drawing.Size(75, 12);
			this.lblSrcSize.TabIndex = 5;
			this.lblSrcSize.Text = "999999 KB";
			this.lblSrcSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSrcSelectSize
			// 
			this.lblSrcSelectSize.Location = new System.Drawing.Point(351, 178);
			this.lblSrcSelectSize.Name = "lblSrcSelectSize";
			this.lblSrcSelectSize.Size = new System.Drawing.Size(73, 12);
			this.lblSrcSelectSize.TabIndex = 7;
			this.lblSrcSelectSize.Text = "999999 KB";
			this.lblSrcSelectSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(165, 178);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(178, 12);
			this.label12.TabIndex = 6;
			this.label12.Text = "指定フォルダ除外後のサイズ：";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRetryNum
			// 
			this.txtRetryNum.Location = new System.Drawing.Point(99, 1);
			this.txtRetryNum.Maximum = new decimal(new int[] {
			99,
			0,
			0,
			0});
			this.txtRetryNum.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.txtRetryNum.Name = "txtRetryNum";
			this.txtRetryNum.Size = new System.Drawing.Size(53, 19);
			this.txtRetryNum.TabIndex = 1;
			this.txtRetryNum.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// cboDstDrive
			// 
			this.cboDstDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDstDrive.FormattingEnabled = true;
			this.cboDstDrive.Location = new System.Drawing.Point(124, 18);
			this.cboDstDrive.Name = "cboDstDrive";
			this.cboDstDrive.Size = new System.Drawing.Size(56, 20);
			this.cboDstDrive.TabIndex = 1;
			this.cboDstDrive.SelectedValueChanged += new System.EventHandler(this.cboDstDrive_SelectedValueChanged);
			// 
			// grpSrc
			// 
			this.grpSrc.Controls.Add(this.lblSrcPath);
			this.grpSrc.Controls.Add(this.txtSrcPath);
			this.grpSrc.Controls.Add(this.dgrSrc);
			this.grpSrc.Controls.Add(this.btnSrcRef);
			this.grpSrc.Controls.Add(this.label1);
			this.grpSrc.Controls.Add(this.label12);
			this.grpSrc.Controls.Add(this.lblSrcSelectSize);
			this.grpSrc.Controls.Add(this.lblSrcSize);
			this.grpSrc.Location = new System.Drawing.Point(12, 35);
			this.grpSrc.Name = "grpSrc";
			this.grpSrc.Size = new System.Drawing.Size(450, 201);
			this.grpSrc.TabIndex = 2;
			this.grpSrc.TabStop = false;
			this.grpSrc.Text = "バックアップ元(&S)";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(165, 157);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(178, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "バックアップ元フォルダの総サイズ：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpDst
			// 
			this.grpDst.Controls.Add(this.cboDstDrive);
			this.grpDst.Controls.Add(this.label6);
			this.grpDst.Controls.Add(this.lblDstSize);
			this.grpDst.Controls.Add(this.label10);
			this.grpDst.Location = new System.Drawing.Point(12, 243);
			this.grpDst.Name = "grpDst";
			this.grpDst.Size = new System.Drawing.Size(450, 49);
			this.grpDst.TabIndex = 3;
			this.grpDst.TabStop = false;
			this.grpDst.Text = "バックアップ先(&D)";
			// 
			// lblDstSize
			// 
			this.lblDstSize.Location = new System.Drawing.Point(349, 21);
			this.lblDstSize.Name = "lblDstSize";
			this.lblDstSize.Size = new System.Drawing.Size(73, 12);
			this.lblDstSize.TabIndex = 3;
			this.lblDstSize.Text = "999999 KB";
			this.lblDstSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(219, 21);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(122, 12);
			this.label10.TabIndex = 2;
			this.label10.Text = "空き容量：";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpSchedule
			// 
			this.grpSchedule.Controls.Add(this.label7);
			this.grpSchedule.Controls.Add(this.cboBackupType);
			this.grpSchedule.Controls.Add(this.flpSchedule);
			this.grpSchedule.Location = new System.Drawing.Point(12, 299);
			this.grpSchedule.Name = "grpSchedule";
			this.grpSchedule.Size = new System.Drawing.Size(450, 119);
			this.grpSchedule.TabIndex = 4;
			this.grpSchedule.TabStop = false;
			this.grpSchedule.Text = "スケジュール(&C)";
			// 
			// grpRetry
			// 
			this.grpRetry.Controls.Add(this.pnlRetryNum);
			this.grpRetry.Controls.Add(this.cboRetryType);
			this.grpRetry.Controls.Add(this.label8);
			this.grpRetry.Location = new System.Drawing.Point(15, 425);
			this.grpRetry.Name = "grpRetry";
			this.grpRetry.Size = new System.Drawing.Size(447, 49);
			this.grpRetry.TabIndex = 5;
			this.grpRetry.TabStop = false;
			this.grpRetry.Text = "リトライ(&R)";
			// 
			// pnlRetryNum
			// 
			this.pnlRetryNum.Controls.Add(this.txtRetryNum);
			this.pnlRetryNum.Controls.Add(this.label9);
			this.pnlRetryNum.Location = new System.Drawing.Point(236, 18);
			this.pnlRetryNum.Margin = new System.Windows.Forms.Padding(0);
			this.pnlRetryNum.Name = "pnlRetryNum";
			this.pnlRetryNum.Size = new System.Drawing.Size(157, 21);
			this.pnlRetryNum.TabIndex = 2;
			// 
			// frmBackupSetting
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(476, 516);
			this.Controls.Add(this.grpRetry);
			this.Controls.Add(this.grpSchedule);
			this.Controls.Add(this.grpDst);
			this.Controls.Add(this.grpSrc);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBackupSetting";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バックアップ設定";
			this.Load += new System.EventHandler(this.frmBackupSetting_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmBackupSetting_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.dgrSrc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lFolderItemBindingSource)).EndInit();
			this.flpSchedule.ResumeLayout(false);
			this.pnlOnetime.ResumeLayout(false);
			this.pnlOnetime.PerformLayout();
			this.pnlEveryday.ResumeLayout(false);
			this.pnlWeekly.ResumeLayout(false);
			this.pnlWeekly.PerformLayout();
			this.pnlMonthly.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRetryNum)).EndInit();
			this.grpSrc.ResumeLayout(false);
			this.grpSrc.PerformLayout();
			this.grpDst.ResumeLayout(false);
			this.grpDst.PerformLayout();
			this.grpSchedule.ResumeLayout(false);
			this.grpSchedule.PerformLayout();
			this.grpRetry.ResumeLayout(false);
			this.grpRetry.PerformLayout();
			this.pnlRetryNum.ResumeLayout(false);
			this.pnlRetryNum.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtSrcPath;
		private System.Windows.Forms.Button btnSrcRef;
		private System.Windows.Forms.DataGridView dgrSrc;
		private System.Windows.Forms.ComboBox cboBackupType;
		private System.Windows.Forms.DateTimePicker dtmEverydayTime;
		private System.Windows.Forms.ComboBox cboRetryType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkWeeklySun;
		private System.Windows.Forms.FlowLayoutPanel flpSchedule;
		private System.Windows.Forms.Panel pnlOnetime;
		private System.Windows.Forms.Label lblSrcPath;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.DateTimePicker dtmOnetimeTime;
		private System.Windows.Forms.DateTimePicker dtmOnetimeDay;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblSrcSize;
		private System.Windows.Forms.Label lblSrcSelectSize;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Panel pnlWeekly;
		private System.Windows.Forms.Panel pnlEveryday;
		private System.Windows.Forms.DateTimePicker dtmWeeklySun;
		private System.Windows.Forms.Panel pnlMonthly;
		private System.Windows.Forms.DateTimePicker dtmMonthlyTime;
		private System.Windows.Forms.ComboBox cboMonthlyDay;
		private System.Windows.Forms.ComboBox cboMonthlyMonth;
		private System.Windows.Forms.CheckBox chkWeeklySat;
		private System.Windows.Forms.CheckBox chkWeeklyFri;
		private System.Windows.Forms.CheckBox chkWeeklyThu;
		private System.Windows.Forms.DateTimePicker dtmWeeklySat;
		private System.Windows.Forms.DateTimePicker dtmWeeklyFri;
		private System.Windows.Forms.CheckBox chkWeeklyWed;
		private System.Windows.Forms.DateTimePicker dtmWeeklyThu;
		private System.Windows.Forms.CheckBox chkWeeklyTue;
		private System.Windows.Forms.DateTimePicker dtmWeeklyWed;
		private System.Windows.Forms.CheckBox chkWeeklyMon;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.DateTimePicker dtmWeeklyTue;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.DateTimePicker dtmWeeklyMon;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.NumericUpDown txtRetryNum;
		private System.Windows.Forms.ComboBox cboDstDrive;
		private System.Windows.Forms.BindingSource lFolderItemBindingSource;
		private System.Windows.Forms.GroupBox grpSrc;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpDst;
		private System.Windows.Forms.Label lblDstSize;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox grpSchedule;
		private System.Windows.Forms.GroupBox grpRetry;
		private System.Windows.Forms.Panel pnlRetryNum;
		private System.Windows.Forms.DataGridViewTextBoxColumn pathDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn sizeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ignoreDataGridViewCheckBoxColumn;
	}
}
