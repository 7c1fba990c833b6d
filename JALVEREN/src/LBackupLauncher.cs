/*
 * Builds and runs wbadmin backup commands for one LBackupItem and records each outcome through
 * LBackupStatus. CreateProcessStartInfo checks the paths, free space and drive format and turns
 * the item's source into an -include list. RunRealTime and Run both call it before starting
 * wbadmin, and both first use CheckWbadmin to treat an already running wbadmin as busy. RunCheck
 * starts this same program with /s:<Id>, which Program.Main routes to RunRealTime in the new
 * process, and maps that process's exit code back to a message and a saved status. Run is the
 * scheduled path: it retries a busy result after a wait that a control code can cut short.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using System.Threading;

namespace JALVEREN
{
    class LBackupLauncher
    {
        /// <summary>
        /// RunRealTime returns this as the process exit code, and RunCheck casts the exit code back
        /// to this enum. Both sides rely on the default member values 0 to 7 in this order, so
        /// reordering or inserting members changes what RunCheck reads.
        /// </summary>
        public enum StartReturnType
        {
            OK,
            NGPath,
            NGTargetEmpty,
            NGSize,
            NGFormat,
            NGCommandOver,
            NGSetting,
            /// <summary>
            /// RunRealTime returns this when wbadmin exits with -3 and reports an operation in
            /// progress; RunCheck has no case for it, so it reaches that switch's default.
            /// </summary>
            NGMultiple,
        }

        /// <summary>
        /// Event source name under which WriteEventLog records retry events.
        /// </summary>
        private const string EVENTLOG_NAME = "LWSBSVS";

        /// <summary>
        /// Event IDs for WriteEventLog; in this class only LWSBSVS_RETRY is written.
        /// </summary>
        private const uint LWSBSVS_RESETRETRY = 0x400003E8;
        private const uint LWSBSVS_RETRY = 0x400003E9;
        private const uint LWSBSVS_RETRYOVER = 0xC0000BB9;
        private const uint LWSBSVS_BACKUPNG = 0xC0000BBA;
        private const uint LWSBSVS_COMMANDOVER = 0xC0000BBB;

        private LBackupItem item_;
        /// <summary>
        /// Private, so callers must use the constructor that supplies item_, which every method
        /// reads.
        /// </summary>
        LBackupLauncher()
        {

        }

        public LBackupLauncher(LBackupItem item)
        {
            item_ = item;
        }

        /// <summary>
        /// Recursively sums file lengths under dirInfo. A reparse point counts as 0 and is not
        /// entered, so links are not followed. File and folder listings sit in separate try blocks:
        /// a folder whose GetFiles throws still adds its subfolders, and the other way round. Any
        /// listing error is swallowed, so the total can be smaller than the real size.
        /// </summary>
        private Int64 GetDirectorySize(DirectoryInfo dirInfo)
        {
            Int64 Size = 0;
            if ((dirInfo.Attributes & FileAttributes.ReparsePoint) !=
                 FileAttributes.ReparsePoint)
            {
                try
                {
                    foreach (FileInfo fileInfo in dirInfo.GetFiles())
                    {
                        Size += fileInfo.Length;
                    }
                }
                catch
                { }
                try
                {
                    foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
                    {
                        Size += GetDirectorySize(subDirInfo);
                    }
                }
                catch
                { }
            }
            return Size;
        }

        /// <summary>
        /// psi is non-null only when the result is OK. The checks run in the order path, empty
        /// target, size, format, command length, and the first one that fails decides the result.
        /// </summary>
        private StartReturnType CreateProcessStartInfo(out ProcessStartInfo psi)
        {
            psi = null;

            if (!Directory.Exists(item_.Dst) || !Directory.Exists(item_.Src))
            {
                return StartReturnType.NGPath;
            }


            ProcessStartInfo psInfo = new ProcessStartInfo();

            psInfo.FileName = "wbadmin";
            StringBuilder includes = new StringBuilder();
            Int64 totalSize = 0;
            // With ignored folders, each top-level entry of the source is listed instead of the
            // source itself. Each entry gets a leading comma, and the first comma is removed at
            // the end. Example: Src C:\ with Data, Temp and a.txt, and Temp ignored, gives
            // C:\Data,C:\a.txt.
            if (item_.IgnorFolders.Count > 0)
            {

                foreach (DirectoryInfo di in new DirectoryInfo(item_.Src).GetDirectories())
                {
                    bool check = true;
                    foreach (string ignoreFolderSrc in item_.IgnorFolders)
                    {
                        // Only direct child folders are matched. The == comparison is ordinal and
                        // case-sensitive, so "temp" does not exclude "Temp".
                        if (di.Name == ignoreFolderSrc)
                        {
                            check = false;
                            break;
                        }
                    }
                    if (check)
                    {
                        includes.Append("," + di.FullName);
                        totalSize += GetDirectorySize(di);
                    }
                }
                foreach (FileInfo fi in new DirectoryInfo(item_.Src).GetFiles())
                {
                    // These two files are left out of both the list and the size; every other
                    // top-level file is included.
                    if (fi.Name.Equals("hiberfil.sys", StringComparison.CurrentCultureIgnoreCase) ||
                        fi.Name.Equals("pagefile.sys", StringComparison.CurrentCultureIgnoreCase))
                    { }
                    else
                    {

                        includes.Append("," + fi.FullName);
                        totalSize += fi.Length;
                    }

                }
                // The list is empty only when every folder was ignored and no file remained.
                // Checking first also keeps Remove(0, 1) from running on an empty builder.
                if (includes.Length == 0)
                {
                    return StartReturnType.NGTargetEmpty;
                }
                includes.Remove(0, 1);
            }
            else
            {
                // A drive root such as C:\ goes as C:, and any other path goes as given. The size
                // here is the whole tree, including files that the ignore branch skips.
                if (item_.Src.Length == 3 && item_.Src.EndsWith("\\"))
                {
                    includes.Append(item_.Src.Substring(0, 2));
                }
                else
                {
                    includes.Append(item_.Src);
                }
                totalSize = GetDirectorySize(new DirectoryInfo(item_.Src));
            }

            // Only the first character of Dst names the drive, so Dst must begin with a drive
            // letter. The whole source size is compared with the drive's free space.
            DriveInfo dstDrive = new DriveInfo(item_.Dst.Substring(0, 1));
            // The sources must fit in the drive's free space.
            if (dstDrive.TotalFreeSpace < totalSize)
            {
                return StartReturnType.NGSize;
            }
            else
            {
                if (!LBackupUtil.CheckDriveFormat(item_.Dst) || !LBackupUtil.CheckDriveFormat(item_.Src))
                {
                    return StartReturnType.NGFormat;
                }
                // A target root such as "E:\" goes as "E:", as the source does, so no backslash
                // sits just before the closing quote.
                psInfo.Arguments = string.Format("start backup -backuptarget:\"{0}\" -include:\"{1}\" -vssFull -quiet", item_.Dst.TrimEnd('\\'), includes.ToString());
                psInfo.CreateNoWindow = true;
                psInfo.UseShellExecute = false;
                psInfo.ErrorDialog = false;
                // Output must be redirected because the caller reads StandardOutput to tell a busy
                // run apart from other failures.
                psInfo.RedirectStandardOutput = true;
                // The limit is checked on the complete argument string, so a long target path can
                // cause NGCommandOver as well as a long include list.
                if (psInfo.Arguments.Length > 8100)
                {
                    return StartReturnType.NGCommandOver;
                }
                psi = psInfo;
                return StartReturnType.OK;
            }
        }
        /// <summary>
        /// Runs the backup in a second process of this program and waits half a second, then shows
        /// frmWait while that process keeps running. If the process has exited when the dialog
        /// closes, its exit code picks an error message and a saved status. If it is still running,
        /// the status is saved as RealTimeRun. Returns false only when an exception is raised,
        /// after a generic error message.
        /// </summary>
        public bool RunCheck(Form owner)
        {
            //This function needs error message for owner
            //retuns true if it can launch wbadmin, otherwise false.
            try
            {
                ProcessStartInfo psInfo = new ProcessStartInfo();
                psInfo.FileName = "JALVEREN";
                psInfo.Arguments = string.Format("/s:{0}", item_.Id);
                psInfo.CreateNoWindow = true;
                psInfo.UseShellExecute = false;
                psInfo.RedirectStandardOutput = false;
                Process lwsbProc = Process.Start(psInfo);
                // A quick validation failure usually ends within this wait, so no dialog appears
                // for it.
                lwsbProc.WaitForExit(500);
                // ProcessId holds the child's id while it may still be running; it is set back to
                // 0 once the child has exited.
                LBackupStatus sts = new LBackupStatus()
                {
                    Id = item_.Id,
                    LastTime = DateTime.Now,
                    ProcessId = lwsbProc.Id,
                    ReturnCd = LBackupConst.BackupReturnType.Non
                };
                if (!lwsbProc.HasExited)
                {
                    using (frmWait frm = new frmWait(lwsbProc, item_.Id))
                    {
                        frm.ShowDialog(owner);
                    }
                }
                // Checked again because frmWait can close while the child is still running.
                if (lwsbProc.HasExited)
                {
                    // Enum.ToObject accepts any integer, so an exit code with no member, such as
                    // 8, reaches default.
                    StartReturnType startRet = (StartReturnType)Enum.ToObject(typeof(StartReturnType), lwsbProc.ExitCode);
                    switch (startRet)
                    {
                        case StartReturnType.NGPath:
                            sts.ReturnCd = LBackupConst.BackupReturnType.NGSetting;
                            LMessageBox.Show(owner, string.Format("指定のパスが見つかりません。\nバックアップ先：{0}\nバックアップを実行できません。", item_.Dst),
                                owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case StartReturnType.NGTargetEmpty:
                            sts.ReturnCd = LBackupConst.BackupReturnType.NGSetting;
                            LMessageBox.Show(owner, "バックアップ対象のファイル/フォルダが見つかりません。\nバックアップを実行できません。",
                                owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case StartReturnType.NGSize:
                            sts.ReturnCd = LBackupConst.BackupReturnType.NGSize;
                            LMessageBox.Show(owner, string.Format("バックアップ先の空き容量が不足しています。\nバックアップ先：{0}\nバックアップを実行できません。", item_.Dst),
                                owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case StartReturnType.NGFormat:
                            sts.ReturnCd = LBackupConst.BackupReturnType.NGSetting;
                            LMessageBox.Show(owner, "バックアップ元、またはバックアップ先に問題があります。\n"
                                + "・バックアップ先ボリュームに十分な空容量があることを確認してください。\n"
                                + "・NTFS形式でフォーマットされたボリュームを指定する必要があります。\n"
                                + "・リムーバブルディスクはサポートされていません。",
                                owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case StartReturnType.NGCommandOver:
                            sts.ReturnCd = LBackupConst.BackupReturnType.NGCommandOver;
                            LMessageBox.Show(owner, "バックアップ元に含まれるファイル／フォルダの数が多いため、バックアップを実行できません。\nフォルダーの構成を見直してください。",
                                owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case StartReturnType.NGSetting:
                            sts.ReturnCd = LBackupConst.BackupReturnType.NGSetting;
                            LMessageBox.Show(owner, "バックアップ元、またはバックアップ先に問題があります。\n"
                                + "・バックアップ先ボリュームに十分な空容量があることを確認してください。\n"
                                + "・NTFS形式でフォーマットされたボリュームを指定する必要があります。\n"
                                + "・リムーバブルディスクはサポートされていません。",
                                owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        // The child returns OK only when its wbadmin run exited with 0.
                        case StartReturnType.OK:
                            sts.ReturnCd = LBackupConst.BackupReturnType.OK;
                            break;

                        // NGMultiple also lands here and is saved as NGWbadmin.
                        default:
                            sts.ReturnCd = LBackupConst.BackupReturnType.NGWbadmin;
                            break;
                    }
                    sts.ProcessId = 0;
                    sts.LastTime = DateTime.Now;
                    sts.SaveStatus();
                }
                else
                {
                    // The child goes on by itself and later saves its own final status under the
                    // same Id.
                    LMessageBox.Show(owner, "バックアップを開始しました。", owner.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    sts.ReturnCd = LBackupConst.BackupReturnType.RealTimeRun;
                    sts.SaveStatus();
                }
                lwsbProc.Dispose();
            }
            catch
            {
                LMessageBox.Show(owner, "予期しないエラーが発生しました。", owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs one wbadmin backup without retry and returns the result that Main uses as the exit
        /// code. Status is saved at the start with this process's id, then as RealTimeRun once the
        /// command is built, and finally as OK or NGWbadmin. Any non-OK result, a validation
        /// failure included, is saved as NGWbadmin here; RunCheck saves a finer code afterwards if
        /// it sees the exit.
        /// </summary>
        public StartReturnType RunRealTime()
        {
            StartReturnType ret = StartReturnType.OK;
            LBackupStatus sts = new LBackupStatus()
            {
                Id = item_.Id,
                LastTime = DateTime.Now,
                ProcessId = Process.GetCurrentProcess().Id,
                ReturnCd = LBackupConst.BackupReturnType.Non
            };
            sts.SaveStatus();
            ProcessStartInfo psInfo;
                ret = CreateProcessStartInfo(out psInfo);
                if (ret == StartReturnType.OK)
                {
                    sts.ReturnCd = LBackupConst.BackupReturnType.RealTimeRun;
                    sts.SaveStatus();
                    // Preset so that a running wbadmin, an exception, or a nonzero exit other than
                    // the busy case all return NGSetting. Example: exit code 1 gives NGSetting.
                    ret = StartReturnType.NGSetting;
                    if (!CheckWbadmin())
                    {
                        try
                        {

                            Process proc = Process.Start(psInfo);
                            // Output is read to the end before WaitForExit, because waiting first
                            // can block once the redirected output pipe fills.
                            string outbuf = proc.StandardOutput.ReadToEnd();
                            proc.WaitForExit();
                            if (proc.HasExited)
                            {
                                if (proc.ExitCode == 0)
                                {
                                    ret = StartReturnType.OK;
                                }
                                else if (proc.ExitCode == -3 && outbuf.Contains("バックアップ操作または回復操作が進行中です"))
                                {
                                    ret = StartReturnType.NGMultiple;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            sts.ProcessId = 0;
            sts.ReturnCd = ret == StartReturnType.OK ? LBackupConst.BackupReturnType.OK : LBackupConst.BackupReturnType.NGWbadmin;
            sts.LastTime = DateTime.Now;
            sts.SaveStatus();
            return ret;
        }

        /// <summary>
        /// Runs the scheduled backup with retry and returns the final status, which Main returns as
        /// the exit code. Each pass rebuilds the start info, so paths, size and format are checked
        /// again before every attempt. Only a busy result is retried: 9002, which means a running
        /// wbadmin or exit -3 with the in-progress text. The internal codes in ret are mapped to
        /// BackupReturnType at the end.
        /// </summary>
        public LBackupConst.BackupReturnType Run()
        {
            int ret = -1;
            int retryWait = 0;
            // Wait is in milliseconds, 30 minutes being 1,800,000. With RetryType Non the wait
            // stays 0, and a busy result is not retried.
            switch (item_.RetryType)
            {
                case LBackupConst.RetryType.m1:
                    retryWait = 60 * 1000;
                    break;
                case LBackupConst.RetryType.m5:
                    retryWait = 5 * 60 * 1000;
                    break;
                case LBackupConst.RetryType.m10:
                    retryWait = 10 * 60 * 1000;
                    break;
                case LBackupConst.RetryType.m15:
                    retryWait = 15 * 60 * 1000;
                    break;
                case LBackupConst.RetryType.m30:
                    retryWait = 30 * 60 * 1000;
                    break;
                case LBackupConst.RetryType.h1:
                    retryWait = 60 * 60 * 1000;
                    break;
                case LBackupConst.RetryType.h2:
                    retryWait = 120 * 60 * 1000;
                    break;
                default:
                    break;

            }
            LBackupStatus sts = new LBackupStatus()
            {
                Id = item_.Id,
                LastTime = DateTime.Now,
                ProcessId = Process.GetCurrentProcess().Id,
                ReturnCd = LBackupConst.BackupReturnType.Non
            };
            sts.SaveStatus();
            // Debug codes trace progress: 1000 at the start, 1001 plus the retry count before each
            // wait, 2001 on reset, 2002 on stop, 9000 when the wait throws, and 0 at the end.
            item_.SaveDebugCode(1000);
            int backupRetryCount = 0;
            while (true)
            {
                sts.LastTime = DateTime.Now;
                sts.SaveStatus();
                ProcessStartInfo psInfo;
                // A validation failure ends the loop at once, even in the middle of retries:
                // NGCommandOver gives 9003, NGSize gives -4, and anything else gives -2.
                StartReturnType startRet = CreateProcessStartInfo(out psInfo);
                if (startRet != StartReturnType.OK)
                {
                    if (startRet == StartReturnType.NGCommandOver)
                    {
                        ret = 9003;
                    }
                    else if (startRet == StartReturnType.NGSize)
                    {
                        ret = -4;
                    }
                    else
                    {
                        ret = -2;
                    }
                    break;
                }

                // After a Reset the count is -1, so that attempt writes no retry event.
                if (backupRetryCount > 0)
                {
                    WriteEventLog(EventLogEntryType.Information, LWSBSVS_RETRY);
                }

                // A wbadmin process that is already running counts as busy, and no second one is
                // started.
                if (!CheckWbadmin())
                {
                    try
                    {
                        Process proc = Process.Start(psInfo);
                        string outbuf = proc.StandardOutput.ReadToEnd();
                        proc.WaitForExit();
                        if (proc.HasExited)
                        {
                            if (proc.ExitCode == -3 && outbuf.Contains("バックアップ操作または回復操作が進行中です"))
                            {
                                ret = 9002;
                            }
                            else
                            {
                                ret = proc.ExitCode;
                            }
                        }
                        else
                        {
                            ret = -1;
                        }

                    }
                    catch
                    {
                        // A failure to start wbadmin or to read its output ends the loop with -2,
                        // which maps to NGSetting.
                        ret = -2;
                        break;
                    }
                }
                else
                {
                    ret = 9002;
                }

                if (ret == 9002 && item_.RetryType != LBackupConst.RetryType.Non)
                {
                    backupRetryCount++;
                    // Example: RetryNum 2 allows three attempts. The count reaches 3 on the third
                    // busy result, and the loop ends with 9002. After a Reset, the next busy
                    // result brings the count to 0, so RetryNum+1 further waits follow.
                    if (backupRetryCount > item_.RetryNum)
                    {
                        break;
                    }
                    try
                    {
                        item_.SaveDebugCode(1001 + backupRetryCount);

                        // The wait runs in 10-second steps and polls the control code after each
                        // one, so a Reset or Stop acts within about 10 s. Example: a 1-minute wait
                        // gives 60000 / 10000 = 6 steps.
                        for (int i = 0; i < retryWait / 10000; i++)
                        {
                            Thread.Sleep(10000);
                            LBackupConst.BackupContrlType contrlCd = item_.LoadContrlCd();
                            // Reset ends the wait early, and the next attempt starts at once.
                            if (contrlCd == LBackupConst.BackupContrlType.Reset)
                            {
                                backupRetryCount = -1;
                                item_.RemoveContrlCd();
                                item_.SaveDebugCode(2001);
                                break;
                            }
                            // Stop sets ret to 9009; the check after the try then ends the outer
                            // loop, and the result is Stop.
                            if (contrlCd == LBackupConst.BackupContrlType.Stop)
                            {
                                backupRetryCount = item_.RetryNum;
                                item_.RemoveContrlCd();
                                ret = 9009;
                                item_.SaveDebugCode(2002);
                                break;
                            }
                        }
                    }
                    catch
                    {
                        // After an exception in the wait, the next attempt starts without further
                        // delay.
                        item_.SaveDebugCode(9000);
                    }
                    if (ret == 9009)
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }

            }
            item_.SaveDebugCode(0);
            sts.ProcessId = 0;
            LBackupConst.BackupReturnType rtnVal;
            // -3 arrives here only without the busy text, and -1 only when wbadmin had not exited.
            // Any other wbadmin exit code becomes NGWbadmin.
            switch (ret)
            {
                case 0:
                    rtnVal = LBackupConst.BackupReturnType.OK;
                    break;
                case -2:
                    rtnVal = LBackupConst.BackupReturnType.NGSetting;
                    break;
                case -3:
                    rtnVal = LBackupConst.BackupReturnType.NGSetting;
                    break;
                case -4:
                    rtnVal = LBackupConst.BackupReturnType.NGSize;
                    break;
                case 9002:
                    rtnVal = LBackupConst.BackupReturnType.NGRetry;
                    break;
                case 9003:
                    rtnVal = LBackupConst.BackupReturnType.NGCommandOver;
                    break;
                case 9009:
                    rtnVal = LBackupConst.BackupReturnType.Stop;
                    break;
                default:
                    rtnVal = LBackupConst.BackupReturnType.NGWbadmin;
                    break;
            }
            sts.ReturnCd = rtnVal;
            sts.LastTime = DateTime.Now;
            sts.SaveStatus();
            return rtnVal;

        }

        /// <summary>
        /// Looks at every process on the local machine, whoever started it; ProcessName carries no
        /// extension.
        /// </summary>
        public bool CheckWbadmin()
        {
            foreach (Process proc in Process.GetProcesses())
            {
                if (proc.ProcessName.Equals("wbadmin", StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes an event with no message strings under EVENTLOG_NAME; the 0 is the category id.
        /// </summary>
        private void WriteEventLog(EventLogEntryType type, uint eventId)
        {
            EventLog.WriteEvent(EVENTLOG_NAME, new EventInstance((Int64)eventId, 0, type));
        }
    }
}
