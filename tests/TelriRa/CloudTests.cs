/*
 * Tests the S3 and Azure account and storage classes against local S3 and blob servers. The
 * constructor points the static endpoints of both account classes at those servers. It then
 * creates a bucket and a container named "nsb-" plus a random target and uploads four objects
 * whose content is their own key, so each download is checked by reading the file back. NewAccount
 * builds accounts through Account.CreateAccount with the "nsb-" prefix, and ServerKeys lists what
 * is left on a server after deletes. Dialog tests drive ProcessingForm through Dialogs.Run, and
 * Relay sits between the client and the S3 server so a download can lose its connection partway.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Amazon.Runtime.Internal;
using Amazon.S3;
using Amazon.S3.Model;
using CalmeLix;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using TalreTix;
using TelriRa;
using Xunit;

namespace NasTools.Tests.TelriRa
{
    /// <summary>
    /// The S3 and Azure accounts and storages against the local servers that .ci/run starts:
    /// s3rver on 127.0.0.1:4568 and azurite on 127.0.0.1:10000.
    /// </summary>
    public class CloudTests : IDisposable
    {
        /// <summary>
        /// Used by the test's own container client and as the default key of the Azure accounts
        /// made by NewAccount.
        /// </summary>
        const string AzureKey = "Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==";
        /// <summary>
        /// docs holds two files directly and one under sub; pics/c.jpg stays outside docs, so
        /// deleting docs leaves exactly that key.
        /// </summary>
        static readonly string[] Keys = { "docs/a.txt", "docs/top.txt", "docs/sub/b.txt", "pics/c.jpg" };
        /// <summary>
        /// The "N" format gives lowercase hex, so "nsb-t" plus 12 characters stays a valid bucket
        /// and container name, and each test gets its own.
        /// </summary>
        readonly string target = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
        readonly string dst = Path.Combine(Path.GetTempPath(), "telrira-dst-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Path-style addressing puts the bucket in the URL path, so the requests can go to a bare
        /// IP address.
        /// </summary>
        readonly AmazonS3Client s3 = new AmazonS3Client("S3RVER", "S3RVER", new AmazonS3Config() { ServiceURL = "http://127.0.0.1:4568", ForcePathStyle = true });
        readonly CloudBlobContainer container;

        public CloudTests()
        {
            // These fields are static and every later account reads them. Setting them in each
            // constructor undoes the relay URL that the drop test leaves behind.
            AmazonS3Account.ServiceURL = "http://127.0.0.1:4568";
            MSAzureAccount.BlobEndpoint = "http://127.0.0.1:10000/devstoreaccount1";
            s3.PutBucket("nsb-" + target);
            container = CloudStorageAccount.Parse("DefaultEndpointsProtocol=http;AccountName=devstoreaccount1;AccountKey=" + AzureKey
                + ";BlobEndpoint=" + MSAzureAccount.BlobEndpoint).CreateCloudBlobClient().GetContainerReference("nsb-" + target);
            container.Create();
            foreach (string key in Keys)
            {
                // Sends the body in one piece instead of as signed chunks.
                s3.PutObject(new PutObjectRequest() { BucketName = "nsb-" + target, Key = key, ContentBody = key, UseChunkEncoding = false });
                container.GetBlockBlobReference(key).UploadText(key);
            }
            // Dispose removes only this folder; the bucket and container stay on the servers.
            Directory.CreateDirectory(dst);
        }

        public void Dispose()
        {
            Directory.Delete(dst, true);
        }

        static IAccount NewAccount(AccountTypes type, string target, string key = null)
        {
            // The prefix given here is prepended to TargetName, which is why roots and RootPath
            // come back as "nsb-" + target.
            IAccount account = Account.CreateAccount(type, "nsb-");
            account.ID = type == AccountTypes.AmazonS3 ? "S3RVER" : "devstoreaccount1";
            // The key parameter lets a test pass a wrong key while keeping the correct ID.
            account.Key = key ?? (type == AccountTypes.AmazonS3 ? "S3RVER" : AzureKey);
            account.TargetName = target;
            return account;
        }

        IEnumerable<string> ServerKeys(AccountTypes type)
        {
            // One ListObjectsV2 page covers the few keys here. The Azure listing is flat, so
            // nested blobs come back with full names such as docs/sub/b.txt.
            return type == AccountTypes.AmazonS3
                ? s3.ListObjectsV2(new ListObjectsV2Request() { BucketName = "nsb-" + target }).S3Objects.Select(x => x.Key)
                : container.ListBlobs(null, true).OfType<CloudBlob>().Select(x => x.Name);
        }

        [Fact]
        public void S3AccountLogsInWithGoodCredentialsAndMapsTheErrors()
        {
            var account = NewAccount(AccountTypes.AmazonS3, target);
            Assert.NotNull(account.LoginUI());
            var roots = new List<string>();
            // When given a list, LoginUI also fills it with the root names, and every one must
            // carry the prefix.
            Assert.NotNull(account.LoginUI(roots));
            Assert.Contains("nsb-" + target, roots);
            Assert.All(roots, x => Assert.StartsWith("nsb-", x));
            Assert.NotNull(account.Login());
            Assert.NotNull(account.LoginAsync(new CancellationTokenSource()).Result);

            // s3rver checks the access key ID but not a version 4 signature, so a wrong secret key
            // is refused only by Amazon S3 itself; its error code maps as the others do.
            var s3Account = (AmazonS3Account)account;
            Assert.Equal("指定されている シークレットアクセスキー が一致しません。", s3Account.GetExceptionText(new AmazonS3Exception("m") { ErrorCode = "SignatureDoesNotMatch" }));
            // An error code with no mapping is shown as the code followed by the message in
            // parentheses.
            Assert.Equal("Other (m)", s3Account.GetExceptionText(new AmazonS3Exception("m") { ErrorCode = "Other" }));
            var wrongId = NewAccount(AccountTypes.AmazonS3, target);
            wrongId.ID = "NOBODY";
            // A wrong ID makes all three login paths return null, each leaving the same mapped
            // text in LastErrorMessage.
            Assert.Null(wrongId.LoginUI(new List<string>()));
            Assert.Equal("指定されている アクセスキー ID が見つかりません。", wrongId.LastErrorMessage);
            Assert.Null(wrongId.Login());
            Assert.Null(wrongId.LoginAsync(new CancellationTokenSource()).Result);
            Assert.Equal("指定されている アクセスキー ID が見つかりません。", wrongId.LastErrorMessage);

            // s3rver makes the bucket but refuses its versioning, so CreateRoot reports false.
            Assert.False(account.CreateRoot("nsb-new" + target));
            // The bucket exists even though CreateRoot returned false.
            Assert.Contains("nsb-new" + target, s3.ListBuckets().Buckets.Select(x => x.BucketName));
        }

        [Fact]
        public void AzureAccountLogsInWithGoodCredentialsAndCreatesItsContainer()
        {
            var account = NewAccount(AccountTypes.MSAzure, target);
            Assert.NotNull(account.LoginUI());
            var roots = new List<string>();
            Assert.NotNull(account.LoginUI(roots));
            Assert.Contains("nsb-" + target, roots);
            Assert.NotNull(account.Login());
            Assert.NotNull(account.LoginAsync(new CancellationTokenSource()).Result);
            // Unlike S3, the Azure CreateRoot reports true and the container really exists.
            Assert.True(account.CreateRoot("nsb-new" + target));
            Assert.True(container.ServiceClient.GetContainerReference("nsb-new" + target).Exists());

            var wrongKey = NewAccount(AccountTypes.MSAzure, target, Convert.ToBase64String(new byte[64]));
            Assert.Null(wrongKey.Login());
            // The message is the storage service's own authentication error text, not a mapped
            // message.
            Assert.Contains("authenticate", wrongKey.LastErrorMessage);
            Assert.Null(wrongKey.LoginUI());
            Assert.Null(wrongKey.LoginAsync(new CancellationTokenSource()).Result);
        }

        [Theory]
        [InlineData(AccountTypes.AmazonS3, "バケット名")]
        [InlineData(AccountTypes.MSAzure, "コンテナー名")]
        public void StorageLoginNeedsAnExistingRoot(AccountTypes type, string title)
        {
            using (ICloudStorage storage = CloudStorage.Login(NewAccount(type, target), null, new ManualResetEvent(false)))
                Assert.Equal("nsb-" + target, storage.RootPath);
            // A root that does not exist makes Login return null, and the static
            // CloudStorage.LastErrorMessage names the bucket or container, per the title
            // parameter.
            Assert.Null(CloudStorage.Login(NewAccount(type, "missing" + target), null, new ManualResetEvent(false)));
            Assert.Equal("指定されている " + title + " が見つかりません。", CloudStorage.LastErrorMessage);
        }

        [Theory]
        [InlineData(AccountTypes.AmazonS3)]
        [InlineData(AccountTypes.MSAzure)]
        public void DownloadAndDeleteThroughTheDialog(AccountTypes type)
        {
            using (ICloudStorage storage = CloudStorage.Login(NewAccount(type, target), null, new ManualResetEvent(false)))
            {
                var folders = new List<StorageFolderInfo>();
                var files = new List<StorageFileInfo>();
                // A folder with a null parent is the root, so docs sits directly under the root
                // path.
                var docs = new StorageFolderInfo(new StorageFolderInfo(null, storage.RootPath), "docs");
                // The listing goes one level deep: sub appears as a folder, and b.txt inside it is
                // not listed.
                Assert.True(storage.GetFolderAndFileList(docs, folders, files));
                Assert.Equal(new[] { "sub" }, folders.Select(x => x.DirectoryName));
                Assert.Equal(new[] { "a.txt", "top.txt" }, files.Select(x => x.FileName).OrderBy(x => x));

                // A file that already exists in dst makes the dialog ask first; the button name
                // passed to Dialogs.Run answers with overwrite.
                File.WriteAllText(Path.Combine(dst, "a.txt"), "old");
                // The returned list holds the texts of the message boxes shown, in order.
                List<string> shown = Dialogs.Run(owner => new ProcessingForm(storage, docs, dst, folders, files, 2), "buttonOverwrite");
                Assert.StartsWith("同名のファイルがダウンロード先に存在します。", shown.First());
                // Overwrite replaced "old", and the sub folder was downloaded with its contents.
                Assert.Equal("docs/a.txt", File.ReadAllText(Path.Combine(dst, "a.txt")));
                Assert.Equal("docs/sub/b.txt", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
                Assert.Equal("docs/top.txt", File.ReadAllText(Path.Combine(dst, "top.txt")));

                // Without a destination folder, the form deletes the listed folders and files, so
                // only the pics key remains.
                shown = Dialogs.Run(owner => new ProcessingForm(storage, docs, folders, files, 2));
                Assert.Equal(new[] { "削除が完了しました。" }, shown);
                Assert.Equal(new[] { "pics/c.jpg" }, ServerKeys(type));

                // Deleting the root folder itself empties the bucket or container.
                shown = Dialogs.Run(owner => new ProcessingForm(storage, docs.Parent, new List<StorageFolderInfo> { docs.Parent }, new List<StorageFileInfo>(), 2));
                Assert.Equal(new[] { "削除が完了しました。" }, shown);
                Assert.Empty(ServerKeys(type));
            }
        }

        /// <summary>Passes connections on to s3rver until Drop, which closes them and refuses new ones.</summary>
        sealed class Relay
        {
            /// <summary>
            /// Port 0 lets the system choose a free port, which Url reads back after Start.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            readonly List<TcpClient> open = new List<TcpClient>();

            public Relay()
            {
                listener.Start();
                Task.Run(() => {
                    try {
                        while (true) {
                            // Each accepted client gets its own connection to the S3 server.
                            TcpClient a = listener.AcceptTcpClient(), b = new TcpClient("127.0.0.1", 4568);
                            // Both ends are kept so that Drop can close them.
                            lock (open) open.AddRange(new[] { a, b });
                            // The two copies run in opposite directions. When either one ends, it
                            // closes the other side, so one end closing tears down the pair.
                            a.GetStream().CopyToAsync(b.GetStream()).ContinueWith(t => b.Close());
                            b.GetStream().CopyToAsync(a.GetStream()).ContinueWith(t => a.Close());
                        }
                    } catch (Exception) { }     // stopped by Drop
                });
            }

            public string Url { get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; } }

            public void Drop()
            {
                // Stopping the listener makes AcceptTcpClient throw, which ends the accept loop
                // through its catch.
                listener.Stop();
                // Closing the open connections cuts off any request that is still in flight.
                lock (open) open.ForEach(c => c.Close());
            }
        }

        [Fact]
        public void S3FolderDownloadStopsWithAMessageWhenTheConnectionDrops()
        {
            // Extra objects give docs more to list after the drop, including the deeper sub folder
            // that the listing is expected to reach once the connection is gone.
            foreach (string key in new[] { "docs/x.txt", "docs/y.txt", "docs/sub/deeper/c.txt" })
                s3.PutObject(new PutObjectRequest() { BucketName = "nsb-" + target, Key = key, ContentBody = key, UseChunkEncoding = false });
            // An existing docs/a.txt in dst makes the first prompt an overwrite question.
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(dst, "docs")).FullName, "a.txt"), "old");
            var relay = new Relay();
            // Every S3 account logged in after this goes through the relay.
            AmazonS3Account.ServiceURL = relay.Url;
            // A refused connection fails at once instead of after the SDK's 35 s of retries.
            Environment.SetEnvironmentVariable("AWS_RETRY_MODE", "standard");
            Environment.SetEnvironmentVariable("AWS_MAX_ATTEMPTS", "1");
            // Makes the SDK read the retry variables again; the finally block resets them so later
            // tests get the default retries.
            FallbackInternalConfigurationFactory.Reset();
            try
            {
                using (ICloudStorage storage = CloudStorage.Login(NewAccount(AccountTypes.AmazonS3, target), null, new ManualResetEvent(false)))
                {
                    var root = new StorageFolderInfo(null, storage.RootPath);
                    // With one worker asking about a.txt, the full queue holds the listing back in
                    // docs/sub; the connection is gone when it goes on to docs/sub/deeper.
                    List<string> shown = Dialogs.Run(owner => new ProcessingForm(storage, root, dst, new List<StorageFolderInfo> { new StorageFolderInfo(root, "docs") }, new List<StorageFileInfo>(), 1),
                        relay.Drop, "buttonSkip", "buttonOK");
                    // The first message is the overwrite prompt, answered with skip, and the
                    // second is the disconnect message, closed with OK.
                    Assert.StartsWith("同名のファイルがダウンロード先に存在します。", shown[0]);
                    Assert.StartsWith("通信の切断を検出しました。", shown[1]);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("AWS_RETRY_MODE", null);
                Environment.SetEnvironmentVariable("AWS_MAX_ATTEMPTS", null);
                FallbackInternalConfigurationFactory.Reset();
            }
        }

        [Fact]
        public void AzureFileListDownloadFollowsTheListAndEachOverwriteAnswer()
        {
            using (ICloudStorage storage = CloudStorage.Login(NewAccount(AccountTypes.MSAzure, target), null, new ManualResetEvent(false)))
            {
                string list = Path.Combine(dst, "list.txt");
                // List lines name entries relative to docs: a file and a folder, which is
                // downloaded with its contents.
                File.WriteAllLines(list, new[] { "top.txt", "sub" });
                var progress = new List<int>();
                var result = new AzcopyResult();
                // No file exists in dst yet, so ask is never called. top.txt and sub/b.txt count
                // as 2 completed, and progress ends at 100.
                Assert.True(storage.FileListDownload("docs", null, list, dst, 30, 0, new ManualResetEvent(true), progress.Add, (d, f) => 'N', result));
                Assert.Equal("docs/top.txt", File.ReadAllText(Path.Combine(dst, "top.txt")));
                Assert.Equal("docs/sub/b.txt", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
                Assert.Equal(new[] { 2, 0, 0 }, new[] { result.NumComplete, result.NumSkip, result.NumFail });
                Assert.Equal(100, progress.Last());

                var single = storage.GetFileInfo("docs/a.txt", null);
                // With a single file given and no list file, only that file is downloaded.
                Assert.True(storage.FileListDownload("docs", single, "", dst, 30, 0, new ManualResetEvent(true), n => { }, (d, f) => 'N', result));
                Assert.Equal("docs/a.txt", File.ReadAllText(Path.Combine(dst, "a.txt")));

                File.WriteAllLines(list, new[] { "a.txt", "top.txt", "sub" });
                foreach (string file in new[] { "a.txt", "top.txt", "sub/b.txt" }) File.WriteAllText(Path.Combine(dst, file), "old");
                // Answers are handed out in the order of the prompts: overwrite a.txt, skip
                // top.txt, overwrite sub/b.txt.
                var answers = new Queue<int>(new int[] { 'Y', 'N', 'Y' });
                var asked = new List<string>();
                Func<string, string, int> ask = (folder, file) => { asked.Add(file); return answers.Dequeue(); };
                storage.FileListDownload("docs", null, list, dst, 30, 0, new ManualResetEvent(true), n => { }, ask, result);
                // The counts cover this call alone: 2 completed and 1 skipped, not added to the
                // previous totals.
                Assert.Equal(new[] { 2, 1 }, new[] { result.NumComplete, result.NumSkip });
                Assert.Equal(new[] { "docs/a.txt", "old", "docs/sub/b.txt" }, new[] { "a.txt", "top.txt", "sub/b.txt" }.Select(f => File.ReadAllText(Path.Combine(dst, f))));

                answers = new Queue<int>(new int[] { 'L' });
                asked.Clear();
                storage.FileListDownload("docs", null, list, dst, 30, 0, new ManualResetEvent(true), n => { }, ask, result);
                // One 'L' answer skips this file and every remaining one, so all 3 are skipped
                // after a single question.
                Assert.Equal(new[] { 0, 3, 1 }, new[] { result.NumComplete, result.NumSkip, asked.Count });

                // One 'A' answer overwrites this file and every remaining one without asking
                // again.
                answers = new Queue<int>(new int[] { 'A' });
                asked.Clear();
                // top.txt is reset to "old" so that the check below shows it was overwritten.
                File.WriteAllText(Path.Combine(dst, "top.txt"), "old");
                storage.FileListDownload("docs", null, list, dst, 30, 0, new ManualResetEvent(true), n => { }, ask, result);
                Assert.Equal(new[] { 3, 0, 1 }, new[] { result.NumComplete, result.NumSkip, asked.Count });
                Assert.Equal("docs/top.txt", File.ReadAllText(Path.Combine(dst, "top.txt")));

                // An answer outside the known letters is expected to download nothing and leave
                // a.txt unchanged.
                answers = new Queue<int>(new int[] { 'Z' });
                File.WriteAllText(Path.Combine(dst, "a.txt"), "old");
                storage.FileListDownload("docs", null, list, dst, 30, 0, new ManualResetEvent(true), n => { }, ask, result);
                Assert.Equal(0, result.NumComplete);
                Assert.Equal("old", File.ReadAllText(Path.Combine(dst, "a.txt")));
            }
        }
    }
}
