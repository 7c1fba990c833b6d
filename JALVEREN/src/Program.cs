/*
 * Picks a mode from the first recognized switch: /r: runs a scheduled backup with retry, /s: runs
 * one backup for the RunCheck launcher, and /q: tests whether a setting is due at a given minute.
 * Each of these returns an exit code to the caller, and any other arguments end with 0. With no
 * arguments, a named mutex allows only one instance, and the backup list window is shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JALVEREN.Properties;
using System.Threading;
using System.Globalization;

namespace JALVEREN
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // Each branch returns, so only the first argument with a known prefix is acted on. The
            // prefix match ignores case.
            foreach (string a in args)
            {
                if (a.ToLower().StartsWith("/r:"))
                {
                    //Run from Timer
                    try
                    {
                        LBackupItem item = LBackupItem.LoadSetting(a.Substring(3));
                        if (item != null)
                        {
                            LBackupLauncher launcher = new LBackupLauncher(item);
                            // The BackupReturnType value becomes the process exit code.
                            return (int)
                                launcher.Run();
                        }
                    }
                    catch
                    {
                    }
                    // -1 covers both a missing setting and any exception from loading or running.
                    return -1;
                }
                if (a.ToLower().StartsWith("/s:"))
                {
                    //Run from launcher
                    try
                    {
                        LBackupItem item = LBackupItem.LoadSetting(a.Substring(3));
                        if (item != null)
                        {
                            LBackupLauncher launcher = new LBackupLauncher(item);
                            // This exit code is what RunCheck reads back as a StartReturnType.
                            return (int)
                                launcher.RunRealTime();
                        }
                    }
                    catch
                    {
                    }
                    return (int)LBackupLauncher.StartReturnType.NGSetting;
                }
                if (a.ToLower().StartsWith("/q:"))
                {
                    //Test always
                    try
                    {
                        DateTime checkTime;
                        // Characters 3 to 14 hold the minute stamp, character 15 is skipped, and
                        // the setting id starts at 16.
                        if (DateTime.TryParseExact(a.Substring(3, 12), "yyyyMMddHHmm", DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None, out checkTime))
                        {
                            LBackupItem item = LBackupItem.LoadSetting(a.Substring(16));
                            if (item != null)
                            {
                                DateTime nextTime = item.GetNextTime(checkTime);
                                // A year above 1000 counts as a real next time. The result is 1
                                // when the setting is due exactly at checkTime, 2 when it is set
                                // for another time, and 0 when no next time is found or an error
                                // occurs.
                                if (nextTime.Year > 1000)
                                {
                                    if (nextTime == checkTime)
                                    {
                                        return 1;
                                    }
                                    return 2;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    return 0;
                }
            }
            if (args.Length > 0) return 0;
            //already exists?
            Mutex mtx = new Mutex(false, Application.ProductName);
            // If another instance holds the mutex, LBackupUtil.ShowPrevProcess is called with the
            // app title and this process exits.
            if (!mtx.WaitOne(0, false))
            {
                LBackupUtil.ShowPrevProcess(LBackupConst.AppTitle);
                mtx.Close();
                return 0;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //NormalRun
            try
            {
                Application.Run(new frmBackupList());
            }
            catch
            {
                MessageBox.Show("予期しないエラーが発生しました。", LBackupConst.AppTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Released only after the window closes, so the guard covers the whole UI session.
            mtx.ReleaseMutex();
            mtx.Close();
            return 0;
        }

    }
}
