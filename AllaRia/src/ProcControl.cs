using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;

namespace AllaRia
{
    public partial class ProcControl : UserControl, IFormViewControl
    {
        /// <summary>
        /// Display mode for the two optional entries, read from the registry; the constructor shows
        /// how each value is handled.
        /// </summary>
        private int showMode;
        private SelectionFormView View;
        /// <summary>
        /// These defaults stay in effect when the registry key or one of its values is missing.
        /// </summary>
        private string snapinName = AllaRiaConst.VELRITO_SNAPIN_APPNAME;
        private bool showSupport = true;
        private string supportName = "ロジテックサポート";
        private string supportURL = "http://www.velrito.example/support/index.html";

        public ProcControl()
        {
            this.InitializeComponent();
            RegistryKey rkey = Registry.LocalMachine;
            // The settings are read from the 32-bit registry view. A 64-bit process has to name
            // Wow6432Node itself, while Windows redirects a 32-bit process there. Both branches
            // therefore read the same key.
            if (Is64Process)
            {
                rkey = rkey.OpenSubKey(@"SOFTWARE\Wow6432Node\Velrito\Applications\VelritoNas\OEMSETTINGS");
            }
            else
            {
                rkey = rkey.OpenSubKey(@"SOFTWARE\Velrito\Applications\VelritoNas\OEMSETTINGS");
            }
            // If the key is missing, every field keeps its default and showMode stays 0.
            if(rkey != null)
            {
                this.snapinName = (string)rkey.GetValue(@"VelritoToolName", this.snapinName);
                // The cast requires a DWORD value. A value of 0, or no value at all, shows both
                // optional entries. A value of 1 hides them, and 2 shows each one only when it is
                // detected below. Any other number acts like 0.
                this.showMode = (int)rkey.GetValue(@"LtAddAppItemMenu", 0);
                // The -1 default stands for an absent value. Only an explicit 0 hides the support
                // entry.
                int supportEnable = (int)rkey.GetValue(@"LtMenuSupportEnable", -1);
                if (supportEnable == 0)
                {
                    this.showSupport = false;
                }
                this.supportName = (string)rkey.GetValue(@"LtMenuSupportTitle", this.supportName);
                this.supportURL = (string)rkey.GetValue(@"LtMenuSupportUrl", this.supportURL);
                rkey.Close();
            }
            // These texts use the tool name read above, so the registry has to be read before this
            // point.
            this.lblAppDescription.Text = this.snapinName + " Ver " + AllaRiaConst.VELRITO_SNAPIN_VERSTR;
            this.lblDescription.Text = string.Format("{0}では、お知らせメール、電源設定など、NAS 製品を便利にご活用いただくための機能をご利用いただけます。", this.snapinName);
            // Each entry is shown only if its executable exists when the control is built. A tool
            // installed or removed later makes no difference until the control is created again.
            this.lnkMailSet.Visible = File.Exists(string.Format(@"{0}\VelritoNas\LMailSet.exe", this.NasToolBasePath));
            // The icon follows its link so the pair disappears together. Hidden controls take no
            // room in the flow panel, so the list closes up.
            this.picMailSet.Visible = this.lnkMailSet.Visible;
            this.lnkPowerSet.Visible = File.Exists(string.Format(@"{0}\VelritoNas\LPowerSet.exe", this.NasToolBasePath));
            this.picPowerSet.Visible = this.lnkPowerSet.Visible;
            this.lnkRaidSet.Visible = File.Exists(string.Format(@"{0}\VelritoNas\LRaidSet.exe", this.NasToolBasePath));
            this.picRaidSet.Visible = this.lnkRaidSet.Visible;
            this.lnkAutoLockSet.Visible = File.Exists(string.Format(@"{0}\VelritoNas\LAutoLockSet.exe", this.NasToolBasePath));
            this.picAutoLockSet.Visible = this.lnkAutoLockSet.Visible;
            this.lnkNasCall.Visible = File.Exists(string.Format(@"{0}\VelritoNas\LNasCall.exe", this.NasToolBasePath));
            this.picNasCall.Visible = this.lnkNasCall.Visible;
            this.lnkNasExplorer.Visible = File.Exists(string.Format(@"{0}\VelritoNas\LNasExplorer.exe", this.NasToolBasePath));
            this.picNasExplorer.Visible = this.lnkNasExplorer.Visible;
            this.lnkBackupHddFormat.Visible = File.Exists(string.Format(@"{0}\VelritoNas\BrabenexBackup\BrabenexBackup.exe", this.NasToolBasePath));
            // This entry needs both the program and its service executable. If either one is
            // missing, the entry is hidden.
            if(this.lnkBackupHddFormat.Visible) 
            {
                this.lnkBackupHddFormat.Visible = File.Exists(string.Format(@"{0}\VelritoNas\BrabenexBackup\TalreTix.exe", this.NasToolBasePath));
            }
            this.picBackupHddFormat.Visible = this.lnkBackupHddFormat.Visible;
            this.lnkStatusPanel.Visible = File.Exists(string.Format(@"{0}\VelritoNas\LNasStatusPanel.exe", this.NasToolBasePath));
            this.picStatusPanel.Visible = this.lnkStatusPanel.Visible;
            this.linkOption.Visible = File.Exists(string.Format(@"{0}\VelritoNas\LOPTSET.exe", this.NasToolBasePath));
            this.picOption.Visible = this.linkOption.Visible;

            bool serverFlag = true;
            bool vaultFlag = true;

            // Any mode other than 1 or 2 leaves both flags true, so both entries are shown without
            // any check.
            if(this.showMode == 1)
            {
                serverFlag = false;
                vaultFlag = false;
            }
            else if(this.showMode == 2)
            {
                serverFlag = File.Exists(@"C:\Program Files (x86)\ServersMan\CAS\serversman.exe");
                // Either the Start Menu shortcut or the folder under SysWOW64 is enough to count
                // as installed.
                if( File.Exists(@"C:\ProgramData\Microsoft\Windows\Start Menu\Programs\VVAULT\Administration.url") ||
                    Directory.Exists(@"C:\Windows\SysWOW64\VelritoNas\VVAULT"))
                {
                    vaultFlag = true;
                }
                else
                {
                    vaultFlag = false;
                }
            }
            // Each icon and its link share one flag, so the pair is shown or hidden together.
            this.lnkServers.Visible = serverFlag;
            this.picServer.Visible = serverFlag;
            this.linkVault.Visible = vaultFlag;
            this.picVault.Visible = vaultFlag;
            // Both the icon and the link follow the registry setting, and the link text takes the
            // support title read above.
            this.picSupport.Visible = this.showSupport;
            this.lnkSupport.Visible = this.showSupport;
            this.lnkSupport.Text = this.supportName;
        }

        public void Initialize(FormView view)
        {
            // The host has to pass a SelectionFormView; any other FormView makes this cast throw.
            this.View = (SelectionFormView)view;
            // Empties the actions pane so this view adds no actions of its own.
            this.View.SelectionData.ActionsPaneItems.Clear();
        }

        /// <summary>
        /// プロセスが、x64かを返す。
        /// </summary>
        private bool Is64Process
        {
            get
            {
                // An 8-byte pointer means a 64-bit process. A 32-bit process reports 4 even on
                // 64-bit Windows.
                return (IntPtr.Size == 8);
            }
        }

        /// <summary>
        /// NASツールのベースパスを返す。
        /// </summary>
        private string NasToolBasePath
        {
            // The tools are looked up in the 32-bit system folder. A 64-bit process is pointed
            // there explicitly. A 32-bit process on 64-bit Windows reaches the same folder because
            // Windows redirects System32 for it.
            get
            {
                if (this.Is64Process)
                {
                    string path = Environment.SystemDirectory.ToLower();
                    // ToLower makes the match on "system32" case-blind, and the whole path comes
                    // back lower-case. For example, "C:\Windows\System32" becomes
                    // "c:\windows\SysWOW64", which Windows paths accept.
                    return path.Replace("system32", @"SysWOW64");
                }
                else
                {
                    return Environment.SystemDirectory;
                }
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkMailSet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkMailSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Launch failures are swallowed, including a file removed after the constructor's
            // check. The click then does nothing and shows no message. The other handlers behave
            // the same way.
            try
            {
                string path = string.Format(@"{0}\VelritoNas\LMailSet.exe", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkPowerSet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkPowerSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\VelritoNas\LPowerSet.exe", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkRaidSet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkRaidSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\VelritoNas\LRaidSet.exe", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkAutoLockSet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkAutoLockSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\VelritoNas\LAutoLockSet.exe", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkNasCall control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkNasCall_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\VelritoNas\LNasCall.exe", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkNasExplorer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkNasExplorer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\VelritoNas\LNasExplorer.exe", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkUser control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The path is built from NasToolBasePath, so a 64-bit process looks for this
                // console file in the SysWOW64 folder.
                string path = string.Format(@"{0}\lusrmgr.msc", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkBackup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkBackup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\VelritoNas\JALVEREN.exe", this.NasToolBasePath);
                // Starts the vendor backup editor if it is installed. Otherwise the fallback
                // depends on the bitness of the process.
                if (System.IO.File.Exists(path))
                {
                    System.Diagnostics.Process.Start(path);
                }
                else
                {
                    if (this.Is64Process)
                    {
                        // The path is built from NasToolBasePath, so a 64-bit process looks for
                        // this console file in the SysWOW64 folder.
                        path = string.Format(@"{0}\wbadmin.msc", this.NasToolBasePath);
                        System.Diagnostics.Process.Start(path);
                    }
                    else
                    {
                        // In a 32-bit process, explorer opens the Start Menu shortcut instead of a
                        // console file.
                        path = string.Format(@"{0}\explorer.exe", this.NasToolBasePath);
                        System.Diagnostics.Process.Start(path, @"C:\ProgramData\Microsoft\Windows\Start Menu\Programs\Accessories\System Tools\Windows Server Backup.lnk");
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkBackupHddFormat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkBackupHddFormat_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\VelritoNas\BrabenexBackup\BrabenexBackup.exe", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Handles the LinkClicked event of the lnkSupport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The address comes from the registry or the default above, and Process.Start
                // hands it to the shell's default handler.
                System.Diagnostics.Process.Start(this.supportURL);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkServers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkServers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = @"C:\Program Files (x86)\ServersMan\CAS\serversman.exe";
                // In mode 0 this link is shown without any detection, so this check at click time
                // and its message cover a missing program.
                if (System.IO.File.Exists(path))
                {
                    System.Diagnostics.Process.Start(path);
                }
                else
                {
                    MessageBox.Show("ServersMan@CAS がインストールされていません。\nご利用になるためには、ServersMan@CAS のインストールが必要です。", "ServersMan@CAS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkVault control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkVault_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {

                string path = @"C:\ProgramData\Microsoft\Windows\Start Menu\Programs\VVAULT\Administration.url";
                // In mode 0 this link is shown without any detection, so this check and its
                // message cover a missing shortcut.
                if (System.IO.File.Exists(path))
                {
                    // Encoding.Default reads the shortcut in the system ANSI code page.
                    StreamReader reader = new StreamReader(path, Encoding.Default);
                    string strUrl;
                    string linkUrl = "";
                    while (!reader.EndOfStream)
                    {
                        strUrl = reader.ReadLine();
                        if (strUrl.IndexOf("URL=") == 0)
                        {
                            linkUrl = strUrl.Replace("URL=", "");
                        }
                    }
                    reader.Close();
                    // If no line matched, linkUrl is still empty. Process.Start then throws, and
                    // the catch turns the click into a no-op.
                    System.Diagnostics.Process.Start(linkUrl);
                }
                else
                {
                    MessageBox.Show("VVAULT がインストールされていません。\nご利用になるためには、VVAULT のインストールが必要です。", "VVAULT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the Click event of the picMailSet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picMailSet_Click(object sender, EventArgs e)
        {
            // The Click event carries a plain EventArgs, so this cast yields null. That is
            // harmless only because none of the link handlers reads e.
            this.lnkMailSet_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picPowerSet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picPowerSet_Click(object sender, EventArgs e)
        {
            this.lnkPowerSet_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picRaidSet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picRaidSet_Click(object sender, EventArgs e)
        {
            this.lnkRaidSet_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picAutoLockSet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picAutoLockSet_Click(object sender, EventArgs e)
        {
            this.lnkAutoLockSet_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picNasCall control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picNasCall_Click(object sender, EventArgs e)
        {
            this.lnkNasCall_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picNasExplorer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picNasExplorer_Click(object sender, EventArgs e)
        {
            this.lnkNasExplorer_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picUser control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picUser_Click(object sender, EventArgs e)
        {
            this.lnkUser_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picBackup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picBackup_Click(object sender, EventArgs e)
        {
            this.lnkBackup_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picSupport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picSupport_Click(object sender, EventArgs e)
        {
            this.lnkSupport_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picBackupHddFormat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picBackupHddFormat_Click(object sender, EventArgs e)
        {
            this.lnkBackupHddFormat_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picVault control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picVault_Click(object sender, EventArgs e)
        {
            this.linkVault_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picServer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picServer_Click(object sender, EventArgs e)
        {
            this.lnkServers_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkWinback control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkWinback_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\explorer.exe", this.NasToolBasePath);
                // This opens the same shortcut as the 32-bit fallback in the backup handler;
                // explorer opens it as if it were double-clicked.
                System.Diagnostics.Process.Start(path, @"C:\ProgramData\Microsoft\Windows\Start Menu\Programs\Accessories\System Tools\Windows Server Backup.lnk");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the Click event of the picWinback control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picWinback_Click(object sender, EventArgs e)
        {
            this.linkWinback_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkOption control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkOption_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\VelritoNas\LOPTSET.exe", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the Click event of the picOption control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picOption_Click(object sender, EventArgs e)
        {
            this.linkOption_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the Click event of the picStatusPanel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void picStatusPanel_Click(object sender, EventArgs e)
        {
            this.lnkStatusPanel_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkStatusPanel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkStatusPanel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string path = string.Format(@"{0}\VelritoNas\LNasStatusPanel.exe", this.NasToolBasePath);
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }
    }
}
