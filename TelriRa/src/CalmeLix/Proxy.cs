/*
 * Holds proxy settings in static properties and applies them process-wide by setting
 * WebRequest.DefaultWebProxy, reporting failure through LastErrorMessage.
 */
using System;
using System.Diagnostics;

namespace CalmeLix
{
    public class Proxy
    {
        public static bool ProxyEnable { get; set; } = false;
        public static string ProxyAddress { get; set; } = "";
        /// <summary>
        /// -1 means no port, and any negative port disables the proxy in SetDefaultProxy.
        /// </summary>
        public static int ProxyPort { get; set; } = -1;
        public static bool ProxyAuthEnable { get; set; } = false;
        public static string ProxyUser { get; set; } = "";
        public static string ProxyPassword { get; set; } = "";

        [NonSerialized]
        private static string _LastErrorMessage = "";
        public static string LastErrorMessage { get { return _LastErrorMessage; } }

        /// <summary>
        /// システム共通でプロキシ設定を有効にする
        /// </summary>
        /// <returns>成功/失敗</returns>
        public static bool SetDefaultProxy()
        {
            _LastErrorMessage = "";
            // Any of these three conditions installs an empty WebProxy, which has no address, so
            // requests go direct; this path always returns true.
            if( ProxyEnable == false || string.IsNullOrWhiteSpace( ProxyAddress ) == true || ProxyPort < 0 )
            {
                // 無効
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy();
                return true;
            }
            try
            {
                var wp = new System.Net.WebProxy( ProxyAddress, ProxyPort );
                // Credentials are attached only when authentication is on and both the user and
                // the password are non-blank; otherwise the proxy is used without them.
                if( ProxyAuthEnable == true && string.IsNullOrWhiteSpace( ProxyUser ) == false && string.IsNullOrWhiteSpace( ProxyPassword ) == false )
                {
                    //資格情報
                    wp.Credentials = new System.Net.NetworkCredential( ProxyUser, ProxyPassword );
                }
                System.Net.WebRequest.DefaultWebProxy = wp;
            }
            catch( System.Exception ex )
            {
                Trace.WriteLine( "プロキシ設定失敗(" + ex.ToString() + ")" );
                _LastErrorMessage = ex.ToString();
                return false;
            }
            return true;
        }
    }
}
