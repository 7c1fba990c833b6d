/*
 * Loads the program's settings into static properties and builds the https_proxy environment
 * variable from the proxy settings. Each key is read first from the current user's registry branch
 * under RegistryRoot and then from an ini file beside the executable. The built-in default is
 * replaced by a registry value, and that value becomes the fallback for the ini lookup, so an ini
 * entry wins over the registry. SetProxyEnv reads properties that LoadSettings fills, so it should
 * be called after LoadSettings.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace TelriRa
{
	/// <summary>
	/// レジストリ/iniファイルに保存した設定
	/// </summary>
	public static class Config
	{
		// 設定を保存するレジストルートキー
		public const string RegistryRoot = @"SOFTWARE\SYTEMEX\TelriRa\";

		// ユーザー設定
		public static int AccountLimit { get; set; }                    // バックアップ対象のライセンス数
		public static string RootNamePrifix { get; set; }               // バックアップコンテナ名のプレフィックス
		public static int DownloadsNumber { get; set; } = DefaultDownloadsNumber;  // 最大ダウンロード数
		public static int DownloadTimeout { get; set; }                 // ダウンロード時のタイムアウト[s]
		public static int DownloadRetry { get; set; }                   // リストアファイルエラー時のリトライ回数
		public static bool ProxyEnable { get; set; } = false;           // プロキシ使用フラグ
		public static string ProxyAddress { get; set; } = "";           // プロキシアドレス
		public static int ProxyPort { get; set; } = -1;                 // プロキシポート
		public static bool ProxyAuthEnable { get; set; } = false;       // プロキシ認証フラグ
		public static string ProxyUser { get; set; } = "";              // プロキシ認証ユーザー
		public static string ProxyPassword { get; set; } = "";          // プロキシ認証パスワード
		public static int AzureDownloadBlockSizePercent { get; set; }   // Azureダウンロードブロックサイズ（バックアップをダウンロードするために利用）
		public static int AzureDownloadBlockMinSize { get; set; }       // Azureダウンロードブロックサイズ（バックアップをダウンロードするために利用）
		public static int AzureDownloadBlockMaxSize { get; set; }       // Azureダウンロードブロックサイズ（バックアップをダウンロードするために利用）

		/// <summary>
		/// Serves both as the initial value of DownloadsNumber and as the value restored when a
		/// loaded count falls outside 1 to 10.
		/// </summary>
		public const int DefaultDownloadsNumber = 5;

		// 以下開発者設定

		// ログアウトする
		// リストア処理後、リストア非対象PCをログアウトする。
		// 未指定時：ログアウトする
		// 0以外時：何もしない
		public static bool IsLogout { get; set; }

		// 自PCをリストア対象に表示する
		// リストア候補のPC一覧に自PCも含める
		// 未指定時：含めない
		// 0以外時：含める
		public static bool IsShowLocalPCAccount { get; set; }

		// AWSアクセスキーID
		public static string AWSAccessKeyID { get; set; }

		// AWSシークレットアクセスキー
		public static string AWSSecretAccessKey { get; set; }

		// Azureストレージアカウント名
		public static string AzureStorageAccount { get; set; } = null;

		// Azureストレージアクセスキー
		public static string AzureStorageAccessKey { get; set; } = null;

		// Amazon S3のエンドポイント（未指定時：Amazon S3）
		public static string AWSServiceURL { get; set; }

		// AzureのBlobエンドポイント（未指定時：Azure）
		public static string AzureBlobEndpoint { get; set; }

		// 動作計測ログ出力を行わない
		// 計測処理を無効化する。（比較を取りたい場合に使用）
		// なお、LOGOUT=0の場合、計測ログは出力を行わない。
		// 未指定時：計測処理を行う。
		// 0以外時：計測処理を行わない。
		public static bool IsPerformanceLogout { get; set; }

		#region iniファイル用P/Invoke

		/// <summary>
		/// Unicode entry points of the Win32 private profile API, so names, paths and values are
		/// passed as UTF-16 strings.
		/// </summary>
		[DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode)]
		internal static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

		[DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode)]
		internal static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

		#endregion

		/// <summary>
		/// 設定データのロード
		/// </summary>
		public static void LoadSettings()
		{
			// The settings file sits beside the executable with the extension swapped, e.g.
			// TelriRa.exe becomes TelriRa.ini.
			string inifile = Path.ChangeExtension(Assembly.GetEntryAssembly().Location, "ini");

			// ユーザー設定
			AccountLimit = GetSetting("Settings", "AccountLimit", 10, inifile);
			// An entry that holds only a comment, such as "; none", comes back empty from
			// GetSetting, which is why the length check follows.
			RootNamePrifix = GetSetting("Settings", "RootNamePrifix", "nsb-", inifile);
			if (RootNamePrifix.Length == 0)
			{
				// ファイルに何も記載が無い場合の対策
				RootNamePrifix = "nsb-";
			}
			// Example: a stored 12 fails the range check below and becomes 5, while a stored 0
			// already comes back as the default inside GetSetting.
			DownloadsNumber = GetSetting("Settings", "DownloadsNumber", DefaultDownloadsNumber, inifile);
			if (DownloadsNumber < 1 || 10 < DownloadsNumber)
			{
				// 設定不正値の修正
				DownloadsNumber = DefaultDownloadsNumber;
			}
			DownloadTimeout = GetSetting("Settings", "DownloadTimeout", 30, inifile);

			DownloadRetry = GetSetting("Settings", "DownloadRetry", 0, inifile);

			// Flags are read as integers, so any non-zero value, including a negative one, turns
			// them on.
			ProxyEnable = GetSetting("Settings", "ProxyEnable", 0, inifile) != 0;
			ProxyAddress = GetSetting("Settings", "ProxyAddress", "", inifile);
			ProxyPort = GetSetting("Settings", "ProxyPort", -1, inifile);
			ProxyAuthEnable = GetSetting("Settings", "ProxyAuthEnable", 0, inifile) != 0;
			ProxyUser = GetSetting("Settings", "ProxyUser", "", inifile);

			// The stored form is passed through AccountData.Decrypt, and the plain result is what
			// SetProxyEnv escapes into the proxy URL.
			ProxyPassword = AccountData.Decrypt(GetSetting("Settings", "ProxyPassword", "", inifile));

			AzureDownloadBlockSizePercent = GetSetting("Settings", "AzureDownloadBlockSizePercent", 5, inifile);
			AzureDownloadBlockMinSize = GetSetting("Settings", "AzureDownloadBlockMinSize", 256, inifile);
			AzureDownloadBlockMaxSize = GetSetting("Settings", "AzureDownloadBlockMaxSize", 5120, inifile);

			// 開発者設定
			IsLogout = GetSetting("Debug", "Logout", 0, inifile) != 0;
			// The key is looked up under exactly this spelling, so an entry written any other way
			// is not found.
			IsShowLocalPCAccount = GetSetting("Debug", "EnbaleLocalPCAccount", 0, inifile) != 0;
			AWSAccessKeyID = GetSetting("Debug", "AWSAccessKeyID", "", inifile);
			AWSSecretAccessKey = GetSetting("Debug", "AWSSecretAccessKey", "", inifile);
			AzureStorageAccount = GetSetting("Debug", "AzureStorageAccount", "", inifile);
			AzureStorageAccessKey = GetSetting("Debug", "AzureStorageAccessKey", "", inifile);
			AWSServiceURL = GetSetting("Debug", "AWSServiceURL", "", inifile);
			AzureBlobEndpoint = GetSetting("Debug", "AzureBlobEndpoint", "", inifile);
			IsPerformanceLogout = GetSetting("Debug", "PerformanceLogout", 0, inifile) != 0;
		}

		/// <summary>
		/// プロキシ設定環境変数の構築
		/// </summary>
		public static void SetProxyEnv()
		{
			// プロキシアドレスの取得
			string proxyAddr = string.Empty;

			//プロキシを使用する設定の場合
			if (Config.ProxyEnable)
			{
				// プロキシ認証する設定の場合
				if (Config.ProxyAuthEnable)
				{
					// Escaping stops characters such as '@' or ':' in the credentials from
					// splitting the URL. Example: user a@b, password p:q, host px and port 8080
					// give a%40b:p%3Aq@px:8080.
					proxyAddr = string.Format("{0}:{1}@{2}:{3}",
											  Uri.EscapeDataString(Config.ProxyUser), Uri.EscapeDataString(Config.ProxyPassword), Config.ProxyAddress,
											  Config.ProxyPort);
				}
				else
				{
					// No scheme is added, so the result has the form host:port. When ProxyEnable
					// is off, proxyAddr stays empty, and setting the variable to an empty string
					// removes it from the process environment.
					proxyAddr = string.Format("{0}:{1}", Config.ProxyAddress, Config.ProxyPort);
				}
			}

			// プロキシアドレスの設定 スペース区切りで複数指定可能
			Environment.SetEnvironmentVariable("https_proxy", proxyAddr);
		}

		/// <summary>
		/// 設定の取得
		/// </summary>
		/// <param name="section">セクション名</param>
		/// <param name="key">キー名</param>
		/// <param name="def">デフォルト値</param>
		/// <returns>値</returns>
		private static int GetSetting(string section, string key, int def, string inifile)
		{
			// The result is def, replaced by the registry DWORD, then by the ini entry. A final 0
			// maps back to def, so a setting can't be forced to 0 when its default is non-zero.
			// Example: def 30 and registry 60 with no ini entry give 60, and an ini entry of 0
			// gives 30.
			int value = def;

			// レジストリから値を取得
			RegistryKey regkey = null;
			try
			{
				regkey = Registry.CurrentUser.OpenSubKey(RegistryRoot + section, false);
				if (regkey != null)
				{
					// A missing value makes the cast fail on null, and so does a value of another
					// registry type. The empty catch then leaves value unchanged.
					value = (int)regkey.GetValue(key);
				}
			}
			catch (Exception) { }
			finally
			{
				if (regkey != null)
				{
					regkey.Close();
				}
			}

			// iniファイルから値を取得
			value = (int)GetPrivateProfileInt(section, key, value, inifile);

			// 取得できなかった場合はデフォルトを返す
			return value == 0 ? def : value;
		}

		/// <summary>
		/// 設定の取得
		/// </summary>
		/// <param name="section">セクション名</param>
		/// <param name="key">キー名</param>
		/// <param name="def">デフォルト値</param>
		/// <returns>値</returns>
		private static string GetSetting(string section, string key, string def, string inifile)
		{
			// Uses the same precedence as the integer overload, but an empty result is returned as
			// is rather than replaced by def.
			string value = def;

			// レジストリから値を取得
			RegistryKey regkey = null;
			try
			{
				regkey = Registry.CurrentUser.OpenSubKey(RegistryRoot + section, false);
				if (regkey != null)
				{
					value = (string)regkey.GetValue(key);
				}
			}
			catch (Exception) { }
			finally
			{
				if (regkey != null)
				{
					regkey.Close();
				}
			}

			// iniファイルから値を取得
			StringBuilder buf = new StringBuilder(1024);
			// The ini value, or the registry-derived default when the key is absent, is copied
			// into a 1024-character buffer, so longer values come back truncated.
			GetPrivateProfileString(section, key, value, buf, (uint)buf.Capacity, inifile);
			value = buf.ToString();

			// 変換バッファに指定文字列があったらそこで打ち切る
			int pos = value.IndexOf(";");
			// Text from the first ';' onward is treated as a comment. Example: "nsb- ; old"
			// becomes "nsb-" and ";x" becomes empty. Values without ';' are not trimmed.
			if(pos != -1)
			{
				if(pos == 0)
					value = "";
				else
					value = value.Substring( 0, pos ).Trim();
			}

			return value;
		}
	}
}
