namespace TelriRa
{
	partial class ProcessingForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.tableLayoutPanelRoot = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelDefaultButton = new System.Windows.Forms.TableLayoutPanel();
			this.buttonDownload = new System.Windows.Forms.Button();
			this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
			this.labelTitle = new System.Windows.Forms.Label();
			this.progressBarFile = new System.Windows.Forms.ProgressBar();
			this.dataGridViewDownload = new System.Windows.Forms.DataGridView();
			this.FolderName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Progress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tableLayoutPanelRoot.SuspendLayout();
			this.tableLayoutPanelBottom.SuspendLayout();
			this.tableLayoutPanelDefaultButton.SuspendLayout();
			this.tableLayoutPanelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewDownload)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanelRoot
			// 
			this.tableLayoutPanelRoot.BackColor = System.Drawing.Color.Honeydew;
			this.tableLayoutPanelRoot.ColumnCount = 1;
			this.tableLayoutPanelRoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelRoot.Controls.Add(this.tableLayoutPanelBottom, 0, 2);
			this.tableLayoutPanelRoot.Controls.Add(this.tableLayoutPanelTop, 0, 0);
			this.tableLayoutPanelRoot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelRoot.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelRoot.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelRoot.Name = "tableLayoutPanelRoot";
			this.tableLayoutPanelRoot.Padding = new System.Windows.Forms.Padding(8);
			this.tableLayoutPanelRoot.RowCount = 3;
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.Size = new System.Drawing.Size(684, 430);
			this.tableLayoutPanelRoot.TabIndex = 0;
			// 
			// tableLayoutPanelBottom
			// 
			this.tableLayoutPanelBottom.AutoSize = true;
			this.tableLayoutPanelBottom.BackColor = System.Drawing.Color.Lavender;
			this.tableLayoutPanelBottom.ColumnCount = 1;
			this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelDefaultButton, 0, 0);
			this.tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelBottom.Location = new System.Drawing.Point(11, 262);
			this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
			this.tableLayoutPanelBottom.Padding = new System.Windows.Forms.Padding(8);
			this.tableLayoutPanelBottom.RowCount = 2;
			this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelBottom.Size = new System.Drawing.Size(662, 157);
			this.tableLayoutPanelBottom.TabIndex = 2;
			// 
			// tableLayoutPanelDefaultButton
			// 
			this.tableLayoutPanelDefaultButton.BackColor = System.Drawing.Color.MistyRose;
			this.tableLayoutPanelDefaultButton.ColumnCount = 3;
			this.tableLayoutPanelDefaultButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanelDefaultButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanelDefaultButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanelDefaultButton.Controls.Add(this.buttonDownload, 2, 0);
			this.tableLayoutPanelDefaultButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDefaultButton.Location = new System.Drawing.Point(11, 11);
			this.tableLayoutPanelDefaultButton.Name = "tableLayoutPanelDefaultButton";
			this.tableLayoutPanelDefaultButton.RowCount = 1;
			this.tableLayoutPanelDefaultButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDefaultButton.Size = new System.Drawing.Size(640, 40);
			this.tableLayoutPanelDefaultButton.TabIndex = 0;
			// 
			// buttonDownload
			// 
			this.buttonDownload.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonDownload.Location = new System.Drawing.Point(463, 3);
			this.buttonDownload.Name = "buttonDownload";
			this.buttonDownload.Size = new System.Drawing.Size(140, 34);
			this.buttonDownload.TabIndex = 0;
			this.buttonDownload.Text = "キャンセル";
			this.buttonDownload.UseVisualStyleBackColor = true;
			this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
			// 
			// tableLayoutPanelTop
			// 
			this.tableLayoutPanelTop.AutoSize = true;
			this.tableLayoutPanelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelTop.BackColor = System.Drawing.Color.LavenderBlush;
			this.tableLayoutPanelTop.ColumnCount = 1;
			this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTop.Controls.Add(this.labelTitle, 0, 0);
			this.tableLayoutPanelTop.Controls.Add(this.progressBarFile, 0, 1);
			this.tableLayoutPanelTop.Controls.Add(this.dataGridViewDownload, 0, 2);
			this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelTop.Location = new System.Drawing.Point(11, 11);
			this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
			this.tableLayoutPanelTop.Padding = new System.Windows.Forms.Padding(8);
			this.tableLayoutPanelTop.RowCount = 4;
			this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelTop.Size = new System.Drawing.Size(662, 229);
			this.tableLayoutPanelTop.TabIndex = 3;
			// 
			// labelTitle
			// 
			this.labelTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelTitle.AutoSize = true;
			this.labelTitle.BackColor = System.Drawing.SystemColors.Control;
			this.labelTitle.Location = new System.Drawing.Point(11, 16);
			this.labelTitle.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(242, 12);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "このフォームの実際のレイアウトはコードで行っている";
			// 
			// progressBarFile
			// 
			this.progressBarFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBarFile.Location = new System.Drawing.Point(16, 39);
			this.progressBarFile.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
			this.progressBarFile.Name = "progressBarFile";
			this.progressBarFile.Size = new System.Drawing.Size(630, 23);
			this.progressBarFile.TabIndex = 6;
			// 
			// dataGridViewDownload
			// 
			this.dataGridViewDownload.AllowUserToAddRows = false;
			this.dataGridViewDownload.AllowUserToDeleteRows = false;
			this.dataGridViewDownload.AllowUserToResizeRows = false;
			this.dataGridViewDownload.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridViewDownload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewDownload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.FolderName,
			this.FileName,
			this.Progress});
			this.dataGridViewDownload.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewDownload.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dataGridViewDownload.Location = new System.Drawing.Point(11, 68);
			this.dataGridViewDownload.MultiSelect = false;
			this.dataGridViewDownload.Name = "dataGridViewDownload";
			this.dataGridViewDownload.RowHeadersVisible = false;
			this.dataGridViewDownload.RowTemplate.Height = 21;
			this.dataGridViewDownload.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewDownload.Size = new System.Drawing.Size(640, 150);
			this.dataGridViewDownload.TabIndex = 8;
			this.dataGridViewDownload.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewDownload_CellPainting);
			// 
			// FolderName
			// 
			this.FolderName.HeaderText = "フォルダー名";
			this.FolderName.Name = "FolderName";
			this.FolderName.ReadOnly = true;
			// 
			// FileName
			// 
			this.FileName.HeaderText = "ファイル名";
			this.FileName.Name = "FileName";
			this.FileName.ReadOnly = true;
			// 
			// Progress
			// 
			this.Progress.HeaderText = "進捗";
			this.Progress.Name = "Progress";
			this.Progress.ReadOnly = true;
			// 
			// ProcessingForm
			// 
			this.AcceptButton = this.buttonDownload;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(684, 430);
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanelRoot);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProcessingForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ProcessingForm";
			this.Load += new System.EventHandler(this.ProcessingForm_Load);
			this.tableLayoutPanelRoot.ResumeLayout(false);
			this.tableLayoutPanelRoot.PerformLayout();
			this.tableLayoutPanelBottom.ResumeLayout(false);
			this.tableLayoutPanelDefaultButton.ResumeLayout(false);
			this.tableLayoutPanelTop.ResumeLayout(false);
			this.tableLayoutPanelTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewDownload)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRoot;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
		private System.Windows.Forms.Button buttonDownload;
		public System.Windows.Forms.TableLayoutPanel tableLayoutPanelDefaultButton;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
		public System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.ProgressBar progressBarFile;
		private System.Windows.Forms.DataGridView dataGridViewDownload;
		private System.Windows.Forms.DataGridViewTextBoxColumn FolderName;
		private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
		private System.Windows.Forms.DataGridViewTextBoxColumn Progress;
	}
}
