/*
 * A modal confirmation dialog that shows a message, optional red error text, an optional folder or
 * folder-and-file block, an optional icon with its system sound, and one of four button rows. The
 * static ShowDialog builds the form, shows it modally, remembers where it was left and returns the
 * clicked button's code merged with the apply-to-all flag. The constructor only stores the
 * arguments. The Load handler then clears the designer placeholders, restyles the panels, fills
 * the labels, picks the visible button row and focus, computes the window height and positions it.
 * Each button handler records a result code and closes.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.Reflection;

namespace TelriRa
{
    /// <summary>
    /// <para>デフォルトメッセージフォーム</para>
    /// </summary>
    public partial class ProcessingMessageForm : Form
    {
        /// <summary>
        /// Selects which button row Load makes visible; exactly one of the four rows is shown and
        /// receives initial focus.
        /// </summary>
        public enum ButtonPanels
        {
            Default,
            Overwrite,
            Skip,
            Error
        }

        /// <summary>
        /// Values are distinct bits, so ShowDialog can OR ApplytoAll onto a single button code and
        /// callers test with a bitwise AND.
        /// </summary>
        public enum ResultCodes
        {
            OK = 1,
            Cancel = 2,
            Skip = 4,
            Overwrite = 8,
            ApplytoAll = 32768
        }

        /// <summary>
        /// Static and shared by every instance. It stays null until the first dialog closes; after
        /// that, each new dialog opens at the last dialog's location instead of centred on its
        /// owner.
        /// </summary>
        public static Point? ShowPositon { get; set; } = null;
        public bool IsApplytoAll { get; private set; } = false;

        /// <summary>
        /// Starts as OK, so a close that bypasses every button handler reports OK.
        /// </summary>
        private ResultCodes Result { get; set; } = ResultCodes.OK;

        private ButtonPanels showPanel { get; set; } = ButtonPanels.Default;
        private MessageBoxIcon showIcon { get; set; } = MessageBoxIcon.None;

        private string Message { get; set; } = null;

        private string ErrorMessage { get; set; } = null;

        private string FolderName { get; set; } = null;
        private string FileName { get; set; } = null;

        /// <summary>
        /// <para>メッセージを表示する</para>
        /// </summary>
        public static ResultCodes ShowDialog(Form parent, ButtonPanels panel, MessageBoxIcon icon, string message, string errormessage = null, string folder = null, string file = null, bool isHideApplytoAll = false, bool isHideOverwriteButton = false)
        {
            // ダイアログ
            using (ProcessingMessageForm dialog = new ProcessingMessageForm(panel, icon, message, errormessage, folder, file, isHideApplytoAll, isHideOverwriteButton))
            {
                // Blocks until a click handler calls Close. Location and Result are read before
                // the using block disposes the form.
                dialog.ShowDialog(parent);

                ShowPositon = dialog.Location;

                // Example: Skip with the checkbox ticked returns 4 | 32768 = 32772; without the
                // tick it returns 4.
                return dialog.Result | (dialog.IsApplytoAll ? ResultCodes.ApplytoAll : 0);
            }
        }

        /// <summary>
        /// <para>ダイアログを表示する</para>
        /// </summary>
        private ProcessingMessageForm(ButtonPanels panel, MessageBoxIcon icon, string message, string errormessage, string folder, string file, bool isHideApplytoAll, bool isHideOverwriteButton)
        {
            // The controls must exist before the visibility flags below are applied to them.
            InitializeComponent();

            // 初期設定
            showPanel = panel;
            showIcon = icon;
            Message = message;
            ErrorMessage = errormessage;

            FolderName = folder;
            FileName = file;

            // These visibility flags are set only here; Load never changes them.
            checkBoxAll.Visible = !isHideApplytoAll;
            buttonOverwrite.Visible = !isHideOverwriteButton;
        }

        void ProcessingMessageForm_Load(object sender, EventArgs e)
        {
            tableLayoutPanelRoot.Font = SystemFonts.MessageBoxFont;
            SetIcon(showIcon);

            // DoubleBuffered is a protected property, so it is set through reflection to make the
            // top panel paint through an off-screen buffer.
            typeof(TableLayoutPanel).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tableLayoutPanelTop, true, null);

            // Designer placeholder texts are cleared and the optional rows hidden first, so any
            // row the arguments leave unused takes no space.
            labelTitle.Text = "";
            labelFolderName.Text = "";
            labelFolderName2.Text = "";
            labelFileName.Text = "";
            tableLayoutPanelDownloadFile.Visible = false;
            tableLayoutPanelDownloadFolder.Visible = false;
            labelError.Text = "";
            labelError.Visible = false;

            // Resets IsApplytoAll through the CheckedChanged handler if the box was ticked.
            checkBoxAll.Checked = false;

            tableLayoutPanelRoot.Margin = new Padding(0);
            tableLayoutPanelRoot.Padding = new Padding(0);

            tableLayoutPanelTop.MinimumSize = new Size(0, 0);
            tableLayoutPanelTop.Margin = new Padding(0, 0, 0, 0);
            tableLayoutPanelTop.Padding = new Padding(16, 16, 16, 0);

            tableLayoutPanelRoot.RowStyles[1].Height = 16;

            tableLayoutPanelBottom.Margin = new Padding(0);
            tableLayoutPanelBottom.Padding = new Padding(16, 8, 16, 8);

            tableLayoutPanelMessage.BackColor = Color.Transparent;

            tableLayoutPanelRoot.BackColor = SystemColors.Window;
            tableLayoutPanelTop.BackColor = Color.Transparent;

            labelTitle.BackColor = Color.Transparent;

            tableLayoutPanelBottom.BackColor = SystemColors.Control;

            tableLayoutPanelDefaultButton.BackColor = Color.Transparent;
            tableLayoutPanelOverwrite.BackColor = Color.Transparent;
            tableLayoutPanelSkip.BackColor = Color.Transparent;
            tableLayoutPanelError.BackColor = Color.Transparent;

            // メッセージ設定
            labelTitle.Text = Message;

            // An empty error string is treated the same as null, and the label stays hidden.
            if (ErrorMessage != null && ErrorMessage.Length > 0)
            {
                labelError.Text = ErrorMessage;
                labelError.Visible = true;
            }
            else
            {
                labelError.Text = "";
            }

            // Folder plus file uses the two-row panel; folder alone uses the one-row panel; a file
            // name without a folder shows neither.
            if (FolderName != null)
            {
                if (FileName != null)
                {
                    labelFolderName.Text = FolderName;
                    labelFileName.Text = FileName;
                    tableLayoutPanelDownloadFile.Visible = true;
                }
                else
                {
                    labelFolderName2.Text = FolderName;
                    tableLayoutPanelDownloadFolder.Visible = true;
                }
            }

            // ボタン表示
            tableLayoutPanelDefaultButton.Visible = showPanel == ButtonPanels.Default;
            tableLayoutPanelOverwrite.Visible = showPanel == ButtonPanels.Overwrite;
            tableLayoutPanelSkip.Visible = showPanel == ButtonPanels.Skip;
            tableLayoutPanelError.Visible = showPanel == ButtonPanels.Error;
            // フォーカス設定
            switch (showPanel)
            {
                case ButtonPanels.Default:
                    this.ActiveControl = buttonOK;
                    break;
                case ButtonPanels.Skip:
                    this.ActiveControl = buttonSkip2;
                    break;
                case ButtonPanels.Overwrite:
                    // The Overwrite row focuses Skip rather than Overwrite, so pressing Enter
                    // skips.
                    this.ActiveControl = buttonSkip;
                    break;
                case ButtonPanels.Error:
                    this.ActiveControl = buttonSkip3;
                    break;
            }

            // The height is the caption, the 16-pixel spacer row, the root, top and bottom margins
            // and padding, the top panel, and the default-button panel. The default-button panel's
            // height stands in for whichever button row is visible. For example, the bottom panel
            // contributes 8 + 8 = 16 of padding and the top panel 16 + 0.
            int height = 0;
            height += SystemInformation.CaptionHeight;
            height += (int)tableLayoutPanelRoot.RowStyles[1].Height;
            height += tableLayoutPanelRoot.Margin.Top + tableLayoutPanelRoot.Margin.Bottom;
            height += tableLayoutPanelRoot.Padding.Top + tableLayoutPanelRoot.Padding.Bottom;
            height += tableLayoutPanelTop.Height;
            height += tableLayoutPanelTop.Margin.Top + tableLayoutPanelTop.Margin.Bottom;
            height += tableLayoutPanelTop.Padding.Top + tableLayoutPanelTop.Padding.Bottom;
            height += tableLayoutPanelBottom.Margin.Top + tableLayoutPanelBottom.Margin.Bottom;
            height += tableLayoutPanelBottom.Padding.Top + tableLayoutPanelBottom.Padding.Bottom;
            height += tableLayoutPanelDefaultButton.Height;
            height += tableLayoutPanelDefaultButton.Margin.Top + tableLayoutPanelDefaultButton.Margin.Bottom;
            height += tableLayoutPanelDefaultButton.Padding.Top + tableLayoutPanelDefaultButton.Padding.Bottom;

            this.Height = height;

            if (ShowPositon != null)
            {
                this.Location = ShowPositon.Value;
            }
            else
            {
                // Centres on Owner, which ShowDialog(parent) sets to the parent form.
                this.Left = this.Owner.Left + (this.Owner.Width - this.Width) / 2;
                this.Top = this.Owner.Top + (this.Owner.Height - this.Height) / 2;
            }
        }

        /// <summary>
        /// Maps four MessageBoxIcon values to resource icons and plays the matching system sound.
        /// Because the enum aliases share values (Warning = Exclamation, Error = Stop = Hand,
        /// Information = Asterisk), those names are covered too. Any other value, such as None,
        /// hides the picture box and plays nothing.
        /// </summary>
        private void SetIcon(MessageBoxIcon icon)
        {
            Icon standardicon = null;

            switch (icon)
            {
                case MessageBoxIcon.Exclamation:
                    standardicon = Properties.Resources.Annotate_Warning;
                    SystemSounds.Exclamation.Play();
                    break;
                case MessageBoxIcon.Question:
                    standardicon = Properties.Resources.Annotate_Help;
                    SystemSounds.Question.Play();
                    break;
                case MessageBoxIcon.Hand:
                    standardicon = Properties.Resources.Annotate_Error;
                    SystemSounds.Hand.Play();
                    break;
                case MessageBoxIcon.Asterisk:
                    standardicon = Properties.Resources.Annotate_info;
                    SystemSounds.Asterisk.Play();
                    break;
            }

            if (standardicon != null)
            {
                // The picture box takes the icon's own size, so the message column starts right
                // after it.
                pictureBoxIcon.Height = standardicon.Height;
                pictureBoxIcon.Width = standardicon.Width;
                pictureBoxIcon.Image = standardicon.ToBitmap();

                pictureBoxIcon.Visible = true;
            }
            else
            {
                pictureBoxIcon.Visible = false;
            }
        }

        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            // Tracks the checkbox live. The box sits only in the Overwrite row, so only that panel
            // can set the flag.
            IsApplytoAll = checkBoxAll.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Result = ResultCodes.OK;
            Close();
        }

        /// <summary>
        /// Wired to all three cancel buttons, one in each of the Skip, Overwrite and Error rows.
        /// </summary>
        private void buttonCancel2_Click(object sender, EventArgs e)
        {
            Result = ResultCodes.Cancel;
            Close();
        }

        /// <summary>
        /// Wired to all three skip buttons, one in each of the Skip, Overwrite and Error rows.
        /// </summary>
        private void buttonSkip2_Click(object sender, EventArgs e)
        {
            Result = ResultCodes.Skip;
            Close();
        }

        /// <summary>
        /// Overwrite is the only code with no shared handler; its button can be hidden by the
        /// constructor flag.
        /// </summary>
        private void buttonOverwrite_Click(object sender, EventArgs e)
        {
            Result = ResultCodes.Overwrite;
            Close();
        }
    }
}
