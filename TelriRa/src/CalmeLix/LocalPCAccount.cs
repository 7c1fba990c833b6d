/*
 * Implements IAccount for backups on the local PC without making any connection. Every login
 * succeeds with a new plain object, CreateRoot reports success without touching the disk, and no
 * ID or key is asked for. LoginAsync is the only call that can fail, and only by being cancelled.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using System.Threading;
using System.Xml.Serialization;

namespace CalmeLix
{
    [Serializable]
    public class LocalPCAccount : IAccount
    {
        public AccountTypes Type { get; } = AccountTypes.LocalPC;
        public string AccountTitle { get => AccountTypes.LocalPC.DisplayName(); }
        public string IDTitle { get => ""; }
        public string KeyTitle { get => ""; }
        public string TargetNameTitle { get => "バックアップ先フォルダー"; }
        public string RootTitle { get => "ドライブ"; }
        public int IDMaxLength { get => 0; }
        public int KeyMaxLength { get => 0; }
        public int TargetNameMaxLength { get => 255; }
        public string ID { get; set; } = "";
        public string Key { get; set; } = "";
        public string TargetName { get; set; } = "";
        public string RootPrifix { get; set; } = "";

        [NonSerialized]
        private string _LastErrorMessage = "";
        public string LastErrorMessage { get { return _LastErrorMessage; } }

        public LocalPCAccount( )
        {
        }
        /// <summary>
        /// Copies TargetName, ID and Key; RootPrifix keeps its empty default.
        /// </summary>
        public LocalPCAccount( IAccount src )
        {
            TargetName = src.TargetName;
            ID = src.ID;
            Key = src.Key;
        }
        public object LoginUI()
        {
            return new Object();
        }
        public object LoginUI( List<string> listRoots )
        {
            return new Object();
        }
        public object Login( CancellationTokenSource cancel = null )
        {
            return new Object();
        }
        /// <summary>
        /// Polls the token ten times at 100 ms intervals on a pool thread, so it finishes after
        /// about one second or soon after cancellation. It returns null if cancellation was
        /// requested by the end, and cancel must not be null.
        /// </summary>
        public async Task<object> LoginAsync( CancellationTokenSource cancel )
        {
            object result = null;
            await Task.Run( () =>
                {
                    for( int i = 0; i < 10; i++ )
                    {
                        if( cancel.IsCancellationRequested ) break;
                        Thread.Sleep( 100 );
                    }
                    if( cancel.IsCancellationRequested == false )
                    {
                        result = new Object();
                    }
                });
            return result;
        }
        /// <summary>
        /// Only clears the caller's reference; there is nothing to release.
        /// </summary>
        public void Logout( ref object obj )
        {
            obj = null;
        }
        /// <summary>
        /// ローカルドライブ上にコンテナーを作る
        /// </summary>
        /// <param name="root">作成するコンテナー</param>
        /// <returns>成功/失敗</returns>
        public bool CreateRoot( string root, string createBucketRegion = "" )
        {
            return true;
        }
    }
}
