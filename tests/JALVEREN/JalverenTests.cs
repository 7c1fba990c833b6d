/*
 * Tests a backup scheduler through its registry-stored settings, the command-line switches of its
 * entry point, and its two Windows Forms windows. The constructor and Dispose both delete the
 * settings root, so each test starts and ends with no settings. Save writes an item whose source
 * and destination folders do not exist, and Run calls the program's Main in this process and
 * returns its exit code. Both helpers work on the same registry the program reads. Tests that read
 * list or status text depend on items saved first.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JALVEREN;
using Microsoft.Win32;
using Xunit;

namespace NasTools.Tests.JALVEREN
{
    /// <summary>The settings live in Mono's registry (HKLM, as root); each test starts with none.</summary>
    public class JalverenTests : IDisposable
    {
        public JalverenTests()
        {
            // Clears settings left behind by an earlier run or an aborted test before any item is
            // saved.
            Dispose();
        }

        public void Dispose()
        {
            // Passing false means a missing root is not an error, which matters because the
            // constructor calls this before anything exists.
            Registry.LocalMachine.DeleteSubKeyTree(LBackupConst.RegKeyRoot, false);
        }

        static LBackupItem Save(int index, string name, Action<LBackupItem> set = null)
        {
            // Source and destination point to folders that do not exist, so the /r and /s runs
            // below fail at their folder check.
            var item = new LBackupItem() { KeyIndex = index, Name = name, Src = "/nonexistent/src", Dst = "/nonexistent/dst" };
            // The schedule changes are applied before SaveSetting so that they are stored with the
            // item.
            if (set != null) set(item);
            item.SaveSetting();
            return item;
        }

        static int Run(string arg)
        {
            // Main gets one string array wrapped in the invoke argument array, and the cast
            // assumes it returns int. Running in the same process lets it see the settings that
            // Save wrote.
            return (int)typeof(LBackupItem).Assembly.EntryPoint.Invoke(null, new object[] { new[] { arg } });
        }

        [Fact]
        public void QuerySwitchAnswersDueLaterOrNever()
        {
            // Only the time of day of EverydayTime matters; the year-2000 date is a placeholder,
            // as the expected 2026 results below show.
            LBackupItem daily = Save(0, "daily", i => { i.BackupType = LBackupConst.BackupType.EveryDay; i.EverydayTime = new DateTime(2000, 1, 1, 3, 30, 0); });
            LBackupItem past = Save(1, "past", i => i.OnetimeDate = new DateTime(2020, 1, 1, 0, 0, 0));
            // The argument is 12 digits of yyyyMMddHHmm, one separator character, then the item
            // Id. Here 202603100330 is 2026-03-10 03:30, exactly the daily time, so the expected
            // code is 1.
            Assert.Equal(1, Run("/q:202603100330x" + daily.Id));
            // One minute after the daily time the next run is still to come, which gives 2.
            Assert.Equal(2, Run("/q:202603100331x" + daily.Id));
            // A one-time date in 2020 has no next run after 2026, which gives 0.
            Assert.Equal(0, Run("/q:202603100330x" + past.Id));
            // Time digits that do not parse give 0, the same as never.
            Assert.Equal(0, Run("/q:2026031003xxx" + daily.Id));
            Assert.Equal(0, Run("/q:202603100330x" + Guid.NewGuid()));
            Assert.Equal(0, Run("/unknown"));
        }

        [Fact]
        public void NextTimeFollowsEachScheduleType()
        {
            // With no BackupType set, the one-time date schedules the item.
            var item = new LBackupItem() { OnetimeDate = new DateTime(2026, 3, 10, 10, 0, 0) };
            // 45 seconds past the scheduled minute still counts as that minute.
            Assert.Equal(item.OnetimeDate, item.GetNextTime(new DateTime(2026, 3, 10, 10, 0, 45)));
            Assert.Equal(item.OnetimeDate, item.GetNextTime(new DateTime(2026, 3, 9, 23, 0, 0)));
            // One full minute later there is no next time, shown as the default DateTime.
            Assert.Equal(new DateTime(), item.GetNextTime(new DateTime(2026, 3, 10, 10, 1, 0)));

            item.BackupType = LBackupConst.BackupType.EveryDay;
            item.EverydayTime = new DateTime(2000, 1, 1, 9, 30, 0);
            // At 14:00 the 09:30 run has passed, so it moves to the next day.
            Assert.Equal(new DateTime(2026, 3, 11, 9, 30, 0), item.GetNextTime(new DateTime(2026, 3, 10, 14, 0, 0)));
            Assert.Equal(new DateTime(2026, 3, 10, 9, 30, 0), item.GetNextTime(new DateTime(2026, 3, 10, 9, 30, 5, 250)));   // within the minute

            item.BackupType = LBackupConst.BackupType.Weekly;
            item.WeeklyEnableMon = true;
            item.WeeklyTimeMon = new DateTime(2000, 1, 1, 8, 0, 0);
            // 2026-03-14 is a Saturday, so the first enabled weekday is Monday the 16th.
            Assert.Equal(new DateTime(2026, 3, 16, 8, 0, 0), item.GetNextTime(new DateTime(2026, 3, 14, 12, 0, 0)));   // Saturday to Monday
            Assert.Equal(new DateTime(2026, 3, 23, 8, 0, 0), item.GetNextTime(new DateTime(2026, 3, 16, 9, 0, 0)));    // passed today: next week
            item.WeeklyEnableMon = false;
            // With no weekday enabled, the weekly schedule has no next time.
            Assert.Equal(new DateTime(), item.GetNextTime(new DateTime(2026, 3, 16, 9, 0, 0)));

            item.BackupType = LBackupConst.BackupType.Monthly;
            item.MonthlyTime = new DateTime(2000, 1, 1, 1, 0, 0);
            item.MonthlyDay = LBackupConst.Day.d31;
            // April has no 31st, so starting from April 1 the result skips to May 31.
            Assert.Equal(new DateTime(2026, 5, 31, 1, 0, 0), item.GetNextTime(new DateTime(2026, 4, 1, 0, 0, 0)));
            item.MonthlyMonth = LBackupConst.Month.Feb;
            item.MonthlyDay = LBackupConst.Day.d29;
            // Feb 29 asked for from March 2026 is expected to give no next time, even though
            // February 2028 has a 29th.
            Assert.Equal(new DateTime(), item.GetNextTime(new DateTime(2026, 3, 1, 0, 0, 0)));
            item.MonthlyDay = LBackupConst.Day.Last;
            // Last resolves to the month's final day: 28 in 2027 and 29 in the leap year 2028.
            Assert.Equal(new DateTime(2027, 2, 28, 1, 0, 0), item.GetNextTime(new DateTime(2027, 1, 15, 0, 0, 0)));
            Assert.Equal(new DateTime(2028, 2, 29, 1, 0, 0), item.GetNextTime(new DateTime(2028, 1, 15, 0, 0, 0)));
        }

        [Fact]
        public void LoadSettingsDropsAnEntryThatNoLongerLoadsAndRenumbersTheRest()
        {
            LBackupItem a = Save(0, "a"), b = Save(1, "b"), c = Save(2, "c");
            // Replaces b's stored data with three bytes that cannot load as a setting.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LBackupConst.RegKey(b.Id), true))
                key.SetValue(LBackupConst.RegData, new byte[] { 1, 2, 3 }, RegistryValueKind.Binary);

            // LoadSettings is expected to drop b, delete its key and close the gap, moving c from
            // index 2 to 1.
            var items = LBackupItem.LoadSettings();

            Assert.Equal(new[] { "a", "c" }, items.Select(i => i.Name));
            Assert.Equal(new[] { 0, 1 }, items.Select(i => i.KeyIndex));
            Assert.Null(Registry.LocalMachine.OpenSubKey(LBackupConst.RegKey(b.Id)));
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(LBackupConst.RegKeyRoot))
            {
                // Under the root, RegNum holds the count and each value named by an index string
                // holds that item's Id, so "2" must be gone.
                Assert.Equal(2, root.GetValue(LBackupConst.RegNum));
                Assert.Equal(c.Id.ToString(), root.GetValue("1"));
                Assert.Null(root.GetValue("2"));
            }
            // Reading c on its own shows the new index was written back, not only changed in the
            // returned list.
            Assert.Equal(1, LBackupItem.LoadSetting(c.Id).KeyIndex);
        }

        [Fact]
        public void StatusIsWrittenAndReadBackAsTheListText()
        {
            LBackupItem item = Save(0, "a");
            // With no status saved yet, the status column shows the not-run text.
            Assert.Equal("未実行", item.ScheduleStatus);
            var status = new LBackupStatus() { Id = item.Id, LastTime = new DateTime(2026, 1, 2, 3, 4, 0), ReturnCd = LBackupConst.BackupReturnType.OK };
            Assert.True(status.SaveStatus());
            // The status text is the last time as yyyy/MM/dd HH:mm followed by the result word.
            Assert.Equal("2026/01/02 03:04 完了", item.ScheduleStatus);
            status.ReturnCd = LBackupConst.BackupReturnType.NGWbadmin;
            status.SaveStatus();
            // A second SaveStatus overwrites the first.
            Assert.Equal(LBackupConst.BackupReturnType.NGWbadmin, LBackupStatus.LoadStatus(item.Id).ReturnCd);
            Assert.Equal("2026/01/02 03:04 失敗", item.ScheduleStatus);
            // Saving a status for an Id that has no saved setting returns false.
            Assert.False(new LBackupStatus() { Id = Guid.NewGuid() }.SaveStatus());
        }

        [Fact]
        public void RunSwitchesOnMissingFoldersGiveTheirExitCodesAndSaveTheStatus()
        {
            LBackupItem item = Save(0, "a");
            // /r: with missing folders exits with the NGSetting code and stores it with ProcessId
            // 0.
            Assert.Equal((int)LBackupConst.BackupReturnType.NGSetting, Run("/r:" + item.Id));
            Assert.Equal(LBackupConst.BackupReturnType.NGSetting, LBackupStatus.LoadStatus(item.Id).ReturnCd);
            Assert.Equal(0, LBackupStatus.LoadStatus(item.Id).ProcessId);

            // /s: exits with the launcher's NGPath code but stores NGWbadmin as the backup result.
            Assert.Equal((int)LBackupLauncher.StartReturnType.NGPath, Run("/s:" + item.Id));
            Assert.Equal(LBackupConst.BackupReturnType.NGWbadmin, LBackupStatus.LoadStatus(item.Id).ReturnCd);

            // /r: for an Id with no setting exits with -1.
            Assert.Equal(-1, Run("/r:" + Guid.NewGuid()));
            Assert.Equal((int)LBackupLauncher.StartReturnType.NGSetting, Run("/s:not-a-guid"));
        }

        [Fact]
        public void SettingDialogSizesTheFoldersOfTheSourceChosenLast()
        {
            string src = Path.Combine(Path.GetTempPath(), "jalveren-src");
            if (Directory.Exists(src)) Directory.Delete(src, true);
            // Folder a gets 20 subfolders of 512 bytes each, 10240 bytes, shown as 10 KB.
            for (int i = 0; i < 20; i++)
                File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(src, "a", "d" + i)).FullName, "f"), new byte[512]);
            File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(src, "b")).FullName, "f"), new byte[2048]);
            // The top-level 1 KB file makes the total 10 + 2 + 1 = 13 KB, yet it gets no grid row.
            File.WriteAllBytes(Path.Combine(src, "f"), new byte[1024]);
            string[] rows = null, totals = null;
            Exception failure = null;
            // Windows Forms needs an STA thread. Exceptions are kept in failure so that the test
            // thread can assert on them.
            var ui = new Thread(() => {
                try {
                    using (var dialog = new frmBackupSetting() { BackupItem = new LBackupItem() })
                    {
                        // Its Load needs an NTFS drive (README), so the dialog gets the handle and binding context that Show gives.
                        dialog.CreateControl();
                        // Reading Handle forces the window handle to be created.
                        IntPtr handle = dialog.Handle;
                        dialog.BindingContext = new BindingContext();
                        var path = (TextBox)dialog.Controls.Find("txtSrcPath", true).Single();
                        var grid = (DataGridView)dialog.Controls.Find("dgrSrc", true).Single();
                        path.Text = Path.Combine(src, "a");     // its size worker starts on 20 folders
                        path.Text = src;                        // and is stopped while it runs
                        // Pumps messages for up to 100 × 50 ms, about 5 seconds, until the worker
                        // for src reports the 13 KB total.
                        for (int i = 0; i < 100 && dialog.Controls.Find("lblSrcSize", true).Single().Text != "13 KB"; i++) { Application.DoEvents(); Thread.Sleep(50); }
                        // Rows are "name size" strings, sorted so the test does not depend on
                        // folder enumeration order.
                        rows = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[2].Value).OrderBy(r => r).ToArray();
                        totals = new[] { "lblSrcSize", "lblSrcSelectSize" }.Select(n => dialog.Controls.Find(n, true).Single().Text).ToArray();
                    }
                } catch (Exception e) { failure = e; }
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // The thread is a background one, so a hung dialog fails this wait after 30 seconds
            // without keeping the test process alive.
            Assert.True(ui.Join(30000), "the dialog hung");
            Assert.Null(failure);
            Assert.Equal(new[] { "a 10 KB", "b 2 KB" }, rows);
            Assert.Equal(new[] { "13 KB", "13 KB" }, totals);
            // The temporary tree is removed only when every assertion has passed.
            Directory.Delete(src, true);
        }

        [Fact]
        public void MainWindowListsTheSettingsAndDeletesOne()
        {
            // The first item gets a daily 03:30 schedule so that the schedule column has text to
            // check.
            Save(0, "書類", i => { i.BackupType = LBackupConst.BackupType.EveryDay; i.EverydayTime = new DateTime(2000, 1, 1, 3, 30, 0); });
            LBackupItem photos = Save(1, "写真");
            LBackupItem music = Save(2, "音楽");
            using (var window = new frmBackupList())
            {
                // Show runs the form's Load, which fills lvwList from the saved settings.
                window.Show();
                var list = (ListView)window.Controls.Find("lvwList", true).Single();
                Assert.Equal(LBackupConst.AppTitle, window.Text);
                // The columns are name, schedule description and status, with the not-run text
                // because no status exists.
                Assert.Equal(new[] { "書類", "毎日「03:30」に実行する", "未実行" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.Equal(3, list.Items.Count);

                // Deleting the middle item checks the same renumbering as LoadSettings: music
                // moves from 2 to 1 and the count drops to 2.
                list.Items[1].Selected = true;
                ((Button)window.Controls.Find("btnDelete", true).Single()).PerformClick();

                Assert.Equal(new[] { "書類", "音楽" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            Assert.Null(LBackupItem.LoadSetting(photos.Id));
            Assert.Equal(1, LBackupItem.LoadSetting(music.Id).KeyIndex);
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(LBackupConst.RegKeyRoot))
                Assert.Equal(2, root.GetValue(LBackupConst.RegNum));
        }
    }
}
