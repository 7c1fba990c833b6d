using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace CalmeLix
{
    /// <summary>
    /// アカウント種別
    /// </summary>
    public enum AccountTypes
    {
        // Amazon S3
        AmazonS3,
        // Microsoft Azure
        MSAzure,
        // ローカルPCバックアップ
        LocalPC
    }
    /// <summary>
    /// ホスティング先のアカウント情報インターフェース
    /// </summary>
    public interface IAccount
    {
        /// <summary>
        /// Fixed per implementing class. Account.CopyAccount switches on it.
        /// </summary>
        AccountTypes Type { get; }
        string AccountTitle { get; }
        string IDTitle { get; }
        string KeyTitle { get; }
        string TargetNameTitle { get; }
        string RootTitle { get; }

        /// <summary>
        /// A length of 0 means the field is not used by that account type.
        /// </summary>
        int IDMaxLength { get; }
        int KeyMaxLength { get; }
        int TargetNameMaxLength { get; }

        string ID { get; set; }
        string Key { get; set; }
        string TargetName { get; set; }
        /// <summary>
        /// Name prefix used to filter the roots listed by LoginUI(List).
        /// </summary>
        string RootPrifix { get; set; }

        /// <summary>
        /// UIを出してログイン情報を作る
        /// </summary>
        object LoginUI();
        /// <summary>
        /// UIを出してログイン情報を作る
        /// </summary>
        /// <param name="listRoots">root情報格納用リストへの参照</param>
        object LoginUI( List<string> listRoots );
        /// <summary>
        /// ログイン
        /// </summary>
        /// <param name="cancel">キャンセル処理</param>
        /// <returns>ログインオブジェクト</returns>
        object Login( CancellationTokenSource cancel = null );
        /// <summary>
        /// ログイン
        /// </summary>
        /// <param name="cancel">キャンセル処理</param>
        /// <returns>ログインオブジェクト</returns>
        Task<object> LoginAsync( CancellationTokenSource cancel );
        /// <summary>
        /// ログアウトする
        /// </summary>
        /// <param name="obj">ログインオブジェクト</param>
        void Logout( ref object obj );
        /// <summary>
        /// 指定したコンテナー/バケットを作る
        /// </summary>
        /// <param name="root">作成するコンテナー/バケットの名前</param>
        /// <param name="createBucketRegion">作成を行うリージョン情報</param>
        /// <returns>成功/失敗</returns>
        bool CreateRoot( string root, string createBucketRegion = "" );

        ///<summary>
        ///最終エラーメッセージ
        ///</summary>
        string LastErrorMessage { get; }
    }
}
