/*
 * Implements the storage operations on Amazon S3. The root is a bucket and folders are
 * '/'-separated key prefixes. Listings go through ListPage and follow continuation tokens until S3
 * reports no more pages, the callback returns false or IsAbort is set. Failures are recorded in
 * _LastErrorMessage or through HandleError, and the method returns false, null or a partial
 * result. GetFileInfo with isExtended hands an open response to FileDownload for its first
 * attempt.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

using Amazon.S3;
using Amazon.S3.Model;

namespace TalreTix
{
    // Amazon S3上のストレージ制御クラス。ルートはバケット、フォルダはキーの'/'区切りの接頭辞
    public class AmazonS3Storage : RemoteStorage, ICloudStorage
    {
        /// <summary>
        /// LoginObj is cast on each use, so it must hold an AmazonS3Client once logged in.
        /// </summary>
        private AmazonS3Client Client { get { return (AmazonS3Client)LoginObj; } }

        // ルート（バケット）設定
        /// <summary>
        /// The bucket RootPrifix + TargetName must exist.
        /// </summary>
        public override bool SetRootInfo(StorageRootInfo rootinfo)
        {
            // A null name goes straight to the not-found message.
            if (rootinfo.Name != null)
            {
                try
                {
                    // A one-key listing checks that the bucket exists and can be read.
                    // NoSuchBucket falls through to the not-found message, and any other error
                    // reports its own message.
                    Client.ListObjectsV2(new ListObjectsV2Request() { BucketName = rootinfo.Name, MaxKeys = 1 });
                    RootInfo = rootinfo;
                    return true;
                }
                catch (AmazonS3Exception ex) when (ex.ErrorCode == "NoSuchBucket")
                {
                }
                catch (Exception ex)
                {
                    rootinfo.ErrorText = _LastErrorMessage = ex.Message;
                    return false;
                }
            }
            rootinfo.ErrorText = _LastErrorMessage = "指定されている " + Account.TargetNameTitle + " が見つかりません。";
            return false;
        }

        // 接頭辞以下のリストを1ページ取得
        /// <summary>
        /// One page of the listing under prefix: with a delimiter the names up to the next '/'
        /// come back as folders.
        /// </summary>
        private ListObjectsV2Response ListPage(string prefix, bool folders, int? maxKeys, string token)
        {
            var request = new ListObjectsV2Request() { BucketName = RootPath, Prefix = prefix, ContinuationToken = token };
            // With a delimiter, S3 returns the keys below the next '/' grouped as CommonPrefixes;
            // without one, the listing is flat and recursive.
            if (folders) request.Delimiter = PathDelimiter.ToString();
            if (maxKeys != null) request.MaxKeys = maxKeys.Value;
            return Client.ListObjectsV2(request);
        }

        // S3オブジェクトからファイル情報作成
        private static StorageFileInfo ToFileInfo(S3Object obj)
        {
            // The name is whatever follows the last '/': "a/b/c.txt" gives "c.txt", and a key with
            // no '/' is kept whole because -1 + 1 is 0.
            return new StorageFileInfo(obj.Key.Substring(obj.Key.LastIndexOf('/') + 1), obj.LastModified, obj.Size);
        }

        // フォルダ内のフォルダとファイルのリストを同時取得
        public override void GetFolderAndFileList(StorageFolderInfo path, int? maxfile, Func<List<StorageFolderInfo>, List<StorageFileInfo>, bool> Function)
        {
            string prefix = FolderPrefix(GetFullPath(path));
            string token = null;
            try
            {
                do
                {
                    var page = ListPage(prefix, true, maxfile, token);
                    // The common prefix minus the folder prefix and the trailing '/' is the
                    // subfolder name; prefix "a/" with "a/b/" gives "b".
                    var folders = page.CommonPrefixes.Select(x => new StorageFolderInfo(path, x.Substring(prefix.Length).TrimEnd(PathDelimiter))).ToList();
                    // The key equal to the prefix is the folder's own marker object, so it is not
                    // reported as a file.
                    var files = page.S3Objects.Where(x => x.Key != prefix).Select(ToFileInfo).ToList();
                    // The callback returning false stops paging before the next request.
                    if (Function(folders, files) == false)
                    {
                        break;
                    }
                    // A null token ends the loop after the last page.
                    token = page.IsTruncated ? page.NextContinuationToken : null;
                } while (token != null && !IsAbort);
            }
            catch (Exception ex)
            {
                // Pages already passed to the callback stay with the caller; only the message of
                // the failure is kept.
                _LastErrorMessage = ex.Message;
                Trace.WriteLine(ex.Message, "AmazonS3Storage::GetFolderAndFileList");
            }
        }

        // 指定フォルダ存在チェック
        public override bool IsFolderExists(StorageFolderInfo info)
        {
            try
            {
                // The root exists once SetRootInfo has accepted the bucket. Any other folder
                // exists if at least one key starts with its prefix.
                return info.Parent == null || ListPage(FolderPrefix(GetFullPath(info)), false, 1, null).S3Objects.Count > 0;
            }
            catch (Exception ex)
            {
                HandleError(ex, "AmazonS3Storage::IsFolderExists");
            }
            return false;
        }

        // フォルダ以下ファイル数取得
        public int FileCountInFolder(StorageFolderInfo info, Action<int> progress)
        {
            string prefix = FolderPrefix(GetFullPath(info));
            int count = 0;
            string token = null;
            try
            {
                do
                {
                    var page = ListPage(prefix, false, null, token);
                    // Keys ending in '/' are folder markers and are not counted. progress receives
                    // each page's count, not the running total.
                    int nums = page.S3Objects.Count(x => !x.Key.EndsWith("/"));
                    progress?.Invoke(nums);
                    count += nums;
                    token = page.IsTruncated ? page.NextContinuationToken : null;
                } while (token != null && !IsAbort);
            }
            catch (Exception ex)
            {
                // On an error the count reached so far is returned.
                HandleError(ex, "AmazonS3Storage::FileCountInFolder");
            }
            return count;
        }

        // ファイル情報取得
        /// <summary>
        /// With isExtended the object itself is fetched and its open GetObjectResponse is kept in
        /// ExtendedObject for FileDownload; the caller disposes it.
        /// </summary>
        public override StorageFileInfo GetFileInfo(string path, object historyId, bool isExtended = false)
        {
            try
            {
                string name = GetFileName(path);
                if (isExtended)
                {
                    // historyId is used as a version id only when it is a string; otherwise the
                    // current version is read.
                    var response = Client.GetObject(new GetObjectRequest() { BucketName = RootPath, Key = path, VersionId = historyId as string });
                    return new StorageFileInfo(name, response.LastModified, response.ContentLength, historyId) { ExtendedObject = response };
                }
                var meta = Client.GetObjectMetadata(new GetObjectMetadataRequest() { BucketName = RootPath, Key = path, VersionId = historyId as string });
                return new StorageFileInfo(name, meta.LastModified, meta.ContentLength, historyId);
            }
            catch (AmazonS3Exception ex) when (ex.StatusCode == HttpStatusCode.NotFound)
            {
                // A 404 only records the message, without HandleError, and null is returned.
                _LastErrorMessage = ex.Message;
            }
            catch (Exception ex)
            {
                HandleError(ex, "AmazonS3Storage::GetFileInfo");
            }
            return null;
        }

        // ファイルダウンロード
        public bool FileDownload(string srcpath, StorageFileInfo srcinfo, string distpath, int timeout, int retryCount, ManualResetEvent evPause, Action<int> progress)
        {
            string key = PathCombine(srcpath, srcinfo.FileName);
            string dist = Path.Combine(distpath, srcinfo.FileName);
            // The first attempt reuses the open response from GetFileInfo when there is one; later
            // attempts fetch the object again.
            var response = srcinfo.ExtendedObject as GetObjectResponse;
            for (int retry = 0; ; retry++)
            {
                try
                {
                    if (response == null)
                    {
                        response = Client.GetObject(new GetObjectRequest() { BucketName = RootPath, Key = key, VersionId = srcinfo.HistoryID as string });
                    }
                    if (response.ResponseStream.CanTimeout)
                    {
                        // The timeout is given in seconds; 30 becomes 30000 ms.
                        response.ResponseStream.ReadTimeout = timeout * 1000;
                    }
                    // A false result from CopyStream returns at once, with no retry.
                    if (!CopyStream(response.ResponseStream, dist, response.ContentLength, evPause, progress))
                    {
                        return false;
                    }
                    // The local file gets the remote LastWriteTime instead of the time of the
                    // download.
                    File.SetLastWriteTime(dist, srcinfo.LastWriteTime);
                    return true;
                }
                catch (Exception ex)
                {
                    // retryCount counts extra attempts: 2 allows up to three tries before
                    // HandleError is called.
                    if (retry >= retryCount)
                    {
                        HandleError(ex, "AmazonS3Storage::FileDownload");
                        return false;
                    }
                }
                finally
                {
                    // The response taken from srcinfo belongs to the caller and is not disposed
                    // here. Clearing the variable makes every retry fetch a new response.
                    if (response != null && response != srcinfo.ExtendedObject)
                    {
                        response.Dispose();
                    }
                    response = null;
                }
            }
        }

        // ファイルの削除
        public override bool DeleteFile(string filepath, object historyId)
        {
            try
            {
                // A string historyId deletes that version; otherwise the key is deleted without a
                // version id.
                Client.DeleteObject(new DeleteObjectRequest() { BucketName = RootPath, Key = filepath, VersionId = historyId as string });
                return true;
            }
            catch (Exception ex)
            {
                HandleError(ex, "AmazonS3Storage::DeleteFile");
            }
            return false;
        }

        // リストファイルによるダウンロード（非対応）
        public bool FileListDownload(string srcpath, StorageFileInfo srcinfo, string fpn_fl, string distpath, int timeout, int retryCount, ManualResetEvent evPause, Action<int> progress, Func<string, string, int> ow_user_conf, AzcopyResult azcopyResult) { throw new NotSupportedException(); }
    }
}
