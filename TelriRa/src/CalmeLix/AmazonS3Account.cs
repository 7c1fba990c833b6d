/*
 * Connects to Amazon S3, or the S3-compatible server in ServiceURL, with an access key pair. It
 * checks the credentials by listing buckets, lists buckets under a name prefix and creates
 * versioned buckets. Every login and create call builds a fresh path-style AmazonS3Config into
 * Config and a new AmazonS3Client. The login methods return the client on success, or dispose it
 * and return null on failure, leaving a readable reason in LastErrorMessage. SetLoginError walks
 * the exception chain to choose that reason, and ExceptionDump writes the whole chain to Trace.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using System.Net;

using Amazon.S3;
using Amazon.S3.Model;
using Amazon.Runtime;

namespace CalmeLix
{
    /// <summary>
    /// Marked Serializable, so fields marked NonSerialized are left out when an instance is
    /// binary-serialized.
    /// </summary>
    [Serializable]
    public class AmazonS3Account : IAccount
    {
        public AccountTypes Type { get; } = AccountTypes.AmazonS3;
        public string AccountTitle { get => AccountTypes.AmazonS3.DisplayName(); }
        public string IDTitle { get => "アクセスキー ID"; }
        public string KeyTitle { get => "シークレットアクセスキー"; }
        public string TargetNameTitle { get => "バケット名"; }
        public string RootTitle { get => "バケット"; }
        /// <summary>
        /// The titles and maximum lengths describe the three inputs: access key ID, secret access
        /// key and bucket name.
        /// </summary>
        public int IDMaxLength { get => 50; }
        public int KeyMaxLength { get => 100; }
        public int TargetNameMaxLength { get => 255; }
        public string ID { get; set; } = "";
        public string Key { get; set; } = "";
        public string TargetName { get; set; } = "";
        public string RootPrifix { get; set; } = "";

        /// <summary>
        /// Each login or create call replaces this, so it holds the configuration of the most
        /// recent call. ForcePathStyle puts the bucket name in the URL path rather than in the host
        /// name.
        /// </summary>
        [NonSerialized]
        public AmazonS3Config Config;
        /// <summary>
        /// The S3 endpoint every call goes to: Amazon S3 itself unless set to another server.
        /// </summary>
        public static string ServiceURL { get; set; } = "https://@s3.amazonaws.com:443";
        /// <summary>
        /// Set by SetLoginError or by a timeout, read through LastErrorMessage, and left out of
        /// serialization.
        /// </summary>
        [NonSerialized]
        private string _LastErrorMessage = "";
        public string LastErrorMessage { get { return _LastErrorMessage; } }

        public AmazonS3Account( string bucketNamePrifix )
        {
            RootPrifix = bucketNamePrifix;
        }
        /// <summary>
        /// Copies the credentials, bucket name and prefix from any IAccount, whatever its type.
        /// </summary>
        public AmazonS3Account( IAccount src )
        {
            TargetName = src.TargetName;
            ID = src.ID;
            Key = src.Key;
            RootPrifix = src.RootPrifix;
        }
        /// <summary>
        /// Checks the credentials by listing buckets and gives up after 15 seconds. The listing
        /// itself is discarded, and the method returns the open client or null.
        /// </summary>
        public object LoginUI()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            Config = new AmazonS3Config
            {
                ServiceURL = ServiceURL,
                ForcePathStyle = true,
            };
            AmazonS3Client s3 = null;
            bool isOK = true;
            try
            {
                s3 = new AmazonS3Client( ID, Key, Config );
                using( CancellationTokenSource cancel = new CancellationTokenSource() )
                {
                    Task<ListBucketsResponse> task = s3.ListBucketsAsync( cancel.Token );
                    // Wait returns false on timeout but throws AggregateException when the request
                    // faults. That exception reaches the catch below, where SetLoginError unwraps
                    // it.
                    if( task.Wait( 15000, cancel.Token ) )
                    {
                        ListBucketsResponse response = task.Result;
                    }
                    else
                    {
                        _LastErrorMessage = "応答が有りませんでした。";
                        isOK = false;
                        // Cancels the still-running request before the token source is disposed at
                        // the end of the using block.
                        cancel.Cancel();
                    }
                }
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "AmazonS3Account.LoginUI" );
                Trace.WriteLine( _LastErrorMessage, "AmazonS3Account.LoginUI" );
            }
            // On any failure the client is disposed, so that only a client whose listing succeeded
            // is returned.
            if( !isOK && s3 != null )
            {
                s3.Dispose();
                s3 = null;
            }

            sw.Stop();
            return s3;
        }
        /// <summary>
        /// Runs the same check as LoginUI(), then appends to listRoots the names of buckets that
        /// start with RootPrifix, without clearing the list first. With RootPrifix "bk-" and
        /// buckets "bk-1" and "logs", only "bk-1" is added; an empty prefix adds every bucket.
        /// </summary>
        public object LoginUI( List<string> listRoots )
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            Config = new AmazonS3Config
            {
                ServiceURL = ServiceURL,
                ForcePathStyle = true,
            };
            AmazonS3Client s3 = null;
            bool isOK = true;
            try
            {
                s3 = new AmazonS3Client( ID, Key, Config );

                ListBucketsResponse response = null;
                using( CancellationTokenSource cancel = new CancellationTokenSource() )
                {
                    Task<ListBucketsResponse> task = s3.ListBucketsAsync( cancel.Token );
                    if( task.Wait( 15000, cancel.Token ) )
                    {
                        response = task.Result;
                    }
                    else
                    {
                        _LastErrorMessage = "応答が有りませんでした。";
                        isOK = false;
                        cancel.Cancel();
                    }
                }
                // response is non-null here only because isOK is still true, which happens only
                // when the wait succeeded.
                if( isOK )
                {
                    foreach( S3Bucket bucket in response.Buckets )
                    {
                        if( bucket.BucketName.StartsWith( RootPrifix ) )
                        {
                            listRoots.Add( bucket.BucketName );
                        }
                    }
                }
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "AmazonS3Account.LoginUI" );
                Trace.WriteLine( _LastErrorMessage, "AmazonS3Account.LoginUI" );
            }
            if( !isOK && s3 != null )
            {
                s3.Dispose();
                s3 = null;
            }

            sw.Stop();
            return s3;
        }
        /// <summary>
        /// S3でログインする
        /// </summary>
        /// <returns>ログインオブジェクト</returns>
        public object Login( CancellationTokenSource cancel = null )
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            Config = new AmazonS3Config
            {
                ServiceURL = ServiceURL,
                ForcePathStyle = true,
            };
            AmazonS3Client s3 = null;
            bool isOK = true;
            try
            {
                s3 = new AmazonS3Client( ID, Key, Config );
                // With a token source, the async listing is waited on synchronously and
                // cancellation throws OperationCanceledException, which becomes a failed login.
                // Without one, the blocking ListBuckets call is used.
                if( cancel != null )
                {
                    s3.ListBucketsAsync( cancel.Token ).Wait( cancel.Token );
                }
                else
                {
                    s3.ListBuckets();
                }
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "AmazonS3Account.Login" );
                Trace.WriteLine( _LastErrorMessage, "AmazonS3Account.Login" );
            }
            if( !isOK && s3 != null )
            {
                s3.Dispose();
                s3 = null;
            }

            sw.Stop();
            return s3;
        }
        /// <summary>
        /// S3でログインする
        /// </summary>
        /// <param name="cancel">キャンセル処理</param>
        /// <returns>ログインオブジェクト</returns>
        public async Task<object> LoginAsync( CancellationTokenSource cancel )
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            Config = new AmazonS3Config
            {
                ServiceURL = ServiceURL,
                ForcePathStyle = true,
            };
            AmazonS3Client s3 = null;
            bool isOK = true;
            try
            {
                s3 = new AmazonS3Client( ID, Key, Config );
                // cancel is dereferenced inside the try, so a null source turns into a failed
                // login with the unknown-exception message rather than a thrown exception.
                await s3.ListBucketsAsync( cancel.Token );
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "AmazonS3Account.LoginAsync" );
                Trace.WriteLine( _LastErrorMessage, "AmazonS3Account.LoginAsync" );
            }
            if( !isOK && s3 != null )
            {
                s3.Dispose();
                s3 = null;
            }

            sw.Stop();
            return s3;
        }
        /// <summary>
        /// Chooses LastErrorMessage by walking the exception chain. The first call, which has a
        /// title, dumps the chain and clears the message; recursive calls pass a null title. Only
        /// exact types match, so an AggregateException from Wait falls through to its inner
        /// exception: if that is an AmazonS3Exception with code InvalidAccessKeyId, the missing
        /// access key ID text results. If the chain ends without a match, the unknown-exception
        /// text is used.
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
            // A WebException is reported with the same no-response text as a timeout.
            if( ex.GetType() == typeof( WebException ) )
            {
                _LastErrorMessage = "応答が有りませんでした。";
                return;
            }
            else if( ex.GetType() == typeof( AmazonS3Exception ) )
            {
                AmazonS3Exception aex = (AmazonS3Exception)ex;
                _LastErrorMessage = GetExceptionText( aex );
                return;
            }
            SetLoginError( ex.InnerException, null );
        }
        /// <summary>
        /// obj must be null or the AmazonS3Client that a login call returned, since any other type
        /// fails the cast.
        /// </summary>
        public void Logout( ref object obj )
        {
            if( obj != null )
            {
                ((AmazonS3Client)obj).Dispose();
            }
        }
        /// <summary>
        /// バケット作成
        /// </summary>
        /// <param name="root">バケット名</param>
        /// <param name="createBucketRegion">バケット名の存在するリジョン</param>
        /// <returns>成功/失敗</returns>
        public bool CreateRoot( string root, string createBucketRegion = "" )
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Config = new AmazonS3Config
            {
                ServiceURL = ServiceURL,
                ForcePathStyle = true,
            };
            // Only a non-empty region name, such as us-west-2, sets RegionEndpoint; an empty one
            // leaves the config as it is for login.
            if( createBucketRegion.Length > 0 )
            {
                Config.RegionEndpoint = Amazon.RegionEndpoint.GetBySystemName( createBucketRegion );
            }
            AmazonS3Client s3 = null;
            bool isOK = true;
            try
            {
                s3 = new AmazonS3Client( ID, Key, Config );
                // The bucket is created first and versioning is enabled on it second. If creation
                // throws, versioning is never attempted and false is returned.
                s3.PutBucket( new PutBucketRequest
                {
                    BucketName = root,
                    UseClientRegion = true
                } );
                s3.PutBucketVersioning( new PutBucketVersioningRequest()
                {
                    BucketName = root,
                    VersioningConfig = new S3BucketVersioningConfig
                    {
                        Status = VersionStatus.Enabled,
                        EnableMfaDelete = false
                    }
                } );
            }
            catch( System.Exception ex )
            {
                isOK = false;
                SetLoginError( ex, "AmazonS3Account.CreateRoot" );
                Trace.WriteLine( _LastErrorMessage, "AmazonS3Account.CreateRoot" );
            }
            // Unlike the login methods, this always disposes the client when one was created,
            // since only success or failure is returned.
            if( s3 != null )
            {
                s3.Dispose();
                s3 = null;
            }

            sw.Stop();

            return isOK;
        }
        /// <summary>
        /// AmazonS3Exception例外内容表示用文字列返却
        /// </summary>
        /// <param name="aex">AmazonS3Exception例外</param>
        /// <returns>表示用文字列</returns>
        public string GetExceptionText( AmazonS3Exception aex )
        {
            // Maps known S3 error codes to text built from the title properties. Any other code
            // becomes the code plus the message, so code NoSuchBucket with message M gives
            // "NoSuchBucket (M)".
            if( aex.ErrorCode == "InvalidAccessKeyId" )
            {
                return "指定されている " + IDTitle + " が見つかりません。";
            }
            else if( aex.ErrorCode == "SignatureDoesNotMatch" )
            {
                return "指定されている " + KeyTitle + " が一致しません。";
            }
            else if( aex.ErrorCode == "InvalidBucketName" )
            {
                return "指定されている " + TargetNameTitle + " は不正です。\n使用出来ない文字が含まれていないか確認してください。";
            }
            else if( aex.ErrorCode == "BucketAlreadyExists" )
            {
                return "指定されている " + TargetNameTitle + " は他のユーザーで使用されているようです。";
            }
            else if( aex.ErrorCode == "AccessDenied" )
            {
                return "アクセスが拒否されました。";
            }

            return aex.ErrorCode + " (" + aex.Message + ")";
        }
        /// <summary>
        /// Writes an exception and each inner exception to Trace, with a header only for the
        /// outermost one and four more spaces of indent per level. HResult is printed as eight
        /// upper-case hex digits, so 255 shows as 0x000000FF.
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
            else if( ex.GetType() == typeof( AmazonS3Exception ) || ex.GetType() == typeof( AmazonServiceException ) )
            {
                AmazonServiceException aex = (AmazonServiceException)ex;
                Trace.WriteLine( prifixspace + "ErrorType : " + aex.ErrorType.ToString() );
                Trace.WriteLine( prifixspace + "ErrorCode : " + ( aex.ErrorCode != null ? aex.ErrorCode.ToString() : "null" ) );
                Trace.WriteLine( prifixspace + "StatusCode : " + aex.StatusCode.ToString() );
            }
            ExceptionDump( title, ex.InnerException, prifixspace + "    " );
        }
    }
}
