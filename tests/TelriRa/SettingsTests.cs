/*
 * Tests how Config loads settings from the registry and from an ini beside the entry assembly. It
 * also covers how Config and Proxy set the https_proxy variable and the default WebProxy, how
 * account ids are read from registry subkeys, and the folder the installer creates. The
 * constructor calls Dispose, so each test starts with no settings key and no ini, and both are
 * removed again afterwards. Config and Proxy hold static state, so the proxy test switches its
 * proxies off again at the end.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using CalmeLix;
using Microsoft.Win32;
using TelriRa;
using Xunit;

namespace NasTools.Tests.TelriRa
{
    /// <summary>
    /// Settings from Mono's registry (HKCU\SOFTWARE\SYTEMEX\TelriRa) and from the ini beside the
    /// entry program (here the test runner), read through the Win32 stand-in library.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// The entry assembly here is the test runner, so the ini sits beside it with the same base
        /// name.
        /// </summary>
        readonly string ini = Path.ChangeExtension(Assembly.GetEntryAssembly().Location, "ini");

        public SettingsTests()
        {
            // Clearing before each test also removes anything left by a run that was aborted.
            Dispose();
        }

        public void Dispose()
        {
            // Passing false avoids an exception when the key is already absent.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Config.RegistryRoot, false);
            File.Delete(ini);
        }

        static void Setting(string section, string name, object value)
        {
            // The section name is appended directly to RegistryRoot, so "acct:12" becomes a subkey
            // name.
            using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Config.RegistryRoot + section))
                key.SetValue(name, value);
        }

        [Fact]
        public void LoadSettingsTakesTheIniOverTheRegistryAndMendsBadValues()
        {
            Setting("Settings", "DownloadsNumber", 7);
            Setting("Settings", "DownloadTimeout", 45);
            Setting("Settings", "ProxyUser", "regUser");
            Setting("Debug", "AWSAccessKeyID", "regKey");
            // The ini holds the password as Base64 of UTF-8 bytes protected with DPAPI for the
            // current user. LoadSettings has to unprotect it.
            string password = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes("secret"), null, DataProtectionScope.CurrentUser));
            // Lower-case section and key names, a trailing semicolon comment, a line that starts
            // with a semicolon, an out-of-range zero, an empty prefix and the value "1x" each test
            // one parsing rule.
            File.WriteAllText(ini, "[settings]\ndownloadsnumber = 3\nAccountLimit=0\nRootNamePrifix=\nProxyAddress=proxy.local ;company proxy\n"
                + "ProxyPassword=" + password + "\n; AzureStorageAccount=commented\n[Debug]\nAzureStorageAccount=;nothing\nEnbaleLocalPCAccount=1x\n");

            Config.LoadSettings();

            // The ini value 3 wins over the registry's 7. DownloadTimeout is absent from the ini,
            // so the registry's 45 stays.
            Assert.Equal(3, Config.DownloadsNumber);
            Assert.Equal(45, Config.DownloadTimeout);
            // A limit of 0 is replaced by 10, and an empty prefix by "nsb-".
            Assert.Equal(10, Config.AccountLimit);
            Assert.Equal("nsb-", Config.RootNamePrifix);
            Assert.Equal("proxy.local", Config.ProxyAddress);
            Assert.Equal("regUser", Config.ProxyUser);
            Assert.Equal("secret", Config.ProxyPassword);
            Assert.Equal("regKey", Config.AWSAccessKeyID);
            // After the equals sign there is only a comment, so the value is empty. The
            // commented-out line in settings does not count either.
            Assert.Equal("", Config.AzureStorageAccount);
            // "1x" still switches the LocalPC account on.
            Assert.True(Config.IsShowLocalPCAccount);

            File.WriteAllText(ini, "[Settings]\nDownloadsNumber=11\nProxyPassword=not-base64\nRootNamePrifix=bk-\n");
            Config.LoadSettings();
            // 11 is rejected and becomes 5, not the registry's 7. Text that is not Base64 leaves
            // the password empty instead of throwing.
            Assert.Equal(5, Config.DownloadsNumber);
            Assert.Equal("", Config.ProxyPassword);
            Assert.Equal("bk-", Config.RootNamePrifix);
        }

        [Fact]
        public void ProxyEnvironmentAndDefaultProxyFollowTheSettings()
        {
            Config.ProxyEnable = false;
            Config.SetProxyEnv();
            Assert.Null(Environment.GetEnvironmentVariable("https_proxy"));
            Config.ProxyEnable = true;
            Config.ProxyAddress = "proxy.local";
            Config.ProxyPort = 8080;
            Config.ProxyAuthEnable = false;
            Config.SetProxyEnv();
            // With authentication off, the variable is host:port with no scheme. With
            // authentication on, it becomes user:password@host:port.
            Assert.Equal("proxy.local:8080", Environment.GetEnvironmentVariable("https_proxy"));
            Config.ProxyAuthEnable = true;
            Config.ProxyUser = "u";
            Config.ProxyPassword = "p";
            Config.SetProxyEnv();
            Assert.Equal("u:p@proxy.local:8080", Environment.GetEnvironmentVariable("https_proxy"));
            Config.ProxyEnable = false;
            // Switching the proxy off again clears the variable for later tests in the same
            // process.
            Config.SetProxyEnv();

            Proxy.ProxyEnable = false;
            Assert.True(Proxy.SetDefaultProxy());
            // When disabled, the default proxy is still a WebProxy, but with no address.
            Assert.Null(((WebProxy)WebRequest.DefaultWebProxy).Address);
            Proxy.ProxyEnable = true;
            Proxy.ProxyAddress = "proxy.local";
            Proxy.ProxyPort = 8080;
            Proxy.ProxyAuthEnable = true;
            Proxy.ProxyUser = "u";
            // A password made only of whitespace leaves the credentials null even though
            // authentication is on.
            Proxy.ProxyPassword = " ";
            Assert.True(Proxy.SetDefaultProxy());
            var proxy = (WebProxy)WebRequest.DefaultWebProxy;
            Assert.Equal("http://proxy.local:8080/", proxy.Address.ToString());
            Assert.Null(proxy.Credentials);
            Proxy.ProxyPassword = "p";
            Assert.True(Proxy.SetDefaultProxy());
            Assert.Equal("u", ((NetworkCredential)((WebProxy)WebRequest.DefaultWebProxy).Credentials).UserName);
            // An address that cannot form a URI makes SetDefaultProxy return false and fills
            // LastErrorMessage.
            Proxy.ProxyAddress = "[bad";
            Assert.False(Proxy.SetDefaultProxy());
            Assert.NotEmpty(Proxy.LastErrorMessage);
            Proxy.ProxyEnable = false;
            Proxy.SetDefaultProxy();
        }

        [Fact]
        public void EnumAccountIDsReadsTheSubkeySuffixes()
        {
            Assert.Empty(AccountInfo.EnumAccountIDs());
            // The first enumeration returns nothing, yet leaves the settings root key in
            // existence.
            Assert.NotNull(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Config.RegistryRoot));
            Setting("acct:12", "x", 1);
            Setting("nocolon", "x", 1);
            // "acct:12" yields 12. A subkey without a colon yields 0.
            Assert.Equal(new[] { 0, 12 }, Sorted(AccountInfo.EnumAccountIDs()));
            Setting("acct:x", "x", 1);
            // One non-numeric suffix makes the whole enumeration empty.
            Assert.Empty(AccountInfo.EnumAccountIDs());
        }

        static int[] Sorted(int[] values)
        {
            // Sorts in place and returns the same array, so the comparison does not depend on
            // registry order.
            Array.Sort(values);
            return values;
        }

        [Fact]
        public void InstallerMakesAndRemovesTheAzcopyFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TelriRa");
            new Installer1().Install(new Hashtable());
            Assert.True(Directory.Exists(Path.Combine(folder, ".azcopy")));
            new Installer1().Uninstall(new Hashtable());
            // Uninstall removes the whole TelriRa folder, not just .azcopy.
            Assert.False(Directory.Exists(folder));
        }
    }
}
