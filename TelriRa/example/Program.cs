// Does the caller's part of the TelriRa library, as the restore window would:
//   TelriRaExample <AmazonS3|MSAzure|LocalPC> <target> <folder> download <local folder>
//   TelriRaExample <AmazonS3|MSAzure|LocalPC> <target> <folder> delete
// The settings come from TelriRaExample.ini beside the program and from the registry; an empty
// folder asks for the whole root.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalmeLix;
using TalreTix;
using TelriRa;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        // Four arguments are enough for delete, but download also needs the local folder as a
        // fifth. On too few arguments the program prints the usage line and exits with code 2.
        if (args.Length < 4 || (args[3] == "download" && args.Length < 5))
        {
            Console.Error.WriteLine("usage: TelriRaExample <AmazonS3|MSAzure|LocalPC> <target> <folder> download <local folder> | delete");
            return 2;
        }
        // The settings must be loaded first, because every Proxy value and endpoint below is
        // copied from Config.
        Config.LoadSettings();
        Proxy.ProxyEnable = Config.ProxyEnable;
        Proxy.ProxyAddress = Config.ProxyAddress;
        Proxy.ProxyPort = Config.ProxyPort;
        Proxy.ProxyAuthEnable = Config.ProxyAuthEnable;
        Proxy.ProxyUser = Config.ProxyUser;
        Proxy.ProxyPassword = Config.ProxyPassword;
        Proxy.SetDefaultProxy();
        Config.SetProxyEnv();
        if (Config.AWSServiceURL.Length > 0) AmazonS3Account.ServiceURL = Config.AWSServiceURL;
        MSAzureAccount.BlobEndpoint = Config.AzureBlobEndpoint;

        // Enum.Parse throws on any name that is not an AccountTypes member.
        var type = (AccountTypes)Enum.Parse(typeof(AccountTypes), args[0]);
        IAccount account = Account.CreateAccount(type, Config.RootNamePrifix);
        // Only AmazonS3 and MSAzure take credentials from Config; LocalPC gets an empty ID and
        // key.
        account.ID = type == AccountTypes.AmazonS3 ? Config.AWSAccessKeyID : type == AccountTypes.MSAzure ? Config.AzureStorageAccount : "";
        account.Key = type == AccountTypes.AmazonS3 ? Config.AWSSecretAccessKey : type == AccountTypes.MSAzure ? Config.AzureStorageAccessKey : "";
        account.TargetName = args[1];

        int result = 0;
        // The work runs in the Shown handler so its dialogs have a visible owner and a running
        // message loop. The closure stores the exit code, and Main returns it once Application.Run
        // ends.
        var owner = new Form() { Text = "TelriRa", Width = 640, Height = 480, StartPosition = FormStartPosition.CenterScreen };
        owner.Shown += (sender, e) =>
        {
            result = Run(owner, account, args);
            owner.Close();
        };
        Application.Run(owner);
        return result;
    }

    static int Run(Form owner, IAccount account, string[] args)
    {
        ICloudStorage storage = CloudStorage.Login(account, null, new ManualResetEvent(false));
        if (storage == null)
        {
            MessageBoxForm.ShowDialog(owner, "ログインできませんでした。", CloudStorage.LastErrorMessage, MessageBoxFormButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
        using (storage)
        {
            var root = new StorageFolderInfo(null, storage.RootPath);
            // The folder argument is split on '/' or '\' with empty parts dropped, and each part
            // becomes a child of the one before. "a/b/" gives root→a→b, while "" or "/" stays at
            // the root.
            var folder = args[2].Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries)
                .Aggregate(root, (parent, name) => new StorageFolderInfo(parent, name));
            var folders = new List<StorageFolderInfo>();
            var files = new List<StorageFileInfo>();
            // For the root, the root itself is the single folder to process and nothing is listed.
            // Otherwise the folder's own subfolders and files are listed, and a failed listing
            // ends with code 1.
            if (folder.IsRoot)
            {
                folders.Add(root);
            }
            else if (storage.GetFolderAndFileList(folder, folders, files) != true)
            {
                MessageBoxForm.ShowDialog(owner, "フォルダーが見つかりません。", storage.LastErrorMessage, MessageBoxFormButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
            // Folders are printed with a trailing delimiter from PathCombine with ""; files are
            // printed as full path, a tab and the length.
            foreach (var f in folders) Console.WriteLine(storage.PathCombine(storage.GetFullPath(f), ""));
            foreach (var f in files) Console.WriteLine(storage.PathCombine(storage.GetFullPath(folder), f.FileName) + "\t" + f.Length);

            // Any fourth argument other than "download" takes the delete form.
            var form = args[3] == "download"
                ? new ProcessingForm(storage, folder, args[4], folders, files, Config.DownloadsNumber)
                : new ProcessingForm(storage, folder, folders, files, Config.DownloadsNumber);
            using (form)
            {
                form.ShowDialog(owner);
            }
        }
        // Returns 0 once the processing dialog has closed, whatever happened inside it.
        return 0;
    }
}
