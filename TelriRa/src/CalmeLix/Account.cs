/*
 * Maps each AccountTypes value to a display name and builds IAccount objects by type, either fresh
 * with a root prefix or as a copy of another account's settings. The S3 and Azure accounts take
 * the prefix, and the local account has none.
 */
using System;
using System.Collections.Generic;

namespace CalmeLix
{
    public static class AccountTypesExtension
    {
        private static Dictionary<AccountTypes,string> AccountTypesText = new Dictionary<AccountTypes, string>()
        {
            { AccountTypes.AmazonS3,"Amazon S3"},
            { AccountTypes.MSAzure,"Microsoft Azure"},
            { AccountTypes.LocalPC,"ローカルバックアップ"}
        };
        /// <summary>
        /// アカウント名の表示名返却
        /// </summary>
        /// <param name="type">アカウント名指定</param>
        /// <returns>表示名</returns>
        public static string DisplayName( this AccountTypes type )
        {
            // Indexing the dictionary throws KeyNotFoundException for a value not listed above,
            // such as an integer cast to AccountTypes.
            return AccountTypesText[type];
        }
    }

    public static class Account
    {
        /// <summary>
        /// アカウントを作成する
        /// </summary>
        /// <param name="type">アカウント種別</param>
        /// <returns>指定によるアカウント生成</returns>
        public static IAccount CreateAccount( AccountTypes type , string rootprifix )
        {
            switch( type )
            {
                case AccountTypes.AmazonS3:
                    return new AmazonS3Account( rootprifix );
                case AccountTypes.MSAzure:
                    return new MSAzureAccount( rootprifix );
                case AccountTypes.LocalPC:
                    return new LocalPCAccount();
            }
            // Reached only for a type the switch doesn't list, so the caller gets null rather than
            // an exception.
            return null;
        }
        /// <summary>
        /// 設定データからアカウント情報を生成する
        /// </summary>
        /// <param name="src">設定データ</param>
        /// <returns>指定によるアカウント生成</returns>
        public static IAccount CopyAccount( IAccount src )
        {
            // Picks the copy constructor by src.Type, so src must not be null. Each copies ID, Key
            // and TargetName, and the S3 and Azure ones also copy RootPrifix.
            switch( src.Type )
            {
                case AccountTypes.AmazonS3:
                    return new AmazonS3Account( src );
                case AccountTypes.MSAzure:
                    return new MSAzureAccount( src );
                case AccountTypes.LocalPC:
                    return new LocalPCAccount( src );
            }
            return null;
        }
    }
}
