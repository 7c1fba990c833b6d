using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace TalreTix
{
    /// <summary>
    /// What the Amazon S3 and Azure storages share: a lost connection thrown as
    /// DisconnectException, downloads streamed with progress and pause, and the ICloudStorage
    /// members that nothing in this project calls, which are not supported.
    /// </summary>
    public abstract class RemoteStorage : CloudStorage
    {
        public new string LastErrorMessage
        {
            get { return _LastErrorMessage; }
        }

        public bool IsDisconnect
        {
            get { return _IsDisconnect; }
        }

        // エラー処理（接続断はDisconnectExceptionを投げる）
        /// <summary>
        /// A lost connection is recorded and thrown as DisconnectException; other errors only
        /// leave their message.
        /// </summary>
        protected void HandleError(Exception ex, string title)
        {
            _LastErrorMessage = ex.Message;
            Trace.WriteLine(ex.Message, title);
            // A WebException that carries an HTTP answer (ProtocolError) is not a lost connection.
            var wex = IsInnerException(ex, typeof(WebException)) as WebException;
            if ((wex != null && wex.Status != WebExceptionStatus.ProtocolError) || IsInnerException(ex, typeof(System.Net.Sockets.SocketException)) != null)
            {
                _IsDisconnect = true;
                throw new DisconnectException(ex.Message);
            }
        }

        // フォルダの接頭辞取得
        protected string FolderPrefix(string path)
        {
            return path.Length == 0 ? "" : PathAddDelimiter(path);
        }

        // 指定フォルダ存在チェック
        public abstract bool IsFolderExists(StorageFolderInfo info);

        // フォルダ内のフォルダとファイルのリストを同時取得
        public abstract void GetFolderAndFileList(StorageFolderInfo path, int? maxfile, Func<List<StorageFolderInfo>, List<StorageFileInfo>, bool> Function);

        // フォルダ内のフォルダとファイルのリストを同時取得（比較用）
        public bool? GetFolderAndFileList(StorageFolderInfo path, List<StorageFolderInfo> listFolder, List<StorageFileInfo> listFile, ManualResetEvent evCancel = null)
        {
            if (IsFolderExists(path) == false)
            {
                return false;
            }
            bool? result = true;
            GetFolderAndFileList(path, null, (folders, files) =>
            {
                if (evCancel != null && evCancel.WaitOne(0))
                {
                    result = null;
                    return false;
                }
                listFolder.AddRange(folders);
                listFile.AddRange(files);
                return true;
            });
            return result;
        }

        // ファイル情報取得
        public abstract StorageFileInfo GetFileInfo(string path, object historyId, bool isExtended = false);

        // ファイルの削除
        public abstract bool DeleteFile(string filepath, object historyId);

        // 指定ファイル存在チェック
        public bool IsFileExists(string path, object historyId)
        {
            return GetFileInfo(path, historyId) != null;
        }

        // フォルダ削除
        /// <summary>
        /// A folder is only a name prefix; what is left to delete is its marker object, if any.
        /// The root has no marker, so nothing is left to delete there.
        /// </summary>
        public bool DeleteFolder(string path)
        {
            return path.Length == 0 || DeleteFile(FolderPrefix(path), null);
        }

        // ストリームからファイルへ書き込み
        /// <summary>
        /// Writes the stream to the file, reporting percent as it changes and waiting while
        /// evPause is reset. An abort stops it and gives false.
        /// </summary>
        protected bool CopyStream(Stream src, string dist, long length, ManualResetEvent evPause, Action<int> progress)
        {
            byte[] buffer = new byte[81920];
            long done = 0;
            int percent = -1;
            using (var output = new FileStream(dist, FileMode.Create, FileAccess.Write))
            {
                int read;
                while ((read = src.Read(buffer, 0, buffer.Length)) > 0)
                {
                    evPause?.WaitOne();
                    if (IsAbort)
                    {
                        return false;
                    }
                    output.Write(buffer, 0, read);
                    done += read;
                    int now = length > 0 ? (int)(done * 100 / length) : 100;
                    if (now != percent && progress != null)
                    {
                        progress(percent = now);
                    }
                }
            }
            if (done < length)
            {
                // The server closed the connection before the whole object arrived.
                throw new WebException("接続が切断されました。", WebExceptionStatus.ConnectionClosed);
            }
            if (percent != 100 && progress != null)
            {
                progress(100);
            }
            return true;
        }

        // ログイン中ならログアウト
        public void Dispose()
        {
            if (IsLoging)
            {
                Logout();
            }
        }

        // ルートリスト取得（非対応）
        public List<StorageFolderInfo> GetRootList() { throw new NotSupportedException(); }
        // ルート存在チェック（非対応）
        public bool IsRootExists(string root) { throw new NotSupportedException(); }
        // サブフォルダリスト取得（非対応）
        public List<StorageFolderInfo> GetFolderList(StorageFolderInfo info) { throw new NotSupportedException(); }
        // ファイルリスト取得（非対応）
        public List<StorageFileInfo> GetFileList(string path) { throw new NotSupportedException(); }
        // サブフォルダが存在しているかチェック（非対応）
        public bool IsThereSubFolder(StorageFolderInfo info) { throw new NotSupportedException(); }
        // バックアップ履歴取得（非対応）
        public List<StorageFileInfo> GetBackupHistory(string path) { throw new NotSupportedException(); }
        // ファイルアップロード（非対応）
        public bool FileUpload(string srcfolder, StorageFileInfo srcinfo, string distpath, int historyNums) { throw new NotSupportedException(); }
        // 中味があるフォルダごと削除（非対応）
        public bool DeleteFolderExt(string path, ref int delFolderCount, ref int delFileCount, int multiDeleteNums) { throw new NotSupportedException(); }
        // 複数ファイルの削除（非対応）
        public void DeleteFiles(List<string> filepaths, List<string> errorpaths, List<string> errorMessages, int multiDeleteNums) { throw new NotSupportedException(); }
        // バックアップ先全体の使用容量取得（非対応）
        public long GetUsedCapacity() { throw new NotSupportedException(); }
        // 指定フォルダ全体の使用容量取得（非対応）
        public long GetFolderSize(string path) { throw new NotSupportedException(); }
        // ファイルの使用容量取得（非対応）
        public long GetFileSize(string path) { throw new NotSupportedException(); }
        // フォルダ以下の削除日付を記録する（非対応）
        public void SetNotExistsDateforFolder(string folder, DateTime date) { throw new NotSupportedException(); }
        // 削除候補にリストアップしたファイルの削除日付を記録する（非対応）
        public void SetNotExistsDate(string file, DateTime date) { throw new NotSupportedException(); }
        // 削除日付取得（非対応）
        public DateTime? GetNotExistsDate(string path) { throw new NotSupportedException(); }
        // 期限切れファイルの削除（非対応）
        public void DeleteOverdueFiles(DateTime date, int multiDeleteNums, ref bool isExistsMarkdFile, ref int deleteFileCount) { throw new NotSupportedException(); }
        // メタデータ取得（非対応）
        public Dictionary<string, string> GetMetaData(string path) { throw new NotSupportedException(); }
    }
}
