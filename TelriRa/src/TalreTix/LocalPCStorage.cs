/*
 * Maps the storage operations onto the local file system: each relative path is joined onto
 * RootPath with Path.Combine and handled with System.IO, using a backslash delimiter and no
 * display prefix. Failures are not thrown to the caller but stored in the shared static error
 * message, written to Trace, and turned into false, null, zero or an empty list. Several failure
 * paths then call CheckRootExists, which throws DisconnectException when the root directory is
 * gone, so a lost drive escapes as an exception while per-file problems stay as return values.
 * Long walks poll IsAbort and stop early once the abort event is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using CalmeLix;


namespace TalreTix
{
    // ローカルPC上のストレージ制御クラス
    public class LocalPCStorage : CloudStorage, ICloudStorage
    {
        /// <summary>
        /// Empty, so DisplayRootPath is the root name with only the account's RootPrifix removed.
        /// </summary>
        protected override string PathRootPrifix
        {
            get { return ""; }
        }

        public override char PathDelimiter
        {
            get { return '\\'; }
        }

        // ファイルコピー処理でのブロックサイズ（割合[%]WS2008R2搭載メモリ6GB,Scan0,CopyMod　1.00で計測）
        public static int FileCopyBlockSizePercent { get; set; }

        // ファイルコピー処理でのブロック最小サイズ
        public static int FileCopyBlockMinSize { get; set; }

        // ファイルコピー処理でのブロック最大サイズ 
        public static int FileCopyBlockMaxSize { get; set; }


        public string LastErrorMessage
        {
            // Reads the static message shared with every other storage instance, so it may come
            // from another instance's most recent failure.
            get { return _LastErrorMessage; }
        }

        public bool IsDisconnect
        {
            get { return _IsDisconnect; }
        }

        // コンストラクタ
        public LocalPCStorage()
        {
        }

        public override bool SetRootInfo(StorageRootInfo rootinfo)
        {
            // Replaces the record only when the name differs, so an unchanged name keeps the
            // current InfoObj; local roots need no further setup, so the result is always true.
            if (RootPath != rootinfo.Name)
            {
                RootInfo = rootinfo;
            }

            return true;
        }

        // ルート存在チェック
        public bool IsRootExists(string root)
        {
            try
            {
                // Path.Combine with a single argument returns it unchanged; Directory.Exists
                // reports false for a missing or inaccessible path, and the catch records any
                // other exception.
                string path = System.IO.Path.Combine(root);
                return Directory.Exists(path);
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("ルート存在チェックエラー [" + root + "] / " + ex.Message, "LocalPCStorage::IsRootExists");
            }
            return false;
        }

        /// <summary>
        /// Any exception counts as a missing root and ends in DisconnectException; when the root is
        /// present it returns quietly. Callers invoke it inside their own catch, so a file failure
        /// becomes a disconnect only when the root itself has vanished.
        /// </summary>
        private void CheckRootExists()
        {
            bool isAlive = false;

            try
            {
                string path = System.IO.Path.Combine(RootPath);
                isAlive = Directory.Exists(path);
            }
            catch (System.Exception)
            {
            }
            if (isAlive == false)
            {
                throw new DisconnectException("バックアップ先ドライブ異常");
            }
        }


        // ルート（ドライブリスト）取得
        public List<StorageFolderInfo> GetRootList()
        {
            List<StorageFolderInfo> dirList = new List<StorageFolderInfo>();

            // Each drive string such as "C:\" becomes a folder record with no parent, so every
            // entry is a root and its GetFullPath is empty.
            var list = Directory.GetLogicalDrives();
            foreach (var item in list)
            {
                dirList.Add(new StorageFolderInfo(null, item));
            }

            return dirList;
        }

        // フォルダ内のフォルダとファイルのリストを同時取得（比較用）
        public bool? GetFolderAndFileList(StorageFolderInfo folderInfo, List<StorageFolderInfo> listFolder, List<StorageFileInfo> listFile, ManualResetEvent evCancel)
        {
            // Three outcomes: false when the folder is missing, null when evCancel is signalled
            // between items, and true when both lists were filled. The lists are appended to,
            // never cleared, and on cancel they keep the items added so far.
            if (IsFolderExists(folderInfo) == false)
            {
                return false;
            }

            // フォルダのチェック
            var listTmpFolder = GetFolderList(folderInfo);
            // GetFolderList gives null only when there is neither a root nor a relative path,
            // which adds no folders here.
            if (listTmpFolder != null)
            {
                foreach (var item in listTmpFolder)
                {
                    if (evCancel != null && evCancel.WaitOne(0))
                    {
                        return null;
                    }
                    listFolder.Add(item);
                }
            }

            // ファイルのチェック
            var listTmpFile = GetFileList(GetFullPath(folderInfo));
            if (listTmpFile != null)
            {
                foreach (var item in listTmpFile)
                {
                    if (evCancel != null && evCancel.WaitOne(0))
                    {
                        return null;
                    }
                    listFile.Add(item);
                }
            }

            return true;
        }

        /// <summary>
        /// Gathers into fresh lists like the overload above, but without the existence check or
        /// cancel polling, and passes both lists to Function in one call.
        /// </summary>
        public void GetFolderAndFileList(StorageFolderInfo folderInfo, int? maxfile, Func<List<StorageFolderInfo>, List<StorageFileInfo>, bool> Function)
        {
            List<StorageFolderInfo> listFolder = new List<StorageFolderInfo>();
            List<StorageFileInfo> listFile = new List<StorageFileInfo>();

            // フォルダのチェック
            var listTmpFolder = GetFolderList(folderInfo);
            if (listTmpFolder != null)
            {
                foreach (var item in listTmpFolder)
                {
                    listFolder.Add(item);
                }
            }

            // ファイルのチェック
            var listTmpFile = GetFileList(GetFullPath(folderInfo));
            if (listTmpFile != null)
            {
                foreach (var item in listTmpFile)
                {
                    listFile.Add(item);
                }
            }

            Function.Invoke(listFolder, listFile);
        }

        // サブフォルダリスト取得
        public List<StorageFolderInfo> GetFolderList(StorageFolderInfo info)
        {
            string fullpath = GetFullPath(info);
            // With no root and no relative path there is no folder to open, and null tells this
            // case apart from an empty folder.
            if (RootPath.Length == 0 && fullpath.Length == 0)
            {
                return null;
            }
            string path = System.IO.Path.Combine(RootPath, fullpath);
            try
            {
                DirectoryInfo di = new DirectoryInfo(path);
                if (di.Exists)
                {
                    // Children get info as their parent, so GetFullPath of each child extends
                    // info's own path by the child's name.
                    return di.GetDirectories().Select(x => new StorageFolderInfo(info, x)).ToList();
                }
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("フォルダ情報取得エラー [" + path + "] / " + ex.Message, "LocalPCStorage::GetFolderList");
            }

            // A missing directory and a failed read both end here with an empty list.
            return new List<StorageFolderInfo>();
        }

        // ファイルリスト取得
        public List<StorageFileInfo> GetFileList(string path)
        {
            string fullpath = System.IO.Path.Combine(RootPath, path);
            List<StorageFileInfo> list = new List<StorageFileInfo>();

            try
            {
                // GetFiles returns full file names, which FileInfo reads for timestamps, length
                // and attributes.
                string[] arstf = Directory.GetFiles(fullpath);
                list = new List<StorageFileInfo>();
                if (arstf.Count() > 0)
                {
                    foreach (string fname in arstf)
                    {
                        if (IsAbort)
                        {
                            // An abort discards the entries already collected instead of returning
                            // a partial list.
                            return new List<StorageFileInfo>();
                        }
                        list.Add(new StorageFileInfo(new FileInfo(fname)));
                    }
                }
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("ファイルリスト取得エラー [" + fullpath + "] / " + ex.Message, "LocalPCStorage::GetFileList");
            }

            // After a failure part-way through the loop, the entries gathered before it are still
            // returned.
            return list;
        }

        // サブフォルダが存在しているかチェック
        public bool IsThereSubFolder(StorageFolderInfo info)
        {
            return true;
        }

        // 指定フォルダ存在チェック
        public bool IsFolderExists(StorageFolderInfo info)
        {
            string fullpath = System.IO.Path.Combine(RootPath, GetFullPath(info));
            try
            {
                return System.IO.Directory.Exists(fullpath);
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("フォルダ存在確認エラー [" + fullpath + "] / " + ex.Message, "LocalPCStorage::IsFolderExists");
            }

            return false;
        }

        // 指定ファイル存在チェック
        public bool IsFileExists(string path, object historyId)
        {
            string fullpath = System.IO.Path.Combine(RootPath, path);
            try
            {
                return File.Exists(fullpath);
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("ファイル存在確認エラー [" + fullpath + "] / " + ex.Message, "LocalPCStorage::IsFileExists");
            }
            return false;
        }

        // フォルダ以下ファイル数取得
        public int FileCountInFolder(StorageFolderInfo info, Action<int> progress)
        {
            string fullpath = System.IO.Path.Combine(RootPath, GetFullPath(info));

            // progress receives each folder's direct file count as it is visited, so its values
            // add up to the result: a folder with 2 files and one subfolder with 3 reports 2, then
            // 3, and returns 5.
            return filecount(fullpath);

            int filecount(string _path)
            {
                int count = 0;

                // Once aborted, each remaining folder adds 0; a folder that cannot be listed is
                // skipped silently, together with whatever of its subtree was not yet counted.
                if (!IsAbort)
                {
                    try
                    {
                        int nums = Directory.GetFiles(_path).Count();

                        progress?.Invoke(nums);
                        count += nums;
                        
                        foreach (var path in Directory.GetDirectories(_path))
                        {
                            count += filecount(path);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
                return count;
            }
        }


        // ファイル情報取得
        public StorageFileInfo GetFileInfo(string path, object historyId, bool isExtended = false)
        {
            string fullpath = System.IO.Path.Combine(RootPath, path);
            try
            {
                // Returns null both for a missing file and for a read error; only the error case
                // updates the message.
                FileInfo fi = new FileInfo(fullpath);
                if (fi.Exists)
                {
                    return new StorageFileInfo(fi);
                }
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("ファイル情報取得エラー [" + fullpath + "] / " + ex.Message, "LocalPCStorage::GetFileInfo");
            }

            return null;
        }

        public List<StorageFileInfo> GetBackupHistory(string path)
        {
            return null;
        }

        // ローカル間ファイルアップロード
        public bool FileUpload(string srcfolder, StorageFileInfo srcinfo, string distpath, int historyNums)
        {

            return true;
        }

        // ローカル間ファイルダウンロード
        public bool FileDownload(string srcpath, StorageFileInfo srcFileInfo, string distpath, int timeout, int retryCount, ManualResetEvent evPause, Action<int> progress)
        {
            string fileName = srcFileInfo.FileName;

            // The source is RootPath, srcpath and the file name joined in that order; the
            // destination keeps the same file name inside distpath and is overwritten if present.
            string src = System.IO.Path.Combine(System.IO.Path.Combine(RootPath, srcpath), fileName);
            string dist = System.IO.Path.Combine(distpath, fileName);

            try
            {
                System.IO.File.Copy(src, dist, true);

                // Timestamps come from srcFileInfo, the listing taken earlier, while attributes
                // are read from the source file at copy time and are set last.
                System.IO.File.SetLastWriteTime(dist, srcFileInfo.LastWriteTime);
                System.IO.File.SetLastAccessTime(dist, srcFileInfo.LastAccessTime);
                System.IO.File.SetCreationTime(dist, srcFileInfo.CreationTime);
                System.IO.File.SetAttributes(dist, System.IO.File.GetAttributes(src));

                // Progress is reported once, as 100, only after the copy and the stamping succeed.
                if(progress != null) { progress.Invoke(100); }

                Thread.Sleep(1);
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("ファイルダウンロードエラー [" + src + "]から[" + dist + "] / " + ex.Message, "LocalPCStorage::FileDownload");
                return false;
            }

            return true;
        }

        // フォルダ削除
        public bool DeleteFolder(string path)
        {
            string fullpath = System.IO.Path.Combine(RootPath, path);
            try
            {
                DirectoryInfo di = new DirectoryInfo(fullpath);
                int folderCount = 0;
                int fileCount = 0;
                // The walk clears read-only flags throughout the tree, but the counts it produces
                // are dropped here.
                RemoveReadonlyAttribute(di, ref folderCount, ref fileCount);
                if (!IsAbort)
                {
                    // Delete(false) throws on a non-empty folder, which lands in the catch and
                    // returns false; an abort skips the delete yet still returns true.
                    di.Delete(false);   // 空のみ削除
                }
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("フォルダ削除エラー [" + fullpath + "] / " + ex.Message, "LocalPCStorage::DeleteFolder");
                return false;
            }

            return true;
        }

        // 中味があるフォルダごと削除
        public bool DeleteFolderExt(string path, ref int delFolderCount, ref int delFileCount, int unused)
        {
            string fullpath = System.IO.Path.Combine(RootPath, path);
            try
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(fullpath);

                // The counters rise during this attribute pass, before anything is deleted, so
                // they count what was visited: a folder with 2 files and one subfolder holding 1
                // file adds 2 to delFolderCount and 3 to delFileCount even if the delete then
                // fails.
                RemoveReadonlyAttribute(di, ref delFolderCount, ref delFileCount);

                if (!IsAbort)
                {
                    di.Delete(true); // サブフォルダも対象
                }
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("フォルダ削除エラー [" + fullpath + "] / " + ex.Message, "LocalPCStorage::DeleteFolderExt");
                // If the root has gone, this throws DisconnectException out of the method instead
                // of returning false.
                CheckRootExists();
                return false;
            }

            return true;
        }

        public void RemoveReadonlyAttribute(System.IO.DirectoryInfo dirInfo, ref int delFolderCount, ref int delFileCount)
        {
            // Counts this folder first, so the starting folder is included in the total.
            delFolderCount++;

            //親フォルダの属性を削除
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // Setting Normal replaces every attribute, so hidden or system flags are cleared
                // as well as read-only.
                dirInfo.Attributes = FileAttributes.Normal;
            }

            //フォルダ以下の属性を削除
            foreach (FileInfo file in dirInfo.GetFiles())
            {
                delFileCount++;
                if ((file.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    file.Attributes = FileAttributes.Normal;
                }

                // Abort is checked after each file and after each subfolder, so a stop leaves the
                // rest of the tree unvisited and the counts partial.
                if (IsAbort)
                {
                    return;
                }
            }

            //中のすべてのフォルダに対して再帰的にこのメソッドを呼び出す
            foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
            {
                RemoveReadonlyAttribute(subDirInfo, ref delFolderCount, ref delFileCount);
                if (IsAbort)
                {
                    break;
                }
            }
        }




        // ファイルの削除
        public bool DeleteFile(string filepath, object historyId)
        {
            string path = System.IO.Path.Combine(RootPath, filepath);

            try
            {
                // ファイルに読み取り専用属性が付いていた場合はそれを解除する 
                try
                {
                    // Only the read-only bit is cleared and other attributes stay; a failure here
                    // is ignored so that File.Delete itself reports the error.
                    FileAttributes fAttributes = File.GetAttributes(path);
                    if ((fAttributes & FileAttributes.ReadOnly) != 0)
                    {
                        File.SetAttributes(path, fAttributes & ~FileAttributes.ReadOnly);
                    }
                }
                catch (System.Exception)
                {
                }

                // File.Delete does not throw for a file that is already absent, so a missing file
                // counts as deleted.
                File.Delete(path);
                Thread.Sleep(1);
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("ファイル削除エラー [" + path + "] / " + ex.Message, "LocalPCStorage::DeleteFile");
                // Throws DisconnectException instead of returning false when the root is gone.
                CheckRootExists();
                return false;
            }

            return true;
        }

        // 複数ファイルの削除
        public void DeleteFiles(List<string> filepaths, List<string> errorpaths, List<string> errorMessages, int naUnused)
        {
            foreach (var path in filepaths)
            {
                if (IsAbort)
                {
                    return;
                }
                // DeleteFile leaves its reason in the shared static message, which is copied right
                // after the failure so the two lists stay in step; errors are recorded only when
                // errorpaths is given, and errorMessages must then be non-null. A
                // DisconnectException from DeleteFile propagates and ends the loop.
                if (DeleteFile(path, null) == false)
                {
                    if (errorpaths != null)
                    {
                        errorpaths.Add(path);
                        errorMessages.Add(_LastErrorMessage);
                    }
                }
            }
        }

        // 現在のバックアップ先フォルダ全体の使用容量取得
        public long GetUsedCapacity()
        {
            string drivename = System.IO.Path.GetPathRoot(RootPath);            // ドライブ名取得
            try
            {
                System.IO.DriveInfo di = new System.IO.DriveInfo(drivename);    // ドライブ情報取得 

                if (di.IsReady)
                {
                    // Measures the whole drive holding RootPath, not the backup folder: 500 GB
                    // total with 120 GB available gives 380 GB. A drive that is not ready, or any
                    // error, gives 0.
                    return di.TotalSize - di.AvailableFreeSpace;
                }
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("ドライブ情報取得エラー [" + drivename + "] / " + ex.Message, "LocalPCStorage.GetUsedCapacity");
            }

            return 0;
        }

        // 指定フォルダ全体の使用容量取得
        public long GetFolderSize(string path)
        {
            string fullpath = System.IO.Path.Combine(RootPath, path);

            return foldersize(fullpath);

            long foldersize(string _path)
            {
                long size = 0;

                // Once aborted, folders not yet visited add 0, so the total is partial.
                if (!IsAbort)
                {
                    try
                    {
                        foreach (string filename in System.IO.Directory.GetFiles(_path))
                        {
                            // A file that cannot be read is logged and skipped, but
                            // CheckRootExists then throws DisconnectException if the root has
                            // gone, which ends the whole walk.
                            try
                            {
                                System.IO.FileInfo fi = new System.IO.FileInfo(filename);
                                size += fi.Length;
                            }
                            catch (System.Exception ex)
                            {
                                _LastErrorMessage = ex.Message;
                                Trace.WriteLine("ファイル情報取得エラー [" + filename + "] / " + ex.Message, "LocalPCStorage.GetFolderSize");
                                CheckRootExists();
                            }
                        }

                        foreach (string childpath in System.IO.Directory.GetDirectories(_path))
                        {
                            size += foldersize(childpath);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        _LastErrorMessage = ex.Message;
                        Trace.WriteLine("ファイルリスト取得エラー [" + _path + "] / " + ex.Message, "LocalPCStorage.GetFolderSize");
                        CheckRootExists();
                    }
                }

                return size;
            }
        }

        // ファイルの使用容量取得
        public long GetFileSize(string path)
        {
            string fullpath = System.IO.Path.Combine(RootPath, path);

            try
            {
                // FileInfo.Length throws for a missing file, so a missing file and a real failure
                // both return 0; the trace records the relative path, not the combined one.
                var fi = new System.IO.FileInfo(fullpath);
                return fi.Length;
            }
            catch (System.Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine("ファイル情報取得エラー [" + path + "] / " + ex.Message, "LocalPCStorage.GetFileSize");
                CheckRootExists();
            }

            return 0;
        }

        public void SetNotExistsDateforFolder(string folder, DateTime date)
        {
            // unused for ver 1.5
        }

        // 削除候補にリストアップしたファイルの削除日付を記録する
        public void SetNotExistsDate(string file, DateTime date)
        {
            // unused for ver 1.5
        }

        public DateTime? GetNotExistsDate(string path)
        {
            return null;
        }
        
        public void DeleteOverdueFiles(DateTime date, int multiDeleteNums, ref bool isExistsMarkdFile, ref int deleteFileCount)
        {
            // unused for Ver1.6
        }
        public Dictionary<string, string> GetMetaData(string path)
        {
            return new Dictionary<string, string>();
        }

        // ---------
        public void Dispose()
        {
            Dispose(true);
        }

        // 派生クラスで呼ばれる
        protected virtual void Dispose(bool disposing)
        {
            // The check skips Logout when no login object is held, so Dispose on such an instance
            // does nothing.
            if (IsLoging == false) return;  // 2重回避

            if (disposing)
            {
                Logout();
            }
        }

        public bool FileListDownload(string srcpath, StorageFileInfo srcinfo, string fpn_fl, string distpath, int timeout, int retryCount, ManualResetEvent evPause, Action<int> progress, Func<string, string, int> ow_user_conf, AzcopyResult azcopyResult)
        {
            return false;
        }
    }
}
