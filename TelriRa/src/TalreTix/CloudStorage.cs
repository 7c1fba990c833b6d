/*
 * Defines the shared base for storage back ends: the static Login and LoginAsync pick a concrete
 * storage from the account type, log in through the account, and dispose the instance again when
 * login fails, returning null. A successful synchronous login also records the abort event and
 * builds the root name from the account's RootPrifix and TargetName before handing it to the
 * derived SetRootInfo. Failure messages go into one static string shared by every instance. The
 * path helpers split and join on the derived PathDelimiter, and folder records form a parent chain
 * that GetFullPath walks to rebuild relative paths.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Configuration.Install;
using System.Threading.Tasks;

using CalmeLix;


namespace TalreTix
{
    public abstract class CloudStorage
    {
        /// <summary>
        /// Static, so every storage instance writes the same message; the value read after a
        /// failure is whatever the most recent failing call on any instance stored.
        /// </summary>
        public static string _LastErrorMessage = "";

        /// <summary>
        /// Holds whatever Account.Login returned; non-null means a session is open, and it is
        /// passed by reference to Account.Logout.
        /// </summary>
        protected object LoginObj;

        public IAccount Account { get; set; }
        /// <summary>
        /// Starts as a record whose Name is null, so RootPath is null until SetRootInfo stores a
        /// named root.
        /// </summary>
        public StorageRootInfo RootInfo { get; protected set; } = new StorageRootInfo();

        public string RootPath { get { return RootInfo.Name; } }
        /// <summary>
        /// Strips the account's RootPrifix from RootPath and puts the back end's own prefix in
        /// front; with a RootPrifix of "bk-" and a root name "bk-data", the base prefix gives
        /// "/data".
        /// </summary>
        public string DisplayRootPath { get { return PathRootPrifix + RemoveRootPrifix(RootPath); } }
        
        public string RemoveRootPrifix(string name)
        {
            // Assumes name begins with the prefix and is at least as long; a shorter string makes
            // Substring throw, and a null name throws as well.
            return name.Substring(Account.RootPrifix.Length);
        }

        public static string LastErrorMessage
        {
            get { return _LastErrorMessage; }
        }

        public bool IsLoging
        {
            get { return LoginObj != null; }
        }

        protected bool _IsDisconnect { get; set; }
        /// <summary>
        /// Updated only through Interlocked and read with VolatileRead, so several threads can bump
        /// and read it without a lock.
        /// </summary>
        private int numTaskPaused = 0;


        public ManualResetEvent AbortEvent { get; set; } = null;

        public bool IsAbort
        {
            // WaitOne(0) tests the event without blocking; a ManualResetEvent stays signalled once
            // set, so every later check sees the abort until the event is reset.
            get { return (AbortEvent != null && AbortEvent.WaitOne(0)); }
        }

        public void ResetTaskPaused()
        {
            Interlocked.Exchange(ref this.numTaskPaused, 0);
        }

        public void IncTaskPaused()
        {
            Interlocked.Increment(ref this.numTaskPaused);
        }

        public int GetTaskPausedCnt()
        {
            return Thread.VolatileRead(ref this.numTaskPaused);
        }

        public virtual char PathDelimiter
        {
            get { return '/'; }
        }

        protected virtual string PathRootPrifix
        {
            get { return "/"; }
        }

        public abstract bool SetRootInfo(StorageRootInfo rootinfo);

        public class TimeMeasure
        {
            public void Timeup(string title = null)
            {
            }

            public void Restert()
            {
            }

            public long Time
            {
                get { return 0; }
            }
        }


        /// <summary>
        /// Returns null both for an account type with no matching back end and for a failed login;
        /// on failure the half-built instance is disposed first, and a login rejected by the
        /// account leaves its message in LastErrorMessage.
        /// </summary>
        public static ICloudStorage Login(IAccount account, System.Threading.CancellationTokenSource cancel, ManualResetEvent abortEvent)
        {
            ICloudStorage target = null;

            switch (account.Type)
            {
                case AccountTypes.AmazonS3: target = new AmazonS3Storage(); break;
                case AccountTypes.MSAzure: target = new MSAzureStorage(); break;
                case AccountTypes.LocalPC: target = new LocalPCStorage(); break;
            }

            if (target != null)
            {
                if (((CloudStorage)target)._Login(account, cancel, abortEvent) == false)
                {
                    target.Dispose();
                    target = null;
                }
            }

            return target;
        }

        /// <summary>
        /// Account is set before logging in because RootPrifix and Logout are reached through it,
        /// and the root is only built once a login object exists; an empty TargetName leaves the
        /// root Name null, and the result of SetRootInfo becomes the login result.
        /// </summary>
        private bool _Login(IAccount account, System.Threading.CancellationTokenSource cancel, ManualResetEvent abortEvent)
        {
            Account = account;
            LoginObj = Account.Login(cancel);

            if (LoginObj == null)
            {
                _LastErrorMessage = Account.LastErrorMessage;
                return false;
            }

            AbortEvent = abortEvent;

            StorageRootInfo rootinfo = new StorageRootInfo();

            if (account.TargetName.Length > 0)
            {
                rootinfo.Name = Account.RootPrifix + account.TargetName;
            }

            return SetRootInfo(rootinfo);
        }

        /// <summary>
        /// Picks and cleans up the back end like Login, but success depends only on the account
        /// returning a login object; the abort event and root record stay as constructed.
        /// </summary>
        public static async Task<ICloudStorage> LoginAsync(IAccount account, System.Threading.CancellationTokenSource cancel)
        {
            ICloudStorage target = null;

            switch (account.Type)
            {
                case AccountTypes.AmazonS3: target = new AmazonS3Storage(); break;
                case AccountTypes.MSAzure: target = new MSAzureStorage(); break;
                case AccountTypes.LocalPC: target = new LocalPCStorage(); break;
            }

            if (target != null)
            {
                if (await ((CloudStorage)target)._LoginAsync(account, cancel) == false)
                {
                    target.Dispose();
                    target = null;
                }
            }

            return target;
        }

        private async Task<bool> _LoginAsync(IAccount account, System.Threading.CancellationTokenSource cancel)
        {
            Account = account;
            LoginObj = await Account.LoginAsync(cancel);

            if (LoginObj == null)
            {
                _LastErrorMessage = Account.LastErrorMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing when no login object is held, so it can run on an instance whose login
        /// failed.
        /// </summary>
        public void Logout()
        {
            if (IsLoging)
            {
                Account.Logout(ref LoginObj);
            }
        }

        public virtual void Cleanup()
        {
        }

        /// <summary>
        /// Signals the event so every IsAbort poll on this instance, and on any other holder of the
        /// same event, starts returning true.
        /// </summary>
        public void Abort()
        {
            if (AbortEvent != null)
            {
                AbortEvent.Set();
            }
        }

        /// <summary>
        /// Joins with one delimiter in the common cases: with '/' as delimiter, "a" and "b" give
        /// "a/b", and "a/" and "b" also give "a/b"; an empty side returns the other side unchanged.
        /// </summary>
        public string PathCombine(string path, string file)
        {
            if (path.Length == 0) return file;
            if (file.Length == 0) return path;
            if (path[path.Length - 1] == PathDelimiter) return path + file;
            if (file[0] == PathDelimiter) return path + file;
            return path + PathDelimiter + file;
        }

        public string GetDirectoryName(string path)
        {
            int index = path.LastIndexOf(PathDelimiter);
            // With no delimiter the result is an empty string, so "a/b/c" gives "a/b" and "file"
            // gives "".
            return index != -1 ? path.Substring(0, index) : "";
        }

        public string GetFileName(string path)
        {
            string[] names = path.Split(PathDelimiter);
            if (names.Length == 1) return names[0];
            // A trailing delimiter leaves an empty last piece, so the piece before it is used:
            // "a/b/" splits into "a", "b" and "" and returns "b", the same as "a/b".
            return names[names.Length - 1].Length > 0 ? names[names.Length - 1] : names[names.Length - 2];
        }

        public string PathAddDelimiter(string path)
        {
            if (path.Length == 0) return path;
            if (path[path.Length - 1] == PathDelimiter) return path;
            return path + PathDelimiter;
        }

        /// <summary>
        /// A path counts as a folder name only when it ends with the delimiter; an empty string is
        /// not one.
        /// </summary>
        public bool IsPathName(string path)
        {
            if (path.Length == 0) return false;
            if (path[path.Length - 1] == PathDelimiter) return true;
            return false;
        }

        public string GetFullPath(StorageFolderInfo info)
        {
            if (info == null || info.Parent == null) return "";
            // Recurses up the parent chain and the root contributes nothing, so for root, then
            // "x", then "y" the result is PathCombine(PathCombine("", "x"), "y"), which is "x/y"
            // with a '/' delimiter.
            return PathCombine(GetFullPath(info.Parent), info.DirectoryName);
        }

        public Exception IsInnerException(Exception ex, Type checkExceptionType)
        {
            if (ex == null) return null;
            // Compares the exact runtime type, so a subclass of checkExceptionType does not match;
            // the walk follows InnerException until it finds a match or runs out and returns null.
            if (ex.GetType() == checkExceptionType) return ex;

            return IsInnerException(ex.InnerException, checkExceptionType);
        }

        public static string DateTimeToText(DateTime date)
        {
            // Twelve digits with a two-digit year; TextToDateTime reads the same layout back.
            return date.ToString("yyMMddHHmmss");
        }

        public static DateTime? TextToDateTime(string text)
        {
            // Anything other than exactly twelve characters is rejected before parsing.
            if (text == null || text.Length != 12) return null;

            // Non-digit text makes int.Parse throw and an impossible field such as month 13 makes
            // the DateTime constructor throw; both end in the catch and give null.
            try
            {
                // The two-digit year is read as 2000 plus its value, so only years 2000 through
                // 2099 come back unchanged.
                int year = int.Parse(text.Substring(0, 2)) + 2000;
                int month = int.Parse(text.Substring(2, 2));
                int day = int.Parse(text.Substring(4, 2));
                int hour = int.Parse(text.Substring(6, 2));
                int min = int.Parse(text.Substring(8, 2));
                int sec = int.Parse(text.Substring(10, 2));

                var dt = new DateTime(year, month, day, hour, min, sec);
                return dt;
            }
            catch (Exception)
            {
            }

            return null;
        }
    }

    // ネットワーク切断例外処理クラス
    public class DisconnectException : System.Exception
    {
        public DisconnectException(string msg) : base(msg)
        {
        }
    }

    // 致命的な例外切断例外処理クラス
    public class FatalErrorException : System.Exception
    {
        public FatalErrorException(string msg) : base(msg)
        {
        }
    }


    public class StorageRootInfo
    {
        public string Name { get; set; }
        public object InfoObj { get; set; }

        public string ErrorText { get; set; }
        /// <summary>
        /// An empty ErrorText still counts as an error; only null means success.
        /// </summary>
        public bool IsError { get { return ErrorText != null; } }
    }

    // フォルダ情報
    public class StorageFolderInfo
    {
        public StorageFolderInfo(StorageFolderInfo parent, System.IO.DirectoryInfo di)
        {
            Parent = parent;
            DirectoryName = di.Name;
            Attributes = di.Attributes;
        }

        public StorageFolderInfo(StorageFolderInfo parent, string name)
        {
            Parent = parent;
            DirectoryName = name;
            Attributes = FileAttributes.Directory;
        }

        public StorageFolderInfo(string name)
        {
            // A non-empty name gets an unnamed root as its parent, so it is not a root itself and
            // GetFullPath returns just the name; an empty name builds the root.
            Parent = (name != "") ? new StorageFolderInfo("") : null;
            DirectoryName = name;
            Attributes = FileAttributes.Directory;
        }

        public bool IsRoot { get { return Parent == null; } }

        // 親
        public StorageFolderInfo Parent {get; set;}

        // フォルダ名
        public string DirectoryName { get; private set; }

        // フォルダ属性
        public FileAttributes Attributes { get; private set; }

        // フォルダ以下フォルダ数
        public int? IncludeFolderNums { get; set; }

        // フォルダ以下ファイル数
        public int? IncludeFileNums { get; set; }
    }

    // ファイル情報
    public class StorageFileInfo
    {
        public StorageFileInfo(System.IO.FileInfo fi)
        {
            FileName = fi.Name;
            LastWriteTime = fi.LastWriteTime;
            LastAccessTime = fi.LastAccessTime;
            CreationTime = fi.CreationTime;
            Length = fi.Length;
            Attributes = fi.Attributes;

            HistoryID = null;
            MetaData = null;
            HistoryFileList = null;
        }

        /// <summary>
        /// Used when only one timestamp is known: all three times take lastModified, and Attributes
        /// is zero, with no flags set.
        /// </summary>
        public StorageFileInfo(string name, DateTime lastModified, long size, object historyID=null)
        {
            FileName = name;
            LastAccessTime = lastModified;
            LastWriteTime = lastModified;
            CreationTime = lastModified;
            Length = size;
            Attributes = (FileAttributes)0;
            HistoryID = historyID;
            MetaData = null;
            HistoryFileList = null;
        }
        public string FileName { get; private set; }
        public DateTime LastWriteTime { get; private set; }
        public DateTime LastAccessTime { get; private set; }
        public DateTime CreationTime { get; private set; }
        public long Length { get; private set; }
        public FileAttributes Attributes { get; private set; }

        public object HistoryID { get; private set; }               // ファイル毎に決める

        public Dictionary<string, string> MetaData { get; set; }

        public List<StorageFileInfo> HistoryFileList { get; set; }  // ファイルの世代管理リスト

        public object ExtendedObject { get; set; }  // ファイルのリスト更新でのセットされたオブジェクトの保存用
    }

    public class AzcopyResult
    {
        public int NumComplete { get; set; }
        public int NumFail { get; set; }
        public int NumSkip { get; set; }
        public string FpnLog { get; set; }
        public int EndStatus { get; set; }
        public string FailMsg { get; set; }
    }
}
