/*
 * Holds one backup job's settings (source and destination folders, excluded folders, retry options
 * and a one-time, daily, weekly or monthly schedule) and stores them in the LocalMachine registry.
 * GetNextTime turns the schedule into the next run time at or after a given moment. ScheduleStr
 * and ScheduleStatus build one-line texts for a list, the latter from LBackupStatus and a check
 * for a live JALVEREN process. Each item lives in its own subkey named from its Id, as a
 * BinaryFormatter blob plus its Name, while the root key keeps an index-to-Id value per item and
 * the item count. LoadSettings reads every subkey, deletes unreadable ones and then lets
 * RenumberSettings clear the root values and save every item again with indexes from zero. Because
 * the whole object is binary-serialized, renaming or retyping an auto-property changes its backing
 * field and stops older blobs from loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using Microsoft.Win32;

namespace JALVEREN
{
    /// <summary>
    /// バックアップアイテム情報
    /// </summary>
    [Serializable()]
    internal class LBackupItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LBackupItem()
        {
            // All schedule times start at midnight of the creation day. With the default OneTime
            // type, GetNextTime therefore compares OnetimeDate 00:00 with a later moment that day
            // and returns the empty DateTime until a time is chosen. MonthlyMonth and MonthlyDay
            // stay at their enums' zero values.
            IgnorFolders = new List<string>();
            RetryType = LBackupConst.RetryType.Non;
            RetryNum = 1;
            BackupType = LBackupConst.BackupType.OneTime;
            OnetimeDate = DateTime.Today;
            EverydayTime = DateTime.Today;
            WeeklyTimeSun = DateTime.Today;
            WeeklyTimeMon = DateTime.Today;
            WeeklyTimeTue = DateTime.Today;
            WeeklyTimeWed = DateTime.Today;
            WeeklyTimeThu = DateTime.Today;
            WeeklyTimeFri = DateTime.Today;
            WeeklyTimeSat = DateTime.Today;
            MonthlyTime = DateTime.Today;
        }

        ////////////////////////////////////////////
        // 他
        ////////////////////////////////////////////

        /// <summary>
        /// キーインデックス
        /// </summary>
        public int KeyIndex { get; set; }

        /// <summary>
        /// Guid For Key
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 表示名
        /// </summary>
        public string Name { get; set; }

        ////////////////////////////////////////////
        // 共通
        ////////////////////////////////////////////

        /// <summary>
        /// コピー元フォルダパス
        /// </summary>
        public string Src { get; set; }

        /// <summary>
        /// コピー先フォルダパス
        /// </summary>
        public string Dst { get; set; }

        /// <summary>
        /// 除外するフォルダ
        /// </summary>
        public List<string> IgnorFolders { get; private set; }

        /// <summary>
        /// 前回が何かしらのエラー・終了だった時の設定
        /// </summary>
        public LBackupConst.RetryType RetryType { get; set; }

        /// <summary>
        /// リトライ回数
        /// </summary>
        public int RetryNum { get; set; }

        /// <summary>
        /// 実行間隔
        /// </summary>
        public LBackupConst.BackupType BackupType { get; set; }

        /// <summary>
        /// 一度だけ実行 時刻
        /// </summary>
        public DateTime OnetimeDate { get; set; }

        /// <summary>
        /// 毎日 時刻
        /// </summary>
        public DateTime EverydayTime { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの設定
        /// </summary>
        public bool WeeklyEnableSun { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの設定
        /// </summary>
        public bool WeeklyEnableMon { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの設定
        /// </summary>
        public bool WeeklyEnableTue { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの設定
        /// </summary>
        public bool WeeklyEnableWed { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの設定
        /// </summary>
        public bool WeeklyEnableThu { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの設定
        /// </summary>
        public bool WeeklyEnableFri { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの設定
        /// </summary>
        public bool WeeklyEnableSat { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの設定を参照
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public bool WeeklyEnable(DayOfWeek d)
        {
            // Maps the weekday to its flag; the return after the switch is reached only for a
            // value outside Sunday to Saturday and then reads the Sunday flag.
            switch (d)
            {
                case DayOfWeek.Sunday: return WeeklyEnableSun;
                case DayOfWeek.Monday: return WeeklyEnableMon;
                case DayOfWeek.Tuesday: return WeeklyEnableTue;
                case DayOfWeek.Wednesday: return WeeklyEnableWed;
                case DayOfWeek.Thursday: return WeeklyEnableThu;
                case DayOfWeek.Friday: return WeeklyEnableFri;
                case DayOfWeek.Saturday: return WeeklyEnableSat;
            }
            return WeeklyEnableSun;
        }

        /// <summary>
        /// 毎週 曜日ごとの時刻
        /// </summary>
        public DateTime WeeklyTimeSun { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの時刻
        /// </summary>
        public DateTime WeeklyTimeMon { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの時刻
        /// </summary>
        public DateTime WeeklyTimeTue { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの時刻
        /// </summary>
        public DateTime WeeklyTimeWed { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの時刻
        /// </summary>
        public DateTime WeeklyTimeThu { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの時刻
        /// </summary>
        public DateTime WeeklyTimeFri { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの時刻
        /// </summary>
        public DateTime WeeklyTimeSat { get; set; }

        /// <summary>
        /// 毎週 曜日ごとの時刻を参照
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public DateTime WeeklyTime(DayOfWeek d)
        {
            // Same mapping as WeeklyEnable; GetNextTime uses only the hour and minute of the
            // returned value.
            switch (d)
            {
                case DayOfWeek.Sunday: return WeeklyTimeSun;
                case DayOfWeek.Monday: return WeeklyTimeMon;
                case DayOfWeek.Tuesday: return WeeklyTimeTue;
                case DayOfWeek.Wednesday: return WeeklyTimeWed;
                case DayOfWeek.Thursday: return WeeklyTimeThu;
                case DayOfWeek.Friday: return WeeklyTimeFri;
                case DayOfWeek.Saturday: return WeeklyTimeSat;
            }
            return WeeklyTimeSun;
        }
           
        /// <summary>
        /// 毎月 何月
        /// </summary>
        public LBackupConst.Month MonthlyMonth { get; set; }

        /// <summary>
        /// 毎月 何日
        /// </summary>
        public LBackupConst.Day MonthlyDay { get; set; }

        /// <summary>
        /// 毎月 時刻
        /// </summary>
        public DateTime MonthlyTime { get; set; }

        /// <summary>
        /// リストに表示する用の一行説明文
        /// </summary>
        public string ScheduleStr
        {
            get
            {
                // Each schedule kind reads only its own fields, so values left in the others, such
                // as EverydayTime on a weekly item, do not appear.
                switch (BackupType)
                {
                    case LBackupConst.BackupType.OneTime:
                        return OnetimeDate.ToString("「yyyy/MM/dd HH:mm」に一度だけ実行する");
                    case LBackupConst.BackupType.EveryDay:
                        return EverydayTime.ToString("毎日「HH:mm」に実行する");
                    case LBackupConst.BackupType.Weekly:
                        // Enabled days are appended in fixed Sunday-to-Saturday order, each ending
                        // in 、. With Monday 09:00 and Friday 18:00 enabled the result after the
                        // trim below is 「月曜日」の「09:00」、「金曜日」の「18:00」に実行する.
                        string str = "";
                        if (WeeklyEnableSun) { str += WeeklyTimeSun.ToString("「日曜日」の「HH:mm」、"); }
                        if (WeeklyEnableMon) { str += WeeklyTimeMon.ToString("「月曜日」の「HH:mm」、"); }
                        if (WeeklyEnableTue) { str += WeeklyTimeTue.ToString("「火曜日」の「HH:mm」、"); }
                        if (WeeklyEnableWed) { str += WeeklyTimeWed.ToString("「水曜日」の「HH:mm」、"); }
                        if (WeeklyEnableThu) { str += WeeklyTimeThu.ToString("「木曜日」の「HH:mm」、"); }
                        if (WeeklyEnableFri) { str += WeeklyTimeFri.ToString("「金曜日」の「HH:mm」、"); }
                        if (WeeklyEnableSat) { str += WeeklyTimeSat.ToString("「土曜日」の「HH:mm」、"); }
                        // Drops the trailing 、 of the last entry and adds the closing phrase; with
                        // no day enabled the string stays empty and is returned as is.
                        if (str.Length > 1)
                        {
                            str = str.Substring(0, str.Length - 1);
                            str += "に実行する";
                        }
                        return str;
                    case LBackupConst.BackupType.Monthly:
                        // Month and day texts are the labels EnumDisplayNameAttribute.GetLabel
                        // gives for the two enum values; the time is formatted separately.
                        return string.Format("「{0}」の「{1}」の「{2}」に実行する", 
                            EnumDisplayNameAttribute.GetLabel(MonthlyMonth),
                            EnumDisplayNameAttribute.GetLabel(MonthlyDay),
                            MonthlyTime.ToString("HH:mm"));
                }

                return "";
            }
        }

        /// <summary>
        /// リストに表示する用の一行説明文(最後の状態)
        /// </summary>
        public string ScheduleStatus
        {
            get
            {
                // No stored status means the item has never run, so the text falls through to 未実行.
                LBackupStatus stat = LBackupStatus.LoadStatus(Id);
                if (stat != null)
                {
                    // The live-process check comes before the last result, so a running job shows
                    // 実行中 even when an earlier run has a recorded finish.
                    if (CheckProcessId(stat.ProcessId))
                    {
                        return "実行中";
                    }

                    DateTime lastTime = stat.LastTime;
                    // A DateTime that was never set has year 1, so this separates a recorded
                    // finish from an empty one; only an OK return code shows 完了, every other code
                    // shows 失敗.
                    if (lastTime.Year > 1000)
                    {
                        if (stat.ReturnCd == LBackupConst.BackupReturnType.OK)
                        {
                            return stat.LastTime.ToString("yyyy/MM/dd HH:mm 完了");
                        }
                        return stat.LastTime.ToString("yyyy/MM/dd HH:mm 失敗");
                    }
                }
                return "未実行";
            }
        }

        /// <summary>
        /// True only when a running process has this id and is named JALVEREN in any letter case.
        /// Matching the name as well keeps a reused id of some other process from reading as
        /// running. Zero or negative ids never match.
        /// </summary>
        private bool CheckProcessId(int processId)
        {
            if (processId > 0)
            {
                foreach (Process p in Process.GetProcesses())
                {
                    if (p.Id == processId)
                    {
                        if (p.ProcessName.ToUpper().Equals("JALVEREN"))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        ////////////////////////////////////////////
        // 主処理
        ////////////////////////////////////////////

        /// <summary>
        /// 実行間隔に設定された時点の取り出し
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public DateTime GetNextTime(DateTime time)
        {
            // Seconds and their fractions are cleared, so 10:30:45.500 becomes 10:30:00.000 and a
            // slot set for 10:30 still compares as due within that minute.
            time = GetSaveDate(time);
            // The empty DateTime (year 1) is the result for "no next run" in every case and for an
            // unknown BackupType.
            switch (BackupType)
            {
                case LBackupConst.BackupType.OneTime:
                    {
                        // OnetimeDate itself is not rounded, and it is returned only while it is
                        // at or after the rounded time; once past, a one-time slot never comes
                        // back.
                        if (OnetimeDate >= time)
                        { return OnetimeDate; }
                        return new DateTime();
                    }
                case LBackupConst.BackupType.EveryDay:
                    {
                        // Builds today's slot from EverydayTime's hour and minute. With time 10:30
                        // and EverydayTime 09:00 the slot is earlier, so tomorrow 09:00 is
                        // returned; with EverydayTime 10:30 today's slot is returned, because
                        // equal counts as due.
                        DateTime d = new DateTime(time.Year, time.Month, time.Day, EverydayTime.Hour, EverydayTime.Minute, 0);
                        if (d < time)
                        { d = d.AddDays(1.0); }
                        return d;
                    }
                case LBackupConst.BackupType.Weekly:
                    {
                        DateTime searchTime = time;
                        // Eight passes cover today plus seven days, so the same weekday next week
                        // is still reached after today's slot has passed. Example: only Monday
                        // 09:00 enabled, time Monday 10:00: today's 09:00 is too early, Tuesday to
                        // Sunday are skipped, and the eighth pass returns next Monday 09:00. With
                        // no day enabled the loop ends with the empty DateTime.
                        for (int i = 0; i < 8; ++i)
                        {
                            if (WeeklyEnable(searchTime.DayOfWeek))
                            {
                                // Keeps the date and puts that weekday's hour and minute on it;
                                // each pass rebuilds the time this way, so the time carried by
                                // AddDays below does not matter.
                                searchTime = new DateTime(searchTime.Year, searchTime.Month, searchTime.Day,
                                    WeeklyTime(searchTime.DayOfWeek).Hour, WeeklyTime(searchTime.DayOfWeek).Minute, 0);
                                if (searchTime >= time)
                                { return searchTime; }
                            }
                            searchTime = searchTime.AddDays(1.0);
                        }
                        return new DateTime();
                    }
                case LBackupConst.BackupType.Monthly:
                    {
                        // The search starts on today's date at the monthly time and keeps that
                        // time on every later candidate.
                        DateTime searchTime = new DateTime(time.Year, time.Month, time.Day,
                            MonthlyTime.Hour, MonthlyTime.Minute, 0);
                        // 367 passes span more than a year including a leap day, enough to reach
                        // any month and day that exists. A combination the calendar never
                        // produces, such as a day number the chosen month lacks, leaves the loop
                        // with the empty DateTime.
                        for (int i = 0; i < 367; ++i)
                        {
                            // Matches when all months are allowed or when the enum's integer value
                            // equals the calendar month number.
                            if (MonthlyMonth == LBackupConst.Month.All || (int)MonthlyMonth == searchTime.Month)
                            {
                                // The day matches by the same integer comparison, or Last matches
                                // whichever day IsLastDayOfMonth reports as the month's end, so
                                // Last fits 28-, 29-, 30- and 31-day months.
                                if ((int)MonthlyDay == searchTime.Day || (MonthlyDay == LBackupConst.Day.Last && IsLastDayOfMonth(searchTime)))
                                {
                                    // Only the first candidate can fail this test: today's slot
                                    // may be earlier than time, but every later day's slot is
                                    // already after it.
                                    if (searchTime >= time)
                                    { return searchTime; }
                                }
                            }
                            searchTime = searchTime.AddDays(1.0);
                        }
                        return new DateTime();
                    }
            }

            return new DateTime();
        }

        /// <summary>
        /// tを秒無視で整形された日時に変換
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DateTime GetSaveDate(DateTime dt)
        {
            // Subtracts the ticks past the whole minute; a value already on a minute boundary
            // comes back unchanged.
            if (dt.Ticks % TimeSpan.TicksPerMinute != 0)
            {
                dt = dt.AddTicks(-(dt.Ticks % TimeSpan.TicksPerMinute));
            }
            return dt;
        }

        /// <summary>
        /// monthの末日か
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private bool IsLastDayOfMonth(DateTime time)
        {
            int nMon = time.Month; int nYear = time.Year;
            // February starts at 28 and the default branch raises it to 29 in leap years; the
            // switch sets every other month.
            int nLastDay = 28;
            switch (nMon)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    nLastDay = 31;
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    nLastDay = 30;
                    break;
                default:
                    // Gregorian rule: divisible by 4 and not by 100, or divisible by 400, so a
                    // century year not divisible by 400 keeps 28.
                    if (((nYear % 4 == 0) && (nYear % 100 != 0)) || (nYear % 400 == 0))
                    { nLastDay = 29; }
                    break;
            }
            return time.Day == nLastDay;
        }

        ////////////////////////////////////////////
        // セーブデータ処理
        ////////////////////////////////////////////

        /// <summary>
        /// 再実行制御保存を読み込み
        /// </summary>
        /// <returns></returns>
        public LBackupConst.BackupContrlType LoadContrlCd()
        {
            try
            {
                // A missing subkey or any exception while opening or casting gives Non. A missing
                // value inside an existing subkey is read as 0 and cast to the enum.
                using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(LBackupConst.RegKey(Id)))
                {
                    if (reg != null)
                    {
                        return (LBackupConst.BackupContrlType)reg.GetValue(LBackupConst.RegControl, 0);
                    }
                }
            }
            catch
            {
                // ロード失敗
                return LBackupConst.BackupContrlType.Non;
            }
            return LBackupConst.BackupContrlType.Non;
        }

        /// <summary>
        /// 再実行制御保存を削除
        /// </summary>
        /// <returns></returns>
        public bool RemoveContrlCd()
        {
            try
            {
                // Opened for writing. When the subkey does not exist, the call on the null key
                // throws and the catch turns that into false.
                using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(LBackupConst.RegKey(Id), true))
                {
                    // With false, a value that is already absent still counts as removed and the
                    // method returns true.
                    reg.DeleteValue(LBackupConst.RegControl, false);
                    reg.Close();
                    return true;
                }
            }
            catch
            {
                // 削除失敗
            }
            return false;
        }

        /// <summary>
        /// はまったところ
        /// </summary>
        /// <param name="cd"></param>
        public void SaveDebugCode(int cd)
        {
        }

        /// <summary>
        /// レジストリへアイテム数セーブ
        /// </summary>
        /// <param name="num"></param>
        public static void SaveItemNum(int num)
        {
            // CreateSubKey opens the root key or creates it. Nothing is caught here, so registry
            // exceptions reach the caller.
            using (RegistryKey reg = Registry.LocalMachine.CreateSubKey(LBackupConst.RegKeyRoot))
            {
                reg.SetValue(LBackupConst.RegNum, num, RegistryValueKind.DWord);
                reg.Close();
            }
        }

        /// <summary>
        /// レジストリへセーブ
        /// </summary>
        public void SaveSetting()
        {
            // A first save gets its Guid here, before anything is written, so the root index
            // value, the subkey name and the serialized blob all carry the same Id.
            if (Id == Guid.Empty)
            {
                Id = Guid.NewGuid();
            }

            using (RegistryKey reg = Registry.LocalMachine.CreateSubKey(LBackupConst.RegKeyRoot))
            {
                // The root value named by the decimal KeyIndex, such as 0 or 1, records which Id
                // sits at that position and overwrites an older value of the same name.
                reg.SetValue(KeyIndex.ToString(), Id.ToString(), RegistryValueKind.String);
                reg.Close();
            }
            using (var ms = new MemoryStream())
            {
                var bf = new BinaryFormatter();
                // Serializes the whole object, IgnorFolders included, after the Id is fixed, so
                // the blob matches the subkey it is stored under.
                bf.Serialize(ms, this);
                using (RegistryKey reg = Registry.LocalMachine.CreateSubKey(LBackupConst.RegKey(Id)))
                {
                    reg.SetValue(LBackupConst.RegName, Name, RegistryValueKind.String);
                    // The bytes pass through LBackupUtil.ShiftFromByte here and through
                    // LBackupUtil.ShiftToByte in LoadSetting before deserializing, so the two must
                    // stay paired. Name is stored beside the blob as plain text.
                    reg.SetValue(LBackupConst.RegData, LBackupUtil.ShiftFromByte(ms.ToArray()), RegistryValueKind.Binary);
                    reg.Close();
                }
                ms.Close();
            }
        }

        /// <summary>
        /// レジストリから削除
        /// </summary>
        /// <param name="id"></param>
        public static void DeleteSetting(Guid id)
        {
            // Removes the item's subkey with all its values; the root's index value and count stay
            // until DeleteAllSettings or RenumberSettings rewrites them.
            Registry.LocalMachine.DeleteSubKeyTree(LBackupConst.RegKey(id));
        }

        /// <summary>
        /// Deletes every value of the root key, which includes the index-to-Id entries and the item
        /// count. The per-item subkeys stay, so the items survive and can be renumbered.
        /// </summary>
        public static void DeleteAllSettings()
        {
            using (RegistryKey reg = Registry.LocalMachine.CreateSubKey(LBackupConst.RegKeyRoot))
            {
                foreach (var key in reg.GetValueNames())
                {
                    reg.DeleteValue(key, false);
                }
            }
        }

        /// <summary>
        /// レジストリから選択設定ファイルを取得
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public static LBackupItem LoadSetting(string id)
        {
            try
            {
                // A string that is not a Guid, or any exception LoadSetting(Guid) throws outside
                // its own try, ends in null instead of propagating.
                return LoadSetting(new Guid(id));
            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// レジストリから選択設定ファイルを取得
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public static LBackupItem LoadSetting(Guid id)
        {
            // Opened read-only. A missing subkey, a missing data value, a blob that fails to
            // deserialize or one holding another type all give null.
            using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(LBackupConst.RegKey(id), false))
            {
                if (reg != null)
                {
                    var bf = new BinaryFormatter();
                    byte[] b = (byte[])reg.GetValue(LBackupConst.RegData);
                    if (b != null)
                    {
                        try
                        {
                            var ms = new MemoryStream(LBackupUtil.ShiftToByte(b), false);
                            // The as cast gives null for any object that is not an LBackupItem.
                            return bf.Deserialize(ms) as LBackupItem;
                        }
                        catch { }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// レジストリから全表示保存を読み込む
        /// </summary>
        /// <returns></returns>
        public static List<LBackupItem> LoadSettings()
        {
            List<LBackupItem> li = new List<LBackupItem>();
            bool wasRemoved = false;
            // Opened writable because subkeys that fail to load are deleted in the loop. A missing
            // root key leaves the list empty.
            using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(LBackupConst.RegKeyRoot, true))
            {
                if (reg != null)
                {
                    // Items are found from the subkeys, not from the root index values; their
                    // order comes from each item's stored KeyIndex.
                    foreach (var key in reg.GetSubKeyNames())
                    {
                        var item = LoadSetting(key);
                        if (item != null)
                        {
                            li.Add(item);
                        }
                        else
                        {
                            // An unreadable or non-Guid subkey is removed for good, and the flag
                            // records that the remaining indexes may now have a gap.
                            wasRemoved = true;
                            reg.DeleteSubKeyTree(key);
                        }
                    }
                    reg.Close();
                }
            }
            // Ascending KeyIndex. Example: stored indexes 3, 0, 1 sort to 0, 1, 3, and after a
            // removal RenumberSettings turns them into 0, 1, 2.
            li.Sort((LBackupItem x, LBackupItem y) => { return x.KeyIndex - y.KeyIndex; });

            // 削除があった場合は、キーを再整列
            if (wasRemoved)
            {
                RenumberSettings(li);
            }
            return li;
        }

        /// <summary>
        /// キーを再整列して保存
        /// </summary>
        /// <param name="li">並び順のアイテム</param>
        public static void RenumberSettings(List<LBackupItem> li)
        {
            // Clears the old root values first, so a stale entry such as index 3 cannot remain
            // after the list shrinks to three items.
            DeleteAllSettings();
            int index = 0;
            foreach (var item in li)
            {
                // Indexes follow list order from zero, and each SaveSetting rewrites both the root
                // index value and the item's blob, which now holds the new KeyIndex.
                item.KeyIndex = index++;
                item.SaveSetting();
            }
            // index equals the number of items saved, 0 for an empty list; this restores the count
            // that DeleteAllSettings removed.
            SaveItemNum(index);
            // The notification comes last, after every item and the count have been rewritten.
            LBackupUtil.NotifyChangeSettings();
        }
    }
}
