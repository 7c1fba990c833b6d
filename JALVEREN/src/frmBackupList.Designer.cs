namespace JALVEREN
{
	partial class frmBackupList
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
			this.lvwList = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colSchedule = new System.Windows.Forms.ColumnHeader();
			this.colStatus = new System.Windows.Forms.ColumnHeader();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnRun = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvwList
			// 
			this.lvwList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.colSchedule,
			this.colStatus});
			this.lvwList.FullRowSelect = true;
			this.lvwList.HideSelection = false;
			this.lvwList.Location = new System.Drawing.Point(12, 12);
			this.lvwList.MultiSelect = false;
			this.lvwList.Name = "lvwList";
			this.lvwList.Size = new System.Drawing.Size(600, 260);
			this.lvwList.TabIndex = 0;
			this.lvwList.UseCompatibleStateImageBehavior = false;
			this.lvwList.View = System.Windows.Forms.View.Details;
			this.lvwList.SelectedIndexChanged += new System.EventHandler(this.lvwList_SelectedIndexChanged);
			this.lvwList.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			// 
			// colName
			// 
			this.colName.Text = "タイトル";
			this.colName.Width = 150;
			// 
			// colSchedule
			// 
			this.colSchedule.Text = "スケジュール";
			this.colSchedule.Width = 300;
			// 
			// colStatus
			// 
			this.colStatus.Text = "状態";
			this.colStatus.Width = 130;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(12, 282);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(90, 23);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "追加(&A)...";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(108, 282);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(90, 23);
			this.btnEdit.TabIndex = 2;
			this.btnEdit.Text = "編集(&E)...";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(204, 282);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(90, 23);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "削除(&D)";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnRun
			// 
			this.btnRun.Location = new System.Drawing.Point(300, 282);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(110, 23);
			this.btnRun.TabIndex = 4;
			this.btnRun.Text = "今すぐ実行(&R)";
			this.btnRun.UseVisualStyleBackColor = true;
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(522, 282);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 23);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "閉じる(&C)";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmBackupList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(624, 317);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnRun);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lvwList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::JALVEREN.Properties.Resources.JALVEREN;
			this.MaximizeBox = false;
			this.Name = "frmBackupList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmBackupList_Load);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ListView lvwList;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colSchedule;
		private System.Windows.Forms.ColumnHeader colStatus;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Button btnClose;
	}
}
