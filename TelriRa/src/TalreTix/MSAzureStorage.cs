/*
 * Implements the storage operations on Azure Blob storage. The root is a container and folders are
 * '/'-separated blob-name prefixes. Listings go through ListPage and follow BlobContinuationToken
 * until it is null, the callback returns false or IsAbort is set. FileListDownload gathers the
 * target blobs, asks about existing local files, downloads each blob through DownloadBlob with
 * retries, counts the results in AzcopyResult and writes failures to a log file. Errors are
 * recorded rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace TalreTix
{
    // Microsoft Azure Blob上のストレージ制御クラス。ルートはコンテナー、フォルダはBlob名の'/'区切りの接頭辞
    public class MSAzureStorage : RemoteStorage, ICloudStorage
    {
        private CloudBlobContainer Container
        {
            // A new container reference is built on each access from LoginObj and the current
            // RootPath, so it follows the root set by SetRootInfo.
            get { return ((CloudBlobClient)LoginObj).GetContainerReference(RootPath); }
        }

        // ルート（コンテナー）設定
        /// <summary>
        /// The container RootPrifix + TargetName must exist.
        /// </summary>
        public override bool SetRootInfo(StorageRootInfo rootinfo)
        {
            try
            {
                // Exists makes a request. A null name or a missing container gives the not-found
                // message, and an exception reports its own message.
                if (rootinfo.Name != null && ((CloudBlobClient)LoginObj).GetContainerReference(rootinfo.Name).Exists())
                {
                    RootInfo = rootinfo;
                    return true;
                }
            }
            catch (Exception ex)
            {
                rootinfo.ErrorText = _LastErrorMessage = ex.Message;
                return false;
            }
            rootinfo.ErrorText = _LastErrorMessage = "指定されている " + Account.TargetNameTitle + " が見つかりません。";
            return false;
        }

        // 見つからないエラーかチェック
        private static bool IsNotFound(StorageException ex)
        {
            // RequestInformation can be null; only HTTP 404 counts as not found.
            return ex.RequestInformation != null && ex.RequestInformation.HttpStatusCode == (int)HttpStatusCode.NotFound;
        }

        // 接頭辞以下のリストを1ページ取得
        /// <summary>
        /// One page of the listing under prefix: without flat listing the names up to the next
        /// '/' come back as directories.
        /// </summary>
        private BlobResultSegment ListPage(string prefix, bool flat, int? maxResults, BlobContinuationToken token)
        {
            // flat true lists every blob under prefix; false groups deeper names into
            // CloudBlobDirectory entries. The null options and context leave the client defaults.
            return Container.ListBlobsSegmented(prefix, flat, BlobListingDetails.None, maxResults, token, null, null);
        }

        // フォルダ以下の全Blobとダウンロード先パスを列挙
        /// <summary>
        /// Every blob under prefix (folder markers left out), paired with its local path under
        /// distpath.
        /// </summary>
        private IEnumerable<KeyValuePair<CloudBlob, string>> ListFolder(string prefix, string distpath)
        {
            // The iterator is lazy: each page is requested as enumeration reaches it, so listing
            // errors surface in the caller's loop. It does not check IsAbort.
            BlobContinuationToken token = null;
            do
            {
                var page = ListPage(prefix, true, null, token);
                // Names ending in '/' are folder markers and are skipped.
                foreach (var blob in page.Results.OfType<CloudBlob>().Where(x => !x.Name.EndsWith("/")))
                {
                    // The local path is the name minus the prefix, with '/' turned into the
                    // directory separator; prefix "a/", blob "a/b/c.txt" and distpath "out" give
                    // "out\b\c.txt" on Windows.
                    yield return new KeyValuePair<CloudBlob, string>(blob,
                        Path.Combine(distpath, blob.Name.Substring(prefix.Length).Replace(PathDelimiter, Path.DirectorySeparatorChar)));
                }
                token = page.ContinuationToken;
            } while (token != null);
        }

        // フォルダ内のフォルダとファイルのリストを同時取得
        public override void GetFolderAndFileList(StorageFolderInfo path, int? maxfile, Func<List<StorageFolderInfo>, List<StorageFileInfo>, bool> Function)
        {
            string prefix = FolderPrefix(GetFullPath(path));
            BlobContinuationToken token = null;
            try
            {
                do
                {
                    var page = ListPage(prefix, false, maxfile, token);
                    // A directory prefix ends with '/', which is trimmed, so "a/b/" under "a/"
                    // gives "b".
                    var folders = page.Results.OfType<CloudBlobDirectory>()
                        .Select(x => new StorageFolderInfo(path, x.Prefix.Substring(prefix.Length).TrimEnd(PathDelimiter))).ToList();
                    // A blob named exactly the prefix is the folder's marker and is left out.
                    var files = page.Results.OfType<CloudBlob>().Where(x => x.Name != prefix)
                        .Select(x => new StorageFileInfo(GetFileName(x.Name), x.Properties.LastModified.Value.LocalDateTime, x.Properties.Length)).ToList();
                    if (Function(folders, files) == false)
                    {
                        break;
                    }
                    token = page.ContinuationToken;
                } while (token != null && !IsAbort);
            }
            catch (Exception ex)
            {
                _LastErrorMessage = ex.Message;
                Trace.WriteLine(ex.Message, "MSAzureStorage::GetFolderAndFileList");
            }
        }

        // 指定フォルダ存在チェック
        public override bool IsFolderExists(StorageFolderInfo info)
        {
            try
            {
                // The root counts as existing; any other folder exists if a flat listing of one
                // result finds a blob under its prefix.
                return info.Parent == null || ListPage(FolderPrefix(GetFullPath(info)), true, 1, null).Results.Any();
            }
            catch (Exception ex)
            {
                HandleError(ex, "MSAzureStorage::IsFolderExists");
            }
            return false;
        }

        // フォルダ以下ファイル数取得
        public int FileCountInFolder(StorageFolderInfo info, Action<int> progress)
        {
            string prefix = FolderPrefix(GetFullPath(info));
            int count = 0;
            BlobContinuationToken token = null;
            try
            {
                do
                {
                    var page = ListPage(prefix, true, null, token);
                    // Marker blobs ending in '/' are not counted; progress receives each page's
                    // count.
                    int nums = page.Results.OfType<CloudBlob>().Count(x => !x.Name.EndsWith("/"));
                    progress?.Invoke(nums);
                    count += nums;
                    token = page.ContinuationToken;
                } while (token != null && !IsAbort);
            }
            catch (Exception ex)
            {
                HandleError(ex, "MSAzureStorage::FileCountInFolder");
            }
            return count;
        }

        // ファイル情報取得
        public override StorageFileInfo GetFileInfo(string path, object historyId, bool isExtended = false)
        {
            try
            {
                // historyId is not used for the lookup; it is only carried into the result.
                var blob = Container.GetBlobReference(path);
                blob.FetchAttributes();
                return new StorageFileInfo(GetFileName(path), blob.Properties.LastModified.Value.LocalDateTime, blob.Properties.Length, historyId);
            }
            catch (StorageException ex) when (IsNotFound(ex))
            {
                _LastErrorMessage = ex.Message;
            }
            catch (Exception ex)
            {
                HandleError(ex, "MSAzureStorage::GetFileInfo");
            }
            return null;
        }

        // Blobのダウンロード
        private bool DownloadBlob(CloudBlob blob, long length, DateTime lastWriteTime, string dist, int timeout, int retryCount, ManualResetEvent evPause, Action<int> progress)
        {
            // The timeout in seconds is sent as the server timeout for each read.
            var options = new BlobRequestOptions() { ServerTimeout = TimeSpan.FromSeconds(timeout) };
            for (int retry = 0; ; retry++)
            {
                try
                {
                    // Each attempt opens a new stream, and the stream is disposed before the file
                    // time is set.
                    using (Stream stream = blob.OpenRead(null, options, null))
                    {
                        if (!CopyStream(stream, dist, length, evPause, progress))
                        {
                            return false;
                        }
                    }
                    File.SetLastWriteTime(dist, lastWriteTime);
                    return true;
                }
                catch (Exception ex)
                {
                    // retryCount counts extra attempts after the first.
                    if (retry >= retryCount)
                    {
                        HandleError(ex, "MSAzureStorage::DownloadBlob");
                        return false;
                    }
                }
            }
        }

        // リストファイルによるダウンロード
        /// <summary>
        /// Downloads what the list file names under srcpath (files, or folders with all they
        /// hold), the one file srcinfo when the list is empty, or the whole root when it is null.
        /// An existing file is overwritten or skipped as ow_user_conf answers: 'Y' overwrite, 'N'
        /// skip, 'A' overwrite all, 'L' skip all, anything else stops. Failures are written to
        /// the log file in FpnLog; EndStatus 999 with FailMsg means the run itself failed.
        /// </summary>
        public bool FileListDownload(string srcpath, StorageFileInfo srcinfo, string fpn_fl, string distpath, int timeout, int retryCount, ManualResetEvent evPause, Action<int> progress, Func<string, string, int> ow_user_conf, AzcopyResult azcopyResult)
        {
            // The counters are reset so that a reused result object starts from zero.
            azcopyResult.NumComplete = azcopyResult.NumFail = azcopyResult.NumSkip = 0;
            azcopyResult.EndStatus = 0;
            var failures = new List<string>();
            try
            {
                var targets = new List<KeyValuePair<CloudBlob, string>>();
                // A null list file means the whole folder srcpath, placed under distpath in a
                // subfolder named after the root without its prefix.
                if (fpn_fl == null)
                {
                    targets.AddRange(ListFolder(FolderPrefix(srcpath), Path.Combine(distpath, RemoveRootPrifix(RootPath))));
                }
                else
                {
                    // An empty list path means the single file srcinfo. Otherwise each non-blank
                    // line of the list file is a name under srcpath.
                    var names = fpn_fl.Length == 0 ? new[] { srcinfo.FileName } : File.ReadAllLines(fpn_fl).Where(x => x.Length > 0).ToArray();
                    foreach (string name in names)
                    {
                        var blob = Container.GetBlobReference(PathCombine(srcpath, name));
                        // A name is downloaded as one blob when such a blob exists; otherwise it
                        // is treated as a folder, and an empty or missing folder adds no targets.
                        if (blob.Exists())
                        {
                            blob.FetchAttributes();
                            targets.Add(new KeyValuePair<CloudBlob, string>(blob, Path.Combine(distpath, name)));
                        }
                        else
                        {
                            targets.AddRange(ListFolder(FolderPrefix(PathCombine(srcpath, name)), Path.Combine(distpath, name)));
                        }
                    }
                }

                // The byte total is at least 1, so the percentage division cannot divide by zero
                // when there are no targets or all of them are empty.
                long total = Math.Max(1, targets.Sum(x => x.Key.Properties.Length));
                long done = 0;
                bool? overwriteAll = null;
                foreach (var target in targets)
                {
                    // The loop waits here while the pause event is reset.
                    evPause.WaitOne();
                    if (IsAbort)
                    {
                        break;
                    }
                    string dist = target.Value;
                    long length = target.Key.Properties.Length;
                    bool download = true;
                    // An existing directory at the target path is handled like an existing file.
                    if (File.Exists(dist) || Directory.Exists(dist))
                    {
                        // Once 'A' or 'L' has been answered, that answer applies with no further
                        // question.
                        download = overwriteAll ?? false;
                        if (overwriteAll == null)
                        {
                            int answer = ow_user_conf(Path.GetDirectoryName(dist), Path.GetFileName(dist));
                            // Any answer other than Y, N, A or L ends the loop; the remaining
                            // targets are neither downloaded nor counted.
                            if (answer != 'Y' && answer != 'N' && answer != 'A' && answer != 'L')
                            {
                                break;
                            }
                            // 'Y' and 'A' download; 'A' and 'L' are remembered for the rest of the
                            // run.
                            download = answer == 'Y' || answer == 'A';
                            if (answer == 'A' || answer == 'L')
                            {
                                overwriteAll = download;
                            }
                        }
                    }
                    if (!download)
                    {
                        azcopyResult.NumSkip++;
                    }
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(dist));
                        // The file's own percentage n is mapped to overall progress: with total
                        // 1000, before 200, length 400 and n 50, (200 + 200) * 100 / 1000 gives
                        // 40.
                        long before = done;
                        if (DownloadBlob(target.Key, length, target.Key.Properties.LastModified.Value.LocalDateTime, dist, timeout, retryCount, evPause,
                            n => progress((int)((before + length * n / 100) * 100 / total))))
                        {
                            azcopyResult.NumComplete++;
                        }
                        else if (!IsAbort)
                        {
                            azcopyResult.NumFail++;
                            failures.Add(dist + "\t" + _LastErrorMessage);
                        }
                    }
                    // done advances for skipped and failed files too, so progress still reaches
                    // 100 when the loop finishes.
                    done += length;
                    progress((int)(done * 100 / total));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message, "MSAzureStorage::FileListDownload");
                // 999 marks a failure of the run as a whole, as opposed to the failure of single
                // files.
                azcopyResult.EndStatus = 999;
                azcopyResult.FailMsg = ex.Message;
            }
            if (failures.Count > 0)
            {
                // Each failure line in the log is the local path, a tab and the error message. The
                // log is named after the current local time to the second and is written even
                // after a run-level exception.
                string logdir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TelriRa", ".azcopy");
                Directory.CreateDirectory(logdir);
                azcopyResult.FpnLog = Path.Combine(logdir, DateTime.Now.ToString("yyyyMMddHHmmss") + ".log");
                File.WriteAllLines(azcopyResult.FpnLog, failures);
            }
            // True only with no run-level error, no failed file and no abort; skipped files do not
            // count against the result.
            return azcopyResult.EndStatus == 0 && azcopyResult.NumFail == 0 && !IsAbort;
        }

        // ファイルの削除
        public override bool DeleteFile(string filepath, object historyId)
        {
            try
            {
                // DeleteIfExists makes a missing blob still return true; historyId is not used.
                Container.GetBlobReference(filepath).DeleteIfExists();
                return true;
            }
            catch (Exception ex)
            {
                HandleError(ex, "MSAzureStorage::DeleteFile");
            }
            return false;
        }

        // ファイルダウンロード（非対応）
        public bool FileDownload(string srcpath, StorageFileInfo srcinfo, string distpath, int timeout, int retryCount, ManualResetEvent evPause, Action<int> progress) { throw new NotSupportedException(); }
    }
}
