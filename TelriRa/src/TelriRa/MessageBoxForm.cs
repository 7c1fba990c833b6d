/*
 * Implements a modal message box that shows a message, an optional info line, an optional link to
 * a log file, an icon and one of several button sets, centered over its owner. The static helpers
 * build the form and show it. The constructor chooses the icon, sound and visible button panel.
 * The Load handler sets the font, sizes the form to fit the text, centers it and then runs an
 * optional caller task. The log link starts at most one editor process at a time; the click
 * handler and the process's exit handler share that process field under a lock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelriRa
{
    public class MessageBoxForm : Form
    {
        #region Win32API

        /// <summary>
        /// Win32 ShowWindow command that restores a minimized window to its previous size and
        /// position; used by WakeupWindow.
        /// </summary>
        private const int SW_RESTORE = 9;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        #endregion

        #region Designer

        private global::System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelRoot;
        private TableLayoutPanel tableLayoutPanelBottom;
        private Button buttonOK1;
        private Button buttonOK2;
        private Button buttonCancel2;
        private Button buttonYes;
        public TableLayoutPanel tableLayoutPanelButtonsOK;
        public TableLayoutPanel tableLayoutPanelButtonsOKCancel;
        public TableLayoutPanel tableLayoutPanelButtonsYesNo;
        private TableLayoutPanel tableLayoutPanelTop;
        public Label labelMessage;
        public PictureBox pictureBoxIcon;
        private Button buttonNo;
        private Label labelInfo;
        public TableLayoutPanel tableLayoutPanelButtonsCancel;
        private Button buttonCancel1;
        private Panel panelMessageWidthCalc;
        private LinkLabel linkLabelErrLog;

        #endregion

        /// <summary>
        /// Optional caller callback, run at the end of Load with this form. When it is set, no
        /// sound plays, no accept button is chosen and the buttons stop closing the dialog by
        /// themselves.
        /// </summary>
        private System.Action<MessageBoxForm> ModalTask;

        #region LogFileLink

        /// <summary>
        /// Path of the log file opened by the link. Only ShowDialogErrLog sets it, through an
        /// object initializer, so it is assigned after the constructor has already finished.
        /// </summary>
        private string sFpnErrLog { get; set; } = string.Empty;

        /// <summary>
        /// The editor process started from the link, or null when none is running. The lock object
        /// guards it because both the click handler and the Exited handler read and replace it.
        /// </summary>
        private System.Diagnostics.Process procLog = null;
        private object thisLock = new object();

        #endregion

        #region Constructor

        /// <summary>
        /// Extra pixels added to the form width before FormLayout starts its fitting loop.
        /// </summary>
        private int AddFormWidth { get; set; }

        /// <summary>
        /// The parent is required. Its Text becomes the title when title is null, and Load centers
        /// the form on it as Owner.
        /// </summary>
        public static DialogResult ShowDialog(Form parent, string message, string info = "", MessageBoxFormButtons buttons = MessageBoxFormButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information, string title = null, int addFormWidth = 0)
        {
            return new MessageBoxForm(message, title == null ? parent.Text : title, info, buttons, icon) { AddFormWidth = addFormWidth }.ShowDialog(parent);
        }
        /// <summary>
        /// Here info is not displayed: it carries the log file path, the info label is left empty,
        /// and the link is shown only when the path is non-empty. For example, info = "" shows no
        /// link.
        /// </summary>
        public static DialogResult ShowDialogErrLog(Form parent, string message, string info = "", MessageBoxFormButtons buttons = MessageBoxFormButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information, string title = null, int addFormWidth = 0)
        {
            return new MessageBoxForm(message, title == null ? parent.Text : title, "", buttons, icon, true, null, null, !string.IsNullOrEmpty(info)) { AddFormWidth = addFormWidth, sFpnErrLog = info }.ShowDialog(parent);
        }

        /// <summary>
        /// The task parameter is an Action&lt;Form&gt;, stored as Action&lt;MessageBoxForm&gt;
        /// through delegate contravariance. The click handler, if given, is attached to all six
        /// buttons.
        /// </summary>
        public MessageBoxForm(string message, string title, string info = "", MessageBoxFormButtons buttons = MessageBoxFormButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information, bool isShowControlBox = true, EventHandler buttonClickHandler = null, Action<Form> task = null, bool fErrLog = false)
        {
            ModalTask = task;
            this.ControlBox = isShowControlBox;

            // Must run before the code below, which touches controls that only exist once the
            // designer code has created them.
            this.InitializeComponent();

            System.Drawing.Icon iconImage = null;
            // Hand and Stop share Error's enum value, Exclamation shares Warning's, and Asterisk
            // shares Information's, so they land in the same cases. MessageBoxIcon.None matches no
            // case, which leaves iconImage null and hides the picture box.
            switch (icon)
            {
                case MessageBoxIcon.Warning:
                    iconImage = global::TelriRa.Properties.Resources.Annotate_Warning;
                    this.labelInfo.ForeColor = System.Drawing.Color.Red;
                    if (ModalTask == null) System.Media.SystemSounds.Exclamation.Play();
                    break;
                case MessageBoxIcon.Question:
                    iconImage = global::TelriRa.Properties.Resources.Annotate_Help;
                    if (ModalTask == null) System.Media.SystemSounds.Question.Play();
                    break;
                case MessageBoxIcon.Error:
                    iconImage = global::TelriRa.Properties.Resources.Annotate_Error;
                    this.labelInfo.ForeColor = System.Drawing.Color.Red;
                    if (ModalTask == null) System.Media.SystemSounds.Hand.Play();
                    break;
                case MessageBoxIcon.Information:
                    iconImage = global::TelriRa.Properties.Resources.Annotate_info;
                    if (ModalTask == null) System.Media.SystemSounds.Asterisk.Play();
                    break;
            }
            if (iconImage != null)
            {
                // Sizes the picture box to the icon's own pixel dimensions, so the image is not
                // scaled.
                this.pictureBoxIcon.Height = iconImage.Height;
                this.pictureBoxIcon.Width = iconImage.Width;
                this.pictureBoxIcon.Image = iconImage.ToBitmap();
            }
            else
            {
                this.pictureBoxIcon.Visible = false;
            }
            this.Text = title;
            this.labelMessage.Text = message;
            this.labelInfo.Text = info;

            // When this panel is hidden (NoButton), FormLayout adds a caption height in place of
            // the button area's height.
            this.tableLayoutPanelBottom.Visible = buttons != MessageBoxFormButtons.NoButton;

            // These comparisons are mutually exclusive, so at most one button panel is visible;
            // NoButton leaves all four hidden.
            this.tableLayoutPanelButtonsOK.Visible = buttons == MessageBoxFormButtons.OK;
            this.tableLayoutPanelButtonsCancel.Visible = buttons == MessageBoxFormButtons.Cancel;
            this.tableLayoutPanelButtonsOKCancel.Visible = buttons == MessageBoxFormButtons.OKCancel;
            this.tableLayoutPanelButtonsYesNo.Visible = buttons == MessageBoxFormButtons.YesNo;
            // Without a task, Enter triggers the visible button and that button starts with focus.
            // With a task, each button's DialogResult is cleared so a click does not close the
            // dialog; the task or the click handler must decide when to close it.
            if (ModalTask == null)
            {
                switch (buttons)
                {
                    case MessageBoxFormButtons.OK:
                        this.AcceptButton = buttonOK1;
                        this.ActiveControl = buttonOK1;
                        break;

                    case MessageBoxFormButtons.Cancel:
                        this.AcceptButton = buttonCancel1;
                        this.ActiveControl = buttonCancel1;
                        break;

                    case MessageBoxFormButtons.OKCancel:
                        this.AcceptButton = buttonOK2;
                        this.ActiveControl = buttonOK2;
                        break;

                    case MessageBoxFormButtons.YesNo:
                        this.AcceptButton = buttonYes;
                        this.ActiveControl = buttonYes;
                        break;
                }
            }
            else
            {
                this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.None;
                this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.None;
                this.buttonOK2.DialogResult = System.Windows.Forms.DialogResult.None;
                this.buttonCancel2.DialogResult = System.Windows.Forms.DialogResult.None;
                this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.None;
                this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.None;
            }

            if (buttonClickHandler != null)
            {
                this.buttonOK1.Click += buttonClickHandler;
                this.buttonCancel1.Click += buttonClickHandler;
                this.buttonOK2.Click += buttonClickHandler;
                this.buttonCancel2.Click += buttonClickHandler;
                this.buttonYes.Click += buttonClickHandler;
                this.buttonNo.Click += buttonClickHandler;
            }
            this.linkLabelErrLog.Enabled = fErrLog;
            this.linkLabelErrLog.Visible = fErrLog;
        }

        #endregion

        /// <summary>
        /// The font is set before FormLayout because the auto-sized labels take their width from
        /// it. The designer's Manual start position lets the centering below take effect; for
        /// example, an owner at Left 100 with Width 800 and a form 400 wide gives Left = 100 + 200
        /// = 300.
        /// </summary>
        private void MessageBoxForm_Load(object sender, EventArgs e)
        {
            this.tableLayoutPanelRoot.Font = System.Drawing.SystemFonts.MessageBoxFont;

            this.FormLayout();

            this.Left = this.Owner.Left + ((this.Owner.Width - this.Width) / 2);
            this.Top = this.Owner.Top + ((this.Owner.Height - this.Height) / 2);

            // Runs only after layout and positioning, so the task sees the form's final size.
            if (ModalTask != null)
            {
                ModalTask(this);
            }
        }

        /// <summary>
        /// Overrides the designer's margins and padding, then computes width and height from the
        /// current text. It depends on the font set in Load.
        /// </summary>
        private void FormLayout()
        {
            this.tableLayoutPanelRoot.Margin = new Padding(0);
            this.tableLayoutPanelRoot.Padding = new Padding(0);
            this.tableLayoutPanelTop.Margin = new Padding(0, 0, 0, 0);
            this.tableLayoutPanelTop.Padding = new Padding(16, 16, 16, 0);
            this.tableLayoutPanelRoot.RowStyles[1].Height = 16;
            this.tableLayoutPanelBottom.Margin = new Padding(0, 0, 0, 0);
            this.tableLayoutPanelBottom.Padding = new Padding(16, 8, 16, 8);
            this.Width += this.AddFormWidth;
            // The message label auto-sizes to its text without wrapping, so its width stays fixed
            // while the one-pixel panel in the same column tracks the width available. The loop
            // widens the form 50 pixels at a time until both labels fit within that width minus
            // 20; empty info is skipped. It stops once the width reaches 700, so a start of 680
            // can end at 730.
            for (; ; )
            {
                if (this.labelMessage.Width <= (this.panelMessageWidthCalc.Width - 20))
                {
                    if (this.labelInfo.Text.Length == 0 || this.labelInfo.Width <= (this.panelMessageWidthCalc.Width - 20))
                    {
                        // ちょうど良い幅にできたので終了
                        break;
                    }
                }
                this.Width += 50;
                if (this.Width >= 700)
                {
                    break;
                }
            }
            // With info shown, an 8-pixel gap separates it from the message.
            this.labelInfo.Visible = (this.labelInfo.Text.Length > 0);
            if (this.labelInfo.Visible)
            {
                this.labelMessage.Margin = new Padding(0, 0, 0, 8);
            }
            // Replaces the designer's colored backgrounds with system colors: window color for the
            // text area and control color for the button area.
            this.tableLayoutPanelRoot.BackColor = SystemColors.Window;
            this.tableLayoutPanelTop.BackColor = SystemColors.Window;
            this.labelMessage.BackColor = SystemColors.Window;
            this.labelInfo.BackColor = SystemColors.Window;
            this.tableLayoutPanelBottom.BackColor = SystemColors.Control;
            this.tableLayoutPanelButtonsOK.BackColor = SystemColors.Control;
            this.tableLayoutPanelButtonsCancel.BackColor = SystemColors.Control;
            this.tableLayoutPanelButtonsOKCancel.BackColor = SystemColors.Control;
            this.tableLayoutPanelButtonsYesNo.BackColor = SystemColors.Control;

            // フォームの高さを計算
            int newFormHeight = SystemInformation.CaptionHeight;
            // Sums the title caption, the 16-pixel spacer row, and the root and top panels'
            // margins, padding and height. For the button area it always uses the OK panel's
            // height and spacing, whichever set is visible; all four button panels are designed 40
            // pixels high.
            newFormHeight += (int)this.tableLayoutPanelRoot.RowStyles[1].Height;
            newFormHeight += this.tableLayoutPanelRoot.Margin.Top + this.tableLayoutPanelRoot.Margin.Bottom;
            newFormHeight += this.tableLayoutPanelRoot.Padding.Top + this.tableLayoutPanelRoot.Padding.Bottom;
            newFormHeight += this.tableLayoutPanelTop.Height;
            newFormHeight += this.tableLayoutPanelTop.Margin.Top + this.tableLayoutPanelTop.Margin.Bottom;
            newFormHeight += this.tableLayoutPanelTop.Padding.Top + this.tableLayoutPanelTop.Padding.Bottom;
            if (this.tableLayoutPanelBottom.Visible)
            {
                newFormHeight += this.tableLayoutPanelBottom.Margin.Top + this.tableLayoutPanelBottom.Margin.Bottom;
                newFormHeight += this.tableLayoutPanelBottom.Padding.Top + this.tableLayoutPanelBottom.Padding.Bottom;
                newFormHeight += this.tableLayoutPanelButtonsOK.Height;
                newFormHeight += this.tableLayoutPanelButtonsOK.Margin.Top + this.tableLayoutPanelButtonsOK.Margin.Bottom;
                newFormHeight += this.tableLayoutPanelButtonsOK.Padding.Top + this.tableLayoutPanelButtonsOK.Padding.Bottom;
            }
            else
            {
                newFormHeight += SystemInformation.CaptionHeight;
            }
            this.Height = newFormHeight;
        }

        #region ErrLogAndStartup

        /// <summary>
        /// Returns silently when no path is set or the file is missing. If the .log extension has
        /// no registered open command, Notepad is started with the path as its argument; otherwise
        /// the log file itself is the file to start. A second click while the process is alive only
        /// brings its window forward. If the process has no main window yet, that click does
        /// nothing.
        /// </summary>
        private void linkLabelErrLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(sFpnErrLog) || !System.IO.File.Exists(sFpnErrLog))
                return;

            lock (thisLock)
            {
                if (procLog == null)
                {
                    procLog = new System.Diagnostics.Process();
                    if (string.IsNullOrEmpty(GetDefLogEditorApp()))
                    {
                        procLog.StartInfo.FileName = "notepad.exe";
                        procLog.StartInfo.Arguments = sFpnErrLog;
                    }
                    else
                    {
                        procLog.StartInfo.FileName = sFpnErrLog;
                    }
                    // SynchronizingObject makes Exited fire on the form's UI thread.
                    // EnableRaisingEvents is what makes Exited fire at all.
                    procLog.SynchronizingObject = this;
                    procLog.EnableRaisingEvents = true;
                    procLog.Exited += new EventHandler(procLog_Exited);
                    try
                    {
                        procLog.Start();
                    }
                    catch
                    {
                        // Not started: the next click tries again.
                        procLog.Dispose();
                        procLog = null;
                        throw;
                    }
                }
                else
                {
                    if (!procLog.MainWindowHandle.Equals(IntPtr.Zero))
                    {
                        WakeupWindow(procLog.MainWindowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the tracked process so the next link click starts a fresh one.
        /// </summary>
        void procLog_Exited(object sender, EventArgs e)
        {
            lock (thisLock)
            {
                procLog.Dispose();
                procLog = null;
            }
        }

        /// <summary>
        /// Restores the window first when it is minimized, so that bringing it to the foreground
        /// shows it at full size.
        /// </summary>
        public static void WakeupWindow(IntPtr hWnd)
        {
            if (IsIconic(hWnd))
                ShowWindowAsync(hWnd, SW_RESTORE);

            SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// Reads the default value of HKEY_CLASSES_ROOT\.log as a class name; if that name is X, it
        /// then reads the default value of X\shell\open\command. Returns "" when either key or the
        /// class name is missing, and null when the command key has no default value. The caller
        /// only tests the result for emptiness.
        /// </summary>
        private string GetDefLogEditorApp()
        {
            string sRegCommandPath = ".log";
            Microsoft.Win32.RegistryKey logKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(sRegCommandPath);
            if (logKey == null)
                return "";

            string identify = (string)logKey.GetValue(string.Empty);
            logKey.Close();
            if (string.IsNullOrEmpty(identify))
                return "";

            string regStr = identify + "\\shell\\open\\command";
            Microsoft.Win32.RegistryKey commandKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(regStr);
            if (commandKey == null)
                return "";

            string command = (string)commandKey.GetValue(string.Empty);
            commandKey.Close();
            return command;
        }

        #endregion ErrLogAndStartup

        #region Designer Code

        /// <summary>
        /// Releases the designer component container when disposing explicitly, then lets Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)

        {
            if (disposing && (components != null))

            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the controls with placeholder colors and sizes that FormLayout replaces at load.
        /// The top panel holds the icon, message, info, log link and width-measuring panel. The
        /// bottom panel stacks the four button panels, and the Load handler is wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelRoot = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtonsOK = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOK1 = new System.Windows.Forms.Button();
            this.tableLayoutPanelButtonsOKCancel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel2 = new System.Windows.Forms.Button();
            this.buttonOK2 = new System.Windows.Forms.Button();
            this.tableLayoutPanelButtonsYesNo = new System.Windows.Forms.TableLayoutPanel();
            this.buttonNo = new System.Windows.Forms.Button();
            this.buttonYes = new System.Windows.Forms.Button();
            this.tableLayoutPanelButtonsCancel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel1 = new System.Windows.Forms.Button();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.labelMessage = new System.Windows.Forms.Label();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.panelMessageWidthCalc = new System.Windows.Forms.Panel();
            this.linkLabelErrLog = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanelRoot.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.tableLayoutPanelButtonsOK.SuspendLayout();
            this.tableLayoutPanelButtonsOKCancel.SuspendLayout();
            this.tableLayoutPanelButtonsYesNo.SuspendLayout();
            this.tableLayoutPanelButtonsCancel.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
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
            this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRoot.Size = new System.Drawing.Size(484, 417);
            this.tableLayoutPanelRoot.TabIndex = 0;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.AutoSize = true;
            this.tableLayoutPanelBottom.BackColor = System.Drawing.Color.Lavender;
            this.tableLayoutPanelBottom.ColumnCount = 1;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelButtonsOK, 0, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelButtonsOKCancel, 0, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelButtonsYesNo, 0, 2);
            this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelButtonsCancel, 0, 3);
            this.tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(11, 146);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.Padding = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanelBottom.RowCount = 5;
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(462, 260);
            this.tableLayoutPanelBottom.TabIndex = 1;
            // 
            // tableLayoutPanelButtonsOK
            // 
            this.tableLayoutPanelButtonsOK.BackColor = System.Drawing.Color.MistyRose;
            this.tableLayoutPanelButtonsOK.ColumnCount = 3;
            this.tableLayoutPanelButtonsOK.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsOK.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsOK.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsOK.Controls.Add(this.buttonOK1, 2, 0);
            this.tableLayoutPanelButtonsOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtonsOK.Location = new System.Drawing.Point(11, 11);
            this.tableLayoutPanelButtonsOK.Name = "tableLayoutPanelButtonsOK";
            this.tableLayoutPanelButtonsOK.RowCount = 1;
            this.tableLayoutPanelButtonsOK.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtonsOK.Size = new System.Drawing.Size(440, 40);
            this.tableLayoutPanelButtonsOK.TabIndex = 0;
            // 
            // buttonOK1
            // 
            this.buttonOK1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Location = new System.Drawing.Point(295, 3);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(140, 34);
            this.buttonOK1.TabIndex = 0;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelButtonsOKCancel
            // 
            this.tableLayoutPanelButtonsOKCancel.BackColor = System.Drawing.Color.PapayaWhip;
            this.tableLayoutPanelButtonsOKCancel.ColumnCount = 3;
            this.tableLayoutPanelButtonsOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelButtonsOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButtonsOKCancel.Controls.Add(this.buttonCancel2, 2, 0);
            this.tableLayoutPanelButtonsOKCancel.Controls.Add(this.buttonOK2, 1, 0);
            this.tableLayoutPanelButtonsOKCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtonsOKCancel.Location = new System.Drawing.Point(11, 57);
            this.tableLayoutPanelButtonsOKCancel.Name = "tableLayoutPanelButtonsOKCancel";
            this.tableLayoutPanelButtonsOKCancel.RowCount = 1;
            this.tableLayoutPanelButtonsOKCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtonsOKCancel.Size = new System.Drawing.Size(440, 40);
            this.tableLayoutPanelButtonsOKCancel.TabIndex = 1;
            // 
            // buttonCancel2
            // 
            this.buttonCancel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonCancel2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel2.Location = new System.Drawing.Point(296, 3);
            this.buttonCancel2.Name = "buttonCancel2";
            this.buttonCancel2.Size = new System.Drawing.Size(140, 34);
            this.buttonCancel2.TabIndex = 1;
            this.buttonCancel2.Text = "キャンセル";
            this.buttonCancel2.UseVisualStyleBackColor = true;
            // 
            // buttonOK2
            // 
            this.buttonOK2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK2.Location = new System.Drawing.Point(149, 3);
            this.buttonOK2.Name = "buttonOK2";
            this.buttonOK2.Size = new System.Drawing.Size(140, 34);
            this.buttonOK2.TabIndex = 0;
            this.buttonOK2.Text = "OK";
            this.buttonOK2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelButtonsYesNo
            // 
            this.tableLayoutPanelButtonsYesNo.BackColor = System.Drawing.Color.SkyBlue;
            this.tableLayoutPanelButtonsYesNo.ColumnCount = 3;
            this.tableLayoutPanelButtonsYesNo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsYesNo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsYesNo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsYesNo.Controls.Add(this.buttonNo, 2, 0);
            this.tableLayoutPanelButtonsYesNo.Controls.Add(this.buttonYes, 1, 0);
            this.tableLayoutPanelButtonsYesNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtonsYesNo.Location = new System.Drawing.Point(11, 103);
            this.tableLayoutPanelButtonsYesNo.Name = "tableLayoutPanelButtonsYesNo";
            this.tableLayoutPanelButtonsYesNo.RowCount = 1;
            this.tableLayoutPanelButtonsYesNo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtonsYesNo.Size = new System.Drawing.Size(440, 40);
            this.tableLayoutPanelButtonsYesNo.TabIndex = 2;
            // 
            // buttonNo
            // 
            this.buttonNo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Location = new System.Drawing.Point(296, 3);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(140, 34);
            this.buttonNo.TabIndex = 1;
            this.buttonNo.Text = "いいえ";
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // buttonYes
            // 
            this.buttonYes.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Location = new System.Drawing.Point(149, 3);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(140, 34);
            this.buttonYes.TabIndex = 0;
            this.buttonYes.Text = "はい";
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelButtonsCancel
            // 
            this.tableLayoutPanelButtonsCancel.BackColor = System.Drawing.Color.MistyRose;
            this.tableLayoutPanelButtonsCancel.ColumnCount = 3;
            this.tableLayoutPanelButtonsCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelButtonsCancel.Controls.Add(this.buttonCancel1, 2, 0);
            this.tableLayoutPanelButtonsCancel.Location = new System.Drawing.Point(11, 149);
            this.tableLayoutPanelButtonsCancel.Name = "tableLayoutPanelButtonsCancel";
            this.tableLayoutPanelButtonsCancel.RowCount = 1;
            this.tableLayoutPanelButtonsCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtonsCancel.Size = new System.Drawing.Size(440, 40);
            this.tableLayoutPanelButtonsCancel.TabIndex = 3;
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Location = new System.Drawing.Point(296, 3);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(140, 34);
            this.buttonCancel1.TabIndex = 1;
            this.buttonCancel1.Text = "キャンセル";
            this.buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.AutoSize = true;
            this.tableLayoutPanelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTop.BackColor = System.Drawing.Color.LavenderBlush;
            this.tableLayoutPanelTop.ColumnCount = 2;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Controls.Add(this.labelMessage, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.pictureBoxIcon, 0, 0);
            this.tableLayoutPanelTop.Controls.Add(this.panelMessageWidthCalc, 1, 3);
            this.tableLayoutPanelTop.Controls.Add(this.labelInfo, 1, 1);
            this.tableLayoutPanelTop.Controls.Add(this.linkLabelErrLog, 1, 2);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(11, 11);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.Padding = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanelTop.RowCount = 4;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(462, 113);
            this.tableLayoutPanelTop.TabIndex = 0;
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelMessage.AutoSize = true;
            this.labelMessage.BackColor = System.Drawing.SystemColors.Control;
            this.labelMessage.Location = new System.Drawing.Point(81, 37);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(242, 12);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "このフォームの実際のレイアウトはコードで行っている";
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxIcon.Location = new System.Drawing.Point(18, 18);
            this.pictureBoxIcon.Margin = new System.Windows.Forms.Padding(10);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxIcon.TabIndex = 1;
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.BackColor = System.Drawing.Color.AliceBlue;
            this.labelInfo.Location = new System.Drawing.Point(81, 78);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(183, 12);
            this.labelInfo.TabIndex = 3;
            this.labelInfo.Text = "labelInfo(DockをTopからNoneにした）";
            // 
            // panelMessageWidthCalc
            // 
            this.panelMessageWidthCalc.AutoSize = true;
            this.panelMessageWidthCalc.BackColor = System.Drawing.Color.DarkViolet;
            this.panelMessageWidthCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMessageWidthCalc.Location = new System.Drawing.Point(81, 105);
            this.panelMessageWidthCalc.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panelMessageWidthCalc.Name = "panelMessageWidthCalc";
            this.panelMessageWidthCalc.Size = new System.Drawing.Size(370, 1);
            this.panelMessageWidthCalc.TabIndex = 2;
            // 
            // linkLabelErrLog
            // 
            this.linkLabelErrLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelErrLog.AutoSize = true;
            this.linkLabelErrLog.Location = new System.Drawing.Point(388, 93);
            this.linkLabelErrLog.Margin = new System.Windows.Forms.Padding(3, 3, 9, 0);
            this.linkLabelErrLog.Name = "linkLabelErrLog";
            this.linkLabelErrLog.Size = new System.Drawing.Size(57, 12);
            this.linkLabelErrLog.TabIndex = 4;
            this.linkLabelErrLog.TabStop = true;
            this.linkLabelErrLog.Text = "ログの表示";
            this.linkLabelErrLog.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelErrLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelErrLog_LinkClicked);
            // 
            // MessageBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(484, 417);
            this.Controls.Add(this.tableLayoutPanelRoot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MessageBoxForm";
            this.Load += new System.EventHandler(this.MessageBoxForm_Load);
            this.tableLayoutPanelRoot.ResumeLayout(false);
            this.tableLayoutPanelRoot.PerformLayout();
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelButtonsOK.ResumeLayout(false);
            this.tableLayoutPanelButtonsOKCancel.ResumeLayout(false);
            this.tableLayoutPanelButtonsYesNo.ResumeLayout(false);
            this.tableLayoutPanelButtonsCancel.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer Code

    }
}
