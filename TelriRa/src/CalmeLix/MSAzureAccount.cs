/*
 * Connects to Azure Blob storage, or to the endpoint in BlobEndpoint, with a storage account name
 * and access key. It checks them by listing containers, lists containers under a name prefix and
 * creates containers. Each call builds its connection string with ConnectionString, parses it into
 * a CloudStorageAccount and creates a new CloudBlobClient, capping each request at 15 seconds. The
 * login methods return that client on success and null on failure. SetLoginError walks the
 * exception chain to set LastErrorMessage, and ExceptionDump traces the whole chain.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using System.Net;

using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;

namespace CalmeLix
{
    [Serializable]
    public class MSAzureAccount : IAccount
    {
        public AccountTypes Type { get; } = AccountTypes.MSAzure;
        public string AccountTitle { get => AccountTypes.MSAzure.DisplayName(); }
        public string IDTitle { get => "ストレージアカウント名"; }
        public string KeyTitle { get => "ストレージアクセスキー"; }
        public string TargetNameTitle { get => "コンテナー名"; }
        public string RootTitle { get => "コンテナー"; }
        /// <summary>
        /// The limits describe the storage account name, access key and container name inputs.
        /// </summary>
        public int IDMaxLength { get => 24; }
        public int KeyMaxLength { get => 200; }
        public int TargetNameMaxLength { get => 63; }
        public string ID { get; set; } = "";
        public string Key { get; set; } = "";
        public string TargetName { get; set; } = "";
        public string RootPrifix { get; set; } = "";

        /// <summary>
        /// Set by SetLoginError and left out of serialization.
        /// </summary>
        [NonSerialized]
        private string _LastErrorMessage = "";
        public string LastErrorMessage { get { return _LastErrorMessage; } }

        /// <summary>
        /// The Blob service endpoint every call goes to, such as a storage emulator's; empty for
        /// Azure itself.
        /// </summary>
        public static string BlobEndpoint { get; set; } = "";
        /// <summary>
        /// Joins ID and Key into a connection string. ID acct and key K give
        /// DefaultEndpointsProtocol=https;AccountName=acct;AccountKey=K, and a non-empty
        /// BlobEndpoint is appended as a BlobEndpoint setting.
        /// </summary>
        private string ConnectionString()
        {
            string connectionString = String.Format( "DefaultEndpointsProtocol=https;AccountName={0};AccountKey={1}", ID, Key );
            return BlobEndpoint.Length > 0 ? connectionString + ";BlobEndpoint=" + BlobEndpoint : connectionString;
        }
        /// <summary>
        /// The prefix filters container names in LoginUI(listRoots).
        /// </summary>
        public MSAzureAccount( string containerNamePrifix )
        {
            RootPrifix = containerNamePrifix;
        }
        /// <summary>
        /// Copies the credentials, container name and prefix from any IAccount.
        /// </summary>
        public MSAzureAccount( IAccount src )
        {
            TargetName = src.TargetName;
            ID = src.ID;
            Key = src.Key;
            RootPrifix = src.RootPrifix;
        }
        /// <summary>
        /// Checks the credentials by requesting a single container from the first page. The result
        /// is discarded, and only an exception marks failure.
        /// </summary>
        public object LoginUI()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            string connectionString = ConnectionString();
            CloudBlobClient blobClient = null;
            BlobContinuationToken listtoken = new BlobContinuationToken();
            // MaximumExecutionTime caps the request at 15 seconds.
            BlobRequestOptions listoption = new BlobRequestOptions() { MaximumExecutionTime = new TimeSpan( 0, 0, 15 ) };
            bool isOK = true;
            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse( connectionString );
                blobClient = storageAccount.CreateCloudBlobClient();
                // Parse and the listing share the try, so a connection string that Parse rejects
                // is reported like any other failed login.
                blobClient.ListContainersSegmented( "", ContainerListingDetails.None, 1, listtoken, listoption, null );
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "MSAzureAccount.LoginUI" );
                Trace.WriteLine( _LastErrorMessage, "MSAzureAccount.LoginUI" );
            }
            // On failure the client is discarded, so that only a client whose listing succeeded is
            // returned.
            if( isOK == false )
            {
                blobClient = null;
            }

            sw.Stop();
            return blobClient;
        }
        /// <summary>
        /// After the same one-container check, enumerates every container whose name starts with
        /// RootPrifix and appends the names to listRoots, which is not cleared first. An empty
        /// prefix lists all containers. If enumeration fails partway, names already added stay in
        /// the list while null is returned.
        /// </summary>
        public object LoginUI( List<string> listRoots )
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            string connectionString = ConnectionString();
            CloudBlobClient blobClient = null;
            BlobContinuationToken listtoken = new BlobContinuationToken();
            BlobRequestOptions listoption = new BlobRequestOptions() { MaximumExecutionTime = new TimeSpan( 0, 0, 15 ) };
            bool isOK = true;
            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse( connectionString );
                blobClient = storageAccount.CreateCloudBlobClient();
                blobClient.ListContainersSegmented( "", ContainerListingDetails.None, 1, listtoken, listoption, null );
                IEnumerable<CloudBlobContainer> containers = blobClient.ListContainers( RootPrifix, ContainerListingDetails.None, listoption, null );
                foreach( CloudBlobContainer container in containers )
                {
                    listRoots.Add( container.Name );
                }
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "MSAzureAccount.LoginUI" );
                Trace.WriteLine( _LastErrorMessage, "MSAzureAccount.LoginUI" );
            }
            if( isOK == false )
            {
                blobClient = null;
            }

            sw.Stop();
            return blobClient;
        }
        /// <summary>
        /// Azureでログインする
        /// </summary>
        /// <returns>ログインオブジェクト</returns>
        public object Login( CancellationTokenSource cancel = null )
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            string connectionString = ConnectionString();
            CloudBlobClient blobClient = null;
            BlobContinuationToken listtoken = new BlobContinuationToken();
            BlobRequestOptions listoption = new BlobRequestOptions() { MaximumExecutionTime = new TimeSpan( 0, 0, 15 ) };
            bool isOK = true;
            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse( connectionString );
                blobClient = storageAccount.CreateCloudBlobClient();
                // With a token source, the async listing is waited on synchronously and
                // cancellation throws OperationCanceledException. That becomes a failed login
                // whose message is the exception's text.
                if( cancel != null )
                {
                    var opc = new OperationContext();
                    blobClient.ListContainersSegmentedAsync( "", ContainerListingDetails.None, 1, listtoken, listoption, opc, cancel.Token ).Wait( cancel.Token );
                }
                else
                {
                    blobClient.ListContainersSegmented( "", ContainerListingDetails.None, 1, listtoken, listoption, null );
                }
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "MSAzureAccount.Login" );
                Trace.WriteLine( _LastErrorMessage, "MSAzureAccount.Login" );
            }
            if( isOK == false )
            {
                blobClient = null;
            }

            sw.Stop();
            return blobClient;
        }
        /// <summary>
        /// Azureでログインする
        /// </summary>
        /// <param name="cancel">キャンセル処理</param>
        /// <returns>ログインオブジェクト</returns>
        public async Task<object> LoginAsync( CancellationTokenSource cancel )
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            string connectionString = ConnectionString();
            CloudBlobClient blobClient = null;
            BlobContinuationToken listtoken = new BlobContinuationToken();
            BlobRequestOptions listoption = new BlobRequestOptions() { MaximumExecutionTime = new TimeSpan( 0, 0, 15 ) };
            // cancel is dereferenced inside the try, so a null source gives a failed login
            // carrying the NullReferenceException message.
            OperationContext opc = new OperationContext();
            bool isOK = true;
            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse( connectionString );
                blobClient = storageAccount.CreateCloudBlobClient();
                await blobClient.ListContainersSegmentedAsync( "", ContainerListingDetails.None, 1, listtoken, listoption, opc, cancel.Token );
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "MSAzureAccount.LoginAsync" );
                Trace.WriteLine( _LastErrorMessage, "MSAzureAccount.LoginAsync" );
            }
            if( isOK == false )
            {
                blobClient = null;
            }

            sw.Stop();
            return blobClient;
        }
        /// <summary>
        /// Chooses LastErrorMessage from the exception chain. The first call, which has a title,
        /// traces the chain and clears the message. An exact StorageException supplies the text and
        /// stops the walk. Any other exception sets its own message, and the walk moves to its
        /// inner exception, whose match or message overwrites it. So an AggregateException around a
        /// StorageException ends with the StorageException's text, and a lone exception keeps its
        /// own message, because the final null step only fills an empty message.
        /// </summary>
        private void SetLoginError( System.Exception ex, string title )
        {
            if( title != null )
            {
                ExceptionDump( title, ex, "" );
                _LastErrorMessage = "";
            }

            if( ex == null )
            {
                if( _LastErrorMessage.Length == 0 )
                {
                    _LastErrorMessage = "不明な例外発生";
                }
                return;
            }
            if( ex.GetType() == typeof( WebException ) )
            {
                _LastErrorMessage = ex.Message;
            }
            if( ex.GetType() == typeof( StorageException ) )
            {
                StorageException sex = (StorageException)ex;
                _LastErrorMessage = GetExceptionText( sex );
                return;
            }
            _LastErrorMessage = ex.Message;
            SetLoginError( ex.InnerException,null );
        }
        /// <summary>
        /// Only clears the caller's reference to the client.
        /// </summary>
        public void Logout( ref object obj )
        {
            obj = null;
        }
        /// <summary>
        /// コンテナー作成
        /// </summary>
        /// <param name="root">コンテナー名</param>
        /// <returns>成功/失敗</returns>
        public bool CreateRoot( string root, string createBucketRegion = "" )
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            string connectionString = ConnectionString();
            CloudBlobClient blobClient = null;
            BlobRequestOptions listoption = new BlobRequestOptions() { MaximumExecutionTime = new TimeSpan( 0, 0, 15 ) };
            bool isOK = true;
            try
            {
                // A client is built from scratch on each call, so CreateRoot works without a prior
                // login.
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse( connectionString );
                blobClient = storageAccount.CreateCloudBlobClient();
                CloudBlobContainer blobContainer = blobClient.GetContainerReference( root );
                // CreateIfNotExists also succeeds when the container already exists, so true means
                // the container is there, not that it is new.
                blobContainer.CreateIfNotExists( listoption, null );
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "MSAzureAccount.CreateRoot" );
                Trace.WriteLine( _LastErrorMessage, "MSAzureAccount.CreateRoot" );
            }

            sw.Stop();
            // Returns false on any failure, with the reason in LastErrorMessage.
            return isOK;
        }
        /// <summary>
        /// StorageException例外内容表示用文字列返却
        /// </summary>
        /// <param name="ex">StorageException例外</param>
        /// <returns>表示用文字列</returns>
        public string GetExceptionText( StorageException ex )
        {
            string result = "HResult : 0x" + ex.HResult.ToString( "X8" );
            if( ex.InnerException != null )
            {
                result += "\tInnerException.HResult : 0x" + ex.InnerException.HResult.ToString( "X8" );
                result += "\tInnerException.Message : " + ex.InnerException.Message;
            }
            return ex.Message;
        }
        /// <summary>
        /// Writes an exception and each inner one to Trace, with a header only at the top and four
        /// more spaces of indent per level; a WebException also gets its Status.
        /// </summary>
        public static void ExceptionDump( string title, System.Exception ex, string prifixspace = "" )
        {
            if( ex == null ) return;
            if( prifixspace.Length == 0 )
            {
                Trace.WriteLine( "-------------" + title + " : 例外発生-------------" );
            }
            Trace.WriteLine( prifixspace + "Exception Type : " + ex.GetType().ToString() );
            Trace.WriteLine( prifixspace + "Exception Message : " + ex.Message );
            Trace.WriteLine( prifixspace + "HResult : 0x" + ex.HResult.ToString( "X8" ) );
            if( ex.GetType() == typeof( WebException ) )
            {
                WebException wex = (WebException)ex;
                Trace.WriteLine( prifixspace + "Status : " + wex.Status.ToString() );
            }
            // Recursion ends when the inner exception is null; unlike the S3 version, no service
            // error fields are printed.
            ExceptionDump( title, ex.InnerException, prifixspace + "    " );
        }
    }
}
