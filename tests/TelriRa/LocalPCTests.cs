/*
 * Each test builds a fresh source tree of three files under docs and an empty destination in the
 * temp directory. It logs a LocalPC account into the source tree. It then drives ProcessingForm
 * through Dialogs.Run, which answers prompts in order and returns every message the user saw.
 * Downloading copies the listing and follows the user's same-name answers, downloading the root is
 * refused, and deleting empties the listed folder. Dispose releases the storage and removes both
 * trees.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CalmeLix;
using TalreTix;
using TelriRa;
using Xunit;

namespace NasTools.Tests.TelriRa
{
    /// <summary>Download and delete through ProcessingForm with a local PC storage, as the example runs them.</summary>
    public class LocalPCTests : IDisposable
    {
        /// <summary>
        /// A GUID in each folder name keeps test instances, each with its own pair of folders, from
        /// colliding in the shared temp directory.
        /// </summary>
        readonly string src = Path.Combine(Path.GetTempPath(), "telrira-src-" + Guid.NewGuid().ToString("N"));
        readonly string dst = Path.Combine(Path.GetTempPath(), "telrira-dst-" + Guid.NewGuid().ToString("N"));
        readonly ICloudStorage storage;

        public LocalPCTests()
        {
            Write(src, @"docs/a.txt", "a");
            Write(src, @"docs/top.txt", "top");
            Write(src, @"docs/sub/b.txt", "b");
            Directory.CreateDirectory(dst);
            IAccount account = Account.CreateAccount(AccountTypes.LocalPC, "nsb-");
            // Pointing TargetName at the source tree makes that folder the storage root.
            account.TargetName = src;
            storage = CloudStorage.Login(account, null, new ManualResetEvent(false));
        }

        public void Dispose()
        {
            storage.Dispose();
            foreach (string dir in new[] { src, dst })
            {
                // Read-only attributes are cleared first, because the download test marks a file
                // read-only and a recursive Directory.Delete fails on such files.
                foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories)) File.SetAttributes(file, FileAttributes.Normal);
                Directory.Delete(dir, true);
            }
        }

        static void Write(string root, string path, string text)
        {
            path = Path.Combine(root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>The folder's listing, as the example hands it to the dialog.</summary>
        StorageFolderInfo Listing(string name, List<StorageFolderInfo> folders, List<StorageFileInfo> files)
        {
            // The named folder is placed under a root folder named by RootPath. The test fails at
            // once if the listing cannot be read.
            var folder = new StorageFolderInfo(new StorageFolderInfo(null, storage.RootPath), name);
            Assert.True(storage.GetFolderAndFileList(folder, folders, files));
            return folder;
        }

        [Fact]
        public void DownloadLandsTheFilesAndFollowsTheSameNameAnswers()
        {
            var folders = new List<StorageFolderInfo>();
            var files = new List<StorageFileInfo>();
            var docs = Listing("docs", folders, files);
            // The destination is empty on this first run, so no question is expected and only the
            // completion message appears.
            List<string> shown = Dialogs.Run(owner => new ProcessingForm(storage, docs, dst, folders, files, 2));
            Assert.Equal(new[] { "ダウンロードが完了しました。" }, shown);
            // b.txt lands under sub, while docs itself is not recreated: the structure below the
            // listed folder is kept.
            Assert.Equal("b", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
            Assert.Equal("top", File.ReadAllText(Path.Combine(dst, "top.txt")));

            foreach (string file in Directory.GetFiles(dst, "*", SearchOption.AllDirectories)) File.WriteAllText(file, "old");
            // Every downloaded file now exists with "old" content, and top.txt is also read-only,
            // so the second run meets same-name files.
            File.SetAttributes(Path.Combine(dst, "top.txt"), FileAttributes.ReadOnly);
            // Answers go to the questions in the order they appear. The second answer ticks the
            // apply-to-all box before pressing overwrite.
            shown = Dialogs.Run(owner => new ProcessingForm(storage, docs, dst, folders, files, 1), "buttonSkip", "checkBoxAll,buttonOverwrite", "buttonOverwrite");
            var contents = Directory.GetFiles(dst, "*", SearchOption.AllDirectories).Select(File.ReadAllText).ToList();
            // Exactly one file keeps its old content, the skipped one. The rest were overwritten,
            // the read-only one included.
            Assert.Single(contents.Where(x => x == "old"));
            Assert.Equal(2, shown.Count(x => x.StartsWith("同名のファイルがダウンロード先に存在します。")));
            Assert.Equal("ダウンロードが完了しました。", shown.Last());
        }

        [Fact]
        public void DownloadOfTheRootIsRefused()
        {
            var root = new StorageFolderInfo(null, storage.RootPath);
            // The refusal comes as a question answered with OK. It is the only message shown, and
            // nothing reaches the destination.
            List<string> shown = Dialogs.Run(owner => new ProcessingForm(storage, root, dst, new List<StorageFolderInfo>() { root }, new List<StorageFileInfo>(), 2), "buttonOK");
            Assert.StartsWith("LocalPCではルートを指定することは出来ません。", shown.Single());
            Assert.Empty(Directory.GetFileSystemEntries(dst));
        }

        [Fact]
        public void DeleteRemovesTheListing()
        {
            var folders = new List<StorageFolderInfo>();
            var files = new List<StorageFileInfo>();
            var docs = Listing("docs", folders, files);
            // The delete constructor takes no destination path.
            List<string> shown = Dialogs.Run(owner => new ProcessingForm(storage, docs, folders, files, 2));
            Assert.Equal(new[] { "削除が完了しました。" }, shown);
            // The docs folder itself remains but has no entries left.
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(src, "docs")));
        }
    }
}
