namespace JALVEREN
{
	partial class frmWait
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.tmrWatch = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(330, 48);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "のバックアップを実行しています。\nこの画面を閉じてもバックアップは続行されます。";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(267, 66);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// tmrWatch
			// 
			this.tmrWatch.Enabled = true;
			this.tmrWatch.Interval = 500;
			this.tmrWatch.Tick += new System.EventHandler(this.tmrWatch_Tick);
			// 
			// frmWait
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(354, 101);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWait";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バックアップツール";
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Timer tmrWatch;
	}
}
