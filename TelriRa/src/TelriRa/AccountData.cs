using System;
using System.Security.Cryptography;
using System.Text;

namespace TelriRa
{
	/// <summary>
	/// 保存した認証情報の復号
	/// </summary>
	public static class AccountData
	{
		/// <summary>
		/// Base64 text of data protected for the current user (DPAPI) back to the plain text.
		/// Empty or unreadable text gives "".
		/// </summary>
		public static string Decrypt(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return "";
			}
			try
			{
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
			}
			catch (Exception)
			{
				return "";
			}
		}
	}
}
