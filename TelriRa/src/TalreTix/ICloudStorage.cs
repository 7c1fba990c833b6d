using System;
using System.Collections.Generic;
using System.Threading;

namespace TalreTix
{
    /// <summary>
    /// Common contract for one cloud storage backend. It extends IDisposable, so callers own each
    /// instance and must dispose it when finished.
    /// </summary>
    public interface ICloudStorage : IDisposable
    {
        /// <summary>
        /// クラウドアクセスアカウント
        /// </summary>
        CalmeLix.IAccount Account { get; set; }
        /// <summary>
        /// ストレージルート情報
        /// </summary>
        string RootPath { get; }
        /// <summary>
        /// Root path as shown to the user, kept separate from RootPath, which is used in storage
        /// calls.
        /// </summary>
        string DisplayRootPath { get; }
        /// <summary>
        /// Strips the root prefix from a storage name so the remainder is relative to the root.
        /// </summary>
        string RemoveRootPrifix(string name);
        /// <summary>
        /// Root set through SetRootInfo; it defines the scope that every path-based call works in.
        /// </summary>
        StorageRootInfo RootInfo { get; }
        /// <summary>
        /// ログイン後のルートコンテナの一覧を取得
        /// </summary>
        /// <returns></returns>
        List<StorageFolderInfo> GetRootList();
        /// <summary>
        /// ルートコンテナが存在するかチェック
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        bool IsRootExists(string root);
        /// <summary>
        /// ログイン後のコンテナを設定
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        bool SetRootInfo(StorageRootInfo root);

        /// <summary>
        /// Fills the caller's folder and file lists for one level under path. The nullable result
        /// has three states, so callers must check for null as well as false. Signalling evCancel
        /// asks the listing to stop early.
        /// </summary>
        bool? GetFolderAndFileList(StorageFolderInfo path,
                List<StorageFolderInfo> listFolder, List<StorageFileInfo> listFile,
                ManualResetEvent evCancel = null);
        /// <summary>
        /// Paged listing variant: Function receives each batch of folders and files. maxfile is
        /// nullable, so a null value leaves the batch size unset. The bool returned by Function is
        /// the callback's verdict on each batch.
        /// </summary>
        void GetFolderAndFileList(StorageFolderInfo path, int? maxfile, Func<List<StorageFolderInfo>, List<StorageFileInfo>, bool> Function);
        /// <summary>
        /// フォルダ一覧
        /// </summary>
        /// <param name="info"></param>
        List<StorageFolderInfo> GetFolderList(StorageFolderInfo info);
        /// <summary>
        /// ファイル一覧
        /// </summary>
        /// <param name="path"></param>
        List<StorageFileInfo> GetFileList(string path);
        /// <summary>
        /// サブフォルダ存在チェック
        /// </summary>
        /// <param name="info"></param>
        bool IsThereSubFolder(StorageFolderInfo info);
        /// <summary>
        /// フォルダが存在するかチェック
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        bool IsFolderExists(StorageFolderInfo info);
        /// <summary>
        /// ファイルが存在するかチェック
        /// </summary>
        /// <param name="path"></param>
        /// <param name="historyId"></param>
        bool IsFileExists(string path, object historyId);
        /// <summary>
        /// フォルダの直下にあるファイル数を取得
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        int FileCountInFolder(StorageFolderInfo info, Action<int> progress);
        /// <summary>
        /// ファイルの情報を取得
        /// </summary>
        /// <param name="path"></param>
        /// <param name="historyId"></param>
        /// <param name="isExtended"></param>
        StorageFileInfo GetFileInfo(string path, object historyId, bool isExtended = false);
        /// <summary>
        /// ファイルのバックアップ履歴を取得
        /// </summary>
        /// <param name="path"></param>
        List<StorageFileInfo> GetBackupHistory(string path);
        /// <summary>
        /// ファイルアップロード
        /// 【注意】srcinfoがnullになるときがある!
        /// </summary>
        /// <param name="srcfolder"></param>
        /// <param name="srcinfo"></param>
        /// <param name="distpath"></param>
        /// <param name="historyNums"></param>
        bool FileUpload(string srcfolder, StorageFileInfo srcinfo, string distpath, int historyNums);
        /// <summary>
        /// ファイルダウンロード
        /// </summary>
        /// <param name="srcpath"></param>
        /// <param name="srcinfo"></param>
        /// <param name="distpath"></param>
        /// <param name="timeout"></param>
        /// <param name="retryCount"></param>
        /// <param name="evPause"></param>
        /// <param name="progress"></param>
        bool FileDownload(string srcpath, StorageFileInfo srcinfo, string distpath, int timeout, int retryCount, ManualResetEvent evPause, Action<int> progress);
        // ファイルリストのダウンロード
        bool FileListDownload(string srcpath, StorageFileInfo srcinfo, string fpn_fl, string distpath, int timeout, int retryCount, ManualResetEvent evPause, Action<int> progress, Func<string, string, int> ow_user_conf, AzcopyResult azcopyResult);
        // ダウンロード中の一時停止件数管理
        void ResetTaskPaused();
        /// <summary>
        /// Together with ResetTaskPaused, these keep a shared count of paused download tasks. Reset
        /// before starting a batch so counts from an earlier run don't carry over.
        /// </summary>
        void IncTaskPaused();
        /// <summary>
        /// Only reads the counter; the value can change at once if other downloads pause
        /// concurrently.
        /// </summary>
        int GetTaskPausedCnt();
        /// <summary>
        /// フォルダ削除
        /// </summary>
        /// <param name="path"></param>
        bool DeleteFolder(string path);
        /// <summary>
        /// フォルダ削除（サブフォルダ・ファイルを一括削除）
        /// </summary>
        /// <param name="path"></param>
        /// <param name="delFolderCount"></param>
        /// <param name="multiDeleteNums"></param>
        bool DeleteFolderExt(string path, ref int delFolderCount, ref int delFileCount, int multiDeleteNums);
        /// <summary>
        ///  ファイル削除（他の履歴ファイルが残っている場合は、一番新しい履歴のファイルにコピー）
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="historyId"></param>
        bool DeleteFile(string filepath, object historyId);
        /// <summary>
        /// 複数ファイル削除
        /// </summary>
        /// <param name="filepaths"></param>
        void DeleteFiles(List<string> filepaths, List<string> errorpaths, List<string> errorMessages, int multiDeleteNums);
        /// <summary>
        /// クラウドコンテナ内の総利用容量を計算する
        /// </summary>
        long GetUsedCapacity();
        /// <summary>
        /// フォルダサイズ
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        long GetFolderSize(string path);
        /// <summary>
        /// ファイルサイズ
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        long GetFileSize(string path);
        /// <summary>
        /// フォルダの「存在しないデバイス」日時を設定
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="date"></param>
        void SetNotExistsDateforFolder(string folder, DateTime date);
        /// <summary>
        /// ファイルの「存在しないデバイス」日時を設定
        /// </summary>
        /// <param name="file"></param>
        /// <param name="date"></param>
        void SetNotExistsDate(string file, DateTime date);
        /// <summary>
        /// ファイルの「存在しないデバイス」日時を取得
        /// </summary>
        /// <param name="path"></param>
        DateTime? GetNotExistsDate(string path);
        /// <summary>
        /// 期限切れファイルを削除
        /// </summary>
        /// <param name="date"></param>
        /// <param name="multiDeleteNums"></param>
        /// <param name="isExistsMarkdFile"></param>
        /// <param name="deleteFileCount"></param>
        void DeleteOverdueFiles(DateTime date, int multiDeleteNums, ref bool isExistsMarkdFile, ref int deleteFileCount);
        /// <summary>
        /// Blobのメタデータを取得
        /// </summary>
        /// <param name="path"></param>
        Dictionary<string, string> GetMetaData(string path);
        /// <summary>
        /// メソッド実行内で行った処理をキャンセル、破棄する。
        /// </summary>
        void Cleanup();
        /// <summary>
        /// Shared abort signal. Setting it from outside lets the caller stop long listings,
        /// downloads or deletions together with Abort.
        /// </summary>
        ManualResetEvent AbortEvent { get; set; }
        /// <summary>
        /// Read-only view of the abort state, for polling inside loops without touching the event.
        /// </summary>
        bool IsAbort { get; }
        void Abort();
        /// <summary>
        /// Connection-lost state, kept apart from IsAbort so a user abort and a dropped connection
        /// can be told apart.
        /// </summary>
        bool IsDisconnect { get; }
        /// <summary>
        /// パスデリミタ
        /// </summary>
        char PathDelimiter { get; }
        /// <summary>
        /// 結合時のパスデリミタを含めています。
        /// </summary>
        string PathCombine(string path, string file);
        /// <summary>
        /// パスの最後のパスデリミタを切り取る
        /// </summary>
        /// <param name="path"></param>
        string GetDirectoryName(string path);
        /// <summary>
        /// パスの最後のファイル名またはフォルダ名を取得
        /// </summary>
        /// <param name="path"></param>
        string GetFileName(string path);
        /// <summary>
        /// パスの最後にパスデリミタを追加
        /// 例：AAA/BBB -> AAA/BBB/へ
        /// </summary>
        /// <param name="path"></param>
        string PathAddDelimiter(string path);
        /// <summary>
        /// Builds the full storage path for a folder entry. Use this instead of joining names by
        /// hand so the backend's PathDelimiter is applied.
        /// </summary>
        string GetFullPath(StorageFolderInfo info);
        /// <summary>
        /// エラー時に使用。エラーメッセージを返す。
        /// </summary>
        string LastErrorMessage { get; }
    }
}
