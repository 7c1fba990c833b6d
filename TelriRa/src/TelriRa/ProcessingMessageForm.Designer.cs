namespace TelriRa
{
    partial class ProcessingMessageForm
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
            this.tableLayoutPanelRoot = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelError = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSkip3 = new System.Windows.Forms.Button();
            this.buttonCancel3 = new System.Windows.Forms.Button();
            this.tableLayoutPanelOverwrite = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.buttonSkip = new System.Windows.Forms.Button();
            this.buttonOverwrite = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelDefaultButton = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tableLayoutPanelSkip = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSkip2 = new System.Windows.Forms.Button();
            this.buttonCancel2 = new System.Windows.Forms.Button();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDownloadFile = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelFileName = new System.Windows.Forms.Label();
            this.labelFolderName = new System.Windows.Forms.Label();
            this.tableLayoutPanelDownloadFolder = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.labelFolderName2 = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.tableLayoutPanelMessage = new System.Windows.Forms.TableLayoutPanel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelRoot.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.tableLayoutPanelError.SuspendLayout();
            this.tableLayoutPanelOverwrite.SuspendLayout();
            this.tableLayoutPanelDefaultButton.SuspendLayout();
            this.tableLayoutPanelSkip.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.tableLayoutPanelDownloadFile.SuspendLayout();
            this.tableLayoutPanelDownloadFolder.SuspendLayout();
            this.tableLayoutPanelMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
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
            this.tableLayoutPanelRoot.Size = new System.Drawing.Size(613, 668);
            this.tableLayoutPanelRoot.TabIndex = 1;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.AutoSize = true;
            this.tableLayoutPanelBottom.BackColor = System.Drawing.Color.Lavender;
            this.tableLayoutPanelBottom.ColumnCount = 1;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelError, 0, 3);
            this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelOverwrite, 0, 2);
            this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelDefaultButton, 0, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelSkip, 0, 1);
            this.tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(11, 221);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.Padding = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanelBottom.RowCount = 5;
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(591, 436);
            this.tableLayoutPanelBottom.TabIndex = 2;
            // 
            // tableLayoutPanelError
            // 
            this.tableLayoutPanelError.BackColor = System.Drawing.Color.LightCyan;
            this.tableLayoutPanelError.ColumnCount = 3;
            this.tableLayoutPanelError.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelError.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelError.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelError.Controls.Add(this.buttonSkip3, 1, 0);
            this.tableLayoutPanelError.Controls.Add(this.buttonCancel3, 2, 0);
            this.tableLayoutPanelError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelError.Location = new System.Drawing.Point(11, 149);
            this.tableLayoutPanelError.Name = "tableLayoutPanelError";
            this.tableLayoutPanelError.RowCount = 1;
            this.tableLayoutPanelError.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelError.Size = new System.Drawing.Size(569, 40);
            this.tableLayoutPanelError.TabIndex = 4;
            this.tableLayoutPanelError.Visible = false;
            // 
            // buttonSkip3
            // 
            this.buttonSkip3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonSkip3.Location = new System.Drawing.Point(235, 3);
            this.buttonSkip3.Name = "buttonSkip3";
            this.buttonSkip3.Size = new System.Drawing.Size(140, 34);
            this.buttonSkip3.TabIndex = 0;
            this.buttonSkip3.Text = "スキップ";
            this.buttonSkip3.UseVisualStyleBackColor = true;
            this.buttonSkip3.Click += new System.EventHandler(this.buttonSkip2_Click);
            // 
            // buttonCancel3
            // 
            this.buttonCancel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel3.Location = new System.Drawing.Point(386, 3);
            this.buttonCancel3.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.buttonCancel3.Name = "buttonCancel3";
            this.buttonCancel3.Size = new System.Drawing.Size(140, 34);
            this.buttonCancel3.TabIndex = 1;
            this.buttonCancel3.Text = "中止";
            this.buttonCancel3.UseVisualStyleBackColor = true;
            this.buttonCancel3.Click += new System.EventHandler(this.buttonCancel2_Click);
            // 
            // tableLayoutPanelOverwrite
            // 
            this.tableLayoutPanelOverwrite.BackColor = System.Drawing.Color.PapayaWhip;
            this.tableLayoutPanelOverwrite.ColumnCount = 4;
            this.tableLayoutPanelOverwrite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOverwrite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOverwrite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOverwrite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOverwrite.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelOverwrite.Controls.Add(this.checkBoxAll, 0, 0);
            this.tableLayoutPanelOverwrite.Controls.Add(this.buttonSkip, 2, 0);
            this.tableLayoutPanelOverwrite.Controls.Add(this.buttonOverwrite, 1, 0);
            this.tableLayoutPanelOverwrite.Controls.Add(this.buttonCancel, 3, 0);
            this.tableLayoutPanelOverwrite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOverwrite.Location = new System.Drawing.Point(11, 103);
            this.tableLayoutPanelOverwrite.Name = "tableLayoutPanelOverwrite";
            this.tableLayoutPanelOverwrite.RowCount = 1;
            this.tableLayoutPanelOverwrite.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOverwrite.Size = new System.Drawing.Size(569, 40);
            this.tableLayoutPanelOverwrite.TabIndex = 3;
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Location = new System.Drawing.Point(19, 12);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(78, 16);
            this.checkBoxAll.TabIndex = 3;
            this.checkBoxAll.Text = "全てに適用";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
            // 
            // buttonSkip
            // 
            this.buttonSkip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonSkip.Location = new System.Drawing.Point(275, 3);
            this.buttonSkip.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.buttonSkip.Name = "buttonSkip";
            this.buttonSkip.Size = new System.Drawing.Size(140, 34);
            this.buttonSkip.TabIndex = 1;
            this.buttonSkip.Text = "スキップ";
            this.buttonSkip.UseVisualStyleBackColor = true;
            this.buttonSkip.Click += new System.EventHandler(this.buttonSkip2_Click);
            // 
            // buttonOverwrite
            // 
            this.buttonOverwrite.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonOverwrite.Location = new System.Drawing.Point(124, 3);
            this.buttonOverwrite.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.buttonOverwrite.Name = "buttonOverwrite";
            this.buttonOverwrite.Size = new System.Drawing.Size(140, 34);
            this.buttonOverwrite.TabIndex = 0;
            this.buttonOverwrite.Text = "上書き";
            this.buttonOverwrite.UseVisualStyleBackColor = true;
            this.buttonOverwrite.Click += new System.EventHandler(this.buttonOverwrite_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.Location = new System.Drawing.Point(426, 3);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(140, 34);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel2_Click);
            // 
            // tableLayoutPanelDefaultButton
            // 
            this.tableLayoutPanelDefaultButton.BackColor = System.Drawing.Color.MistyRose;
            this.tableLayoutPanelDefaultButton.ColumnCount = 3;
            this.tableLayoutPanelDefaultButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelDefaultButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelDefaultButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelDefaultButton.Controls.Add(this.buttonOK, 2, 0);
            this.tableLayoutPanelDefaultButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDefaultButton.Location = new System.Drawing.Point(11, 11);
            this.tableLayoutPanelDefaultButton.Name = "tableLayoutPanelDefaultButton";
            this.tableLayoutPanelDefaultButton.RowCount = 1;
            this.tableLayoutPanelDefaultButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDefaultButton.Size = new System.Drawing.Size(569, 40);
            this.tableLayoutPanelDefaultButton.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonOK.Location = new System.Drawing.Point(403, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(140, 34);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tableLayoutPanelSkip
            // 
            this.tableLayoutPanelSkip.BackColor = System.Drawing.Color.SkyBlue;
            this.tableLayoutPanelSkip.ColumnCount = 3;
            this.tableLayoutPanelSkip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSkip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSkip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSkip.Controls.Add(this.buttonSkip2, 1, 0);
            this.tableLayoutPanelSkip.Controls.Add(this.buttonCancel2, 2, 0);
            this.tableLayoutPanelSkip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSkip.Location = new System.Drawing.Point(11, 57);
            this.tableLayoutPanelSkip.Name = "tableLayoutPanelSkip";
            this.tableLayoutPanelSkip.RowCount = 1;
            this.tableLayoutPanelSkip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSkip.Size = new System.Drawing.Size(569, 40);
            this.tableLayoutPanelSkip.TabIndex = 2;
            this.tableLayoutPanelSkip.Visible = false;
            // 
            // buttonSkip2
            // 
            this.buttonSkip2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonSkip2.Location = new System.Drawing.Point(235, 3);
            this.buttonSkip2.Name = "buttonSkip2";
            this.buttonSkip2.Size = new System.Drawing.Size(140, 34);
            this.buttonSkip2.TabIndex = 0;
            this.buttonSkip2.Text = "スキップ";
            this.buttonSkip2.UseVisualStyleBackColor = true;
            this.buttonSkip2.Click += new System.EventHandler(this.buttonSkip2_Click);
            // 
            // buttonCancel2
            // 
            this.buttonCancel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel2.Location = new System.Drawing.Point(386, 3);
            this.buttonCancel2.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.buttonCancel2.Name = "buttonCancel2";
            this.buttonCancel2.Size = new System.Drawing.Size(140, 34);
            this.buttonCancel2.TabIndex = 1;
            this.buttonCancel2.Text = "キャンセル";
            this.buttonCancel2.UseVisualStyleBackColor = true;
            this.buttonCancel2.Click += new System.EventHandler(this.buttonCancel2_Click);
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.AutoSize = true;
            this.tableLayoutPanelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTop.BackColor = System.Drawing.Color.LavenderBlush;
            this.tableLayoutPanelTop.ColumnCount = 1;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Controls.Add(this.tableLayoutPanelDownloadFile, 0, 1);
            this.tableLayoutPanelTop.Controls.Add(this.tableLayoutPanelDownloadFolder, 0, 2);
            this.tableLayoutPanelTop.Controls.Add(this.tableLayoutPanelMessage, 0, 0);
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
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(591, 188);
            this.tableLayoutPanelTop.TabIndex = 3;
            // 
            // tableLayoutPanelDownloadFile
            // 
            this.tableLayoutPanelDownloadFile.AutoSize = true;
            this.tableLayoutPanelDownloadFile.BackColor = System.Drawing.Color.LightYellow;
            this.tableLayoutPanelDownloadFile.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanelDownloadFile.ColumnCount = 2;
            this.tableLayoutPanelDownloadFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDownloadFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDownloadFile.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanelDownloadFile.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanelDownloadFile.Controls.Add(this.labelFileName, 1, 1);
            this.tableLayoutPanelDownloadFile.Controls.Add(this.labelFolderName, 1, 0);
            this.tableLayoutPanelDownloadFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDownloadFile.Location = new System.Drawing.Point(11, 101);
            this.tableLayoutPanelDownloadFile.Name = "tableLayoutPanelDownloadFile";
            this.tableLayoutPanelDownloadFile.RowCount = 2;
            this.tableLayoutPanelDownloadFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDownloadFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDownloadFile.Size = new System.Drawing.Size(569, 46);
            this.tableLayoutPanelDownloadFile.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "フォルダー名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 28);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "ファイル名";
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.BackColor = System.Drawing.Color.LightYellow;
            this.labelFileName.Location = new System.Drawing.Point(75, 28);
            this.labelFileName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(35, 12);
            this.labelFileName.TabIndex = 1;
            this.labelFileName.Text = "label1";
            // 
            // labelFolderName
            // 
            this.labelFolderName.AutoSize = true;
            this.labelFolderName.BackColor = System.Drawing.Color.LightYellow;
            this.labelFolderName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFolderName.Location = new System.Drawing.Point(75, 6);
            this.labelFolderName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelFolderName.Name = "labelFolderName";
            this.labelFolderName.Size = new System.Drawing.Size(489, 12);
            this.labelFolderName.TabIndex = 1;
            this.labelFolderName.Text = "label1";
            // 
            // tableLayoutPanelDownloadFolder
            // 
            this.tableLayoutPanelDownloadFolder.AutoSize = true;
            this.tableLayoutPanelDownloadFolder.BackColor = System.Drawing.Color.LightYellow;
            this.tableLayoutPanelDownloadFolder.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanelDownloadFolder.ColumnCount = 2;
            this.tableLayoutPanelDownloadFolder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDownloadFolder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDownloadFolder.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanelDownloadFolder.Controls.Add(this.labelFolderName2, 1, 0);
            this.tableLayoutPanelDownloadFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDownloadFolder.Location = new System.Drawing.Point(11, 153);
            this.tableLayoutPanelDownloadFolder.Name = "tableLayoutPanelDownloadFolder";
            this.tableLayoutPanelDownloadFolder.RowCount = 1;
            this.tableLayoutPanelDownloadFolder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDownloadFolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanelDownloadFolder.Size = new System.Drawing.Size(569, 24);
            this.tableLayoutPanelDownloadFolder.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "フォルダー名";
            // 
            // labelFolderName2
            // 
            this.labelFolderName2.AutoSize = true;
            this.labelFolderName2.BackColor = System.Drawing.Color.LightYellow;
            this.labelFolderName2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFolderName2.Location = new System.Drawing.Point(75, 6);
            this.labelFolderName2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelFolderName2.Name = "labelFolderName2";
            this.labelFolderName2.Size = new System.Drawing.Size(489, 12);
            this.labelFolderName2.TabIndex = 1;
            this.labelFolderName2.Text = "label1";
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(73, 74);
            this.labelError.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(499, 12);
            this.labelError.TabIndex = 3;
            this.labelError.Text = "errormessage";
            // 
            // tableLayoutPanelMessage
            // 
            this.tableLayoutPanelMessage.AutoSize = true;
            this.tableLayoutPanelMessage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMessage.BackColor = System.Drawing.Color.Pink;
            this.tableLayoutPanelMessage.ColumnCount = 2;
            this.tableLayoutPanelMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMessage.Controls.Add(this.labelTitle, 1, 0);
            this.tableLayoutPanelMessage.Controls.Add(this.pictureBoxIcon, 0, 0);
            this.tableLayoutPanelMessage.Controls.Add(this.labelError, 1, 1);
            this.tableLayoutPanelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMessage.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanelMessage.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMessage.Name = "tableLayoutPanelMessage";
            this.tableLayoutPanelMessage.RowCount = 2;
            this.tableLayoutPanelMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMessage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMessage.Size = new System.Drawing.Size(575, 90);
            this.tableLayoutPanelMessage.TabIndex = 2;
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = System.Drawing.SystemColors.Control;
            this.labelTitle.Location = new System.Drawing.Point(73, 29);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(242, 12);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "このフォームの実際のレイアウトはコードで行っている";
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxIcon.Location = new System.Drawing.Point(10, 10);
            this.pictureBoxIcon.Margin = new System.Windows.Forms.Padding(10);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxIcon.TabIndex = 1;
            this.pictureBoxIcon.TabStop = false;
            // 
            // ProcessingMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(613, 668);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelRoot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProcessingMessageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "確認";
            this.Load += new System.EventHandler(this.ProcessingMessageForm_Load);
            this.tableLayoutPanelRoot.ResumeLayout(false);
            this.tableLayoutPanelRoot.PerformLayout();
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelError.ResumeLayout(false);
            this.tableLayoutPanelOverwrite.ResumeLayout(false);
            this.tableLayoutPanelOverwrite.PerformLayout();
            this.tableLayoutPanelDefaultButton.ResumeLayout(false);
            this.tableLayoutPanelSkip.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            this.tableLayoutPanelDownloadFile.ResumeLayout(false);
            this.tableLayoutPanelDownloadFile.PerformLayout();
            this.tableLayoutPanelDownloadFolder.ResumeLayout(false);
            this.tableLayoutPanelDownloadFolder.PerformLayout();
            this.tableLayoutPanelMessage.ResumeLayout(false);
            this.tableLayoutPanelMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRoot;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanelError;
        private System.Windows.Forms.Button buttonSkip3;
        private System.Windows.Forms.Button buttonCancel3;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanelOverwrite;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.Button buttonSkip;
        private System.Windows.Forms.Button buttonOverwrite;
        private System.Windows.Forms.Button buttonCancel;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanelSkip;
        private System.Windows.Forms.Button buttonSkip2;
        private System.Windows.Forms.Button buttonCancel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDownloadFolder;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label labelFolderName2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMessage;
        public System.Windows.Forms.Label labelTitle;
        public System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDownloadFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label labelFileName;
        public System.Windows.Forms.Label labelFolderName;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanelDefaultButton;
        private System.Windows.Forms.Button buttonOK;
    }
}
