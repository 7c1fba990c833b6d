/*
 * Paints one line of text inside the control's padding, vertically centred, with optional
 * one-pixel dark lines along its top and bottom edges. All drawing happens in the Paint handler,
 * which reads the border flags, Text, Font and Padding each time it runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelriRa
{
	public partial class LabelBox : UserControl
	{
        #region Public_Properties

        [Browsable(true),DefaultValue(false)]
        public bool TopBorder { get; set; }

        [Browsable(true), DefaultValue(false)]
        public bool BottomBorder { get; set; }

        /// <summary>
        /// The value lives in this auto-property and is not passed to the base Text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
        public override string Text { get; set; } = "";

        /// <summary>
        /// This hides rather than overrides the base Height, so only code typed as LabelBox sees
        /// it. For a 12-pixel font with 3 pixels of padding top and bottom it returns 18.
        /// </summary>
        public new int Height
	    {
		    get
		    {
		        return Font.Height + Padding.Top + Padding.Bottom;
		    }
		}

		#endregion Public_Properties
		
		#region Public_Constructor

		public LabelBox()
		{
			InitializeComponent();
		}

		#endregion Public_Constructor
		
		#region Private_EventHandlers
		
		private void LabelBox_Load(object sender, EventArgs e)
		{
		}

		private void LabelBox_Paint(object sender, PaintEventArgs e)
		{
            // Height here is the hidden property, so the rectangle is Font.Height tall (18 - 6 =
            // 12). Its width subtracts the left plus right padding.
            System.Drawing.Rectangle r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Size.Width, Height - Padding.Size.Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, TextFormatFlags.VerticalCenter);

            // Each pen is created for a single paint and disposed right after its line is drawn.
            if (TopBorder)
                using (var pen = new Pen(SystemBrushes.ControlDarkDark, 1))
                    e.Graphics.DrawLine(pen, 0, 0, Width, 0);
            // Drawn on the control's own bottom edge, not at the derived Height.
            if (BottomBorder)
                using (var pen = new Pen(SystemBrushes.ControlDarkDark, 1))
                    e.Graphics.DrawLine(pen, 0, base.Height - 1, Width, base.Height - 1);
        }

		private void LabelBox_Resize(object sender, EventArgs e)
		{
		}

		#endregion Private_EventHandlers
	}
}
