namespace TelriRa
{
    partial class LabelBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LabelBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "LabelBox";
            this.Size = new System.Drawing.Size(348, 69);
            this.Load += new System.EventHandler(this.LabelBox_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LabelBox_Paint);
            this.Resize += new System.EventHandler(this.LabelBox_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
