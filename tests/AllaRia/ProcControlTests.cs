/*
 * These tests load the AllaRia snap-in through ManagementConsoleHost.Load, which finds the class
 * marked with SnapInSettings, builds the root node's default view and its control, and hands back
 * that view; the control is then put in a shown Form. Each test writes registry values under one
 * key and shell scripts standing in as tool programs under /VelritoNas, then checks which links
 * and icons are Visible or what their text is. The constructor and Dispose both remove the key and
 * the folder, and xUnit makes a new instance for each test, so every test starts with no settings
 * and no tools.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AllaRia;
using Microsoft.ManagementConsole;
using Microsoft.Win32;
using Xunit;

namespace NasTools.Tests.AllaRia
{
    /// <summary>
    /// The snap-in as the console stand-in loads it. The settings are Mono's registry (as root) and
    /// the tools are files under /VelritoNas (the system folder is empty under Mono).
    /// </summary>
    public class ProcControlTests : IDisposable
    {
        const string Key = @"SOFTWARE\Wow6432Node\Velrito\Applications\VelritoNas\OEMSETTINGS";
        const string Tools = "/VelritoNas";
        Form window;

        public ProcControlTests()
        {
            // Clearing first removes whatever an earlier run left behind; window is still null at
            // this point.
            Dispose();
        }

        public void Dispose()
        {
            if (window != null) window.Dispose();
            // Passing false for throwOnMissingSubKey keeps the cleanup from throwing when the key
            // is absent.
            Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            if (Directory.Exists(Tools)) Directory.Delete(Tools, true);
        }

        static void Settings(params object[] nameValues)
        {
            // Arguments come as name, value pairs: Settings("A", 1, "B", "x") sets A to 1 and B to
            // "x".
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Key))
                for (int i = 0; i < nameValues.Length; i += 2)
                    k.SetValue((string)nameValues[i], nameValues[i + 1]);
        }

        /// <summary>
        /// Each script appends one "started" line to marker when run, so the number of lines counts
        /// launches; the default /dev/null throws the line away. The chmod is needed because the
        /// snap-in starts the file as a program.
        /// </summary>
        static void Tool(string relativePath, string marker = "/dev/null")
        {
            string path = Path.Combine(Tools, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\necho started >> " + marker + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
        }

        /// <summary>
        /// The control is put on a shown form because a WinForms control reports Visible as false
        /// while its parent is hidden, which would make every visibility check fail.
        /// </summary>
        FormView Load(out SnapIn snapIn)
        {
            FormView view = ManagementConsoleHost.Load(typeof(ProcControl).Assembly, out snapIn);
            window = new Form();
            window.Controls.Add(view.Control);
            window.Show();
            return view;
        }

        Control Shown()
        {
            SnapIn snapIn;
            return Load(out snapIn).Control;
        }

        static bool Visible(Control panel, string name)
        {
            // Find searches nested controls, and Single demands exactly one match, so a renamed or
            // duplicated control fails the test.
            return panel.Controls.Find(name, true).Single().Visible;
        }

        [Fact]
        public void SnapInRootNodeIsNamedFromTheRegistryOrTheDefaultAndItsViewHoldsTheControl()
        {
            SnapIn snapIn;
            FormView view = Load(out snapIn);
            Assert.Equal("ロジテックツール", snapIn.RootNode.DisplayName);
            Assert.IsType<ProcControl>(view.Control);
            Assert.Equal("ロジテックツール Ver 4.72", view.Control.Controls.Find("lblAppDescription", true).Single().Text);
            // Load replaces window without disposing the old one, so the first form is disposed
            // here before the second load.
            window.Dispose();

            Settings("VelritoToolName", "テストツール");
            Load(out snapIn);
            Assert.Equal("テストツール", snapIn.RootNode.DisplayName);
        }

        [Fact]
        public void EachToolIsShownOnlyWhenItsProgramExists()
        {
            Tool("LMailSet.exe");
            Tool(@"BrabenexBackup/BrabenexBackup.exe");
            Control panel = Shown();
            Assert.True(Visible(panel, "lnkMailSet") && Visible(panel, "picMailSet"));
            Assert.False(Visible(panel, "lnkPowerSet") || Visible(panel, "picPowerSet"));
            Assert.False(Visible(panel, "lnkBackupHddFormat"));        // its TalreTix.exe is missing
            window.Dispose();

            // The format entry appears only once TalreTix.exe sits beside BrabenexBackup.exe.
            Tool(@"BrabenexBackup/TalreTix.exe");
            panel = Shown();
            Assert.True(Visible(panel, "lnkBackupHddFormat") && Visible(panel, "picBackupHddFormat"));
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(1, false)]
        [InlineData(2, false)]      // detected: neither program is installed here
        public void OptionalEntriesFollowLtAddAppItemMenu(int mode, bool shown)
        {
            // The mode is passed as an int, so SetValue stores it as a DWORD.
            Settings("LtAddAppItemMenu", mode);
            Control panel = Shown();
            Assert.Equal(shown, Visible(panel, "lnkServers"));
            Assert.Equal(shown, Visible(panel, "linkVault") && Visible(panel, "picVault"));
        }

        [Fact]
        public void SupportEntryFollowsItsSettings()
        {
            Settings("LtMenuSupportTitle", "サポート窓口");
            Control panel = Shown();
            Assert.True(Visible(panel, "lnkSupport") && Visible(panel, "picSupport"));
            Assert.Equal("サポート窓口", panel.Controls.Find("lnkSupport", true).Single().Text);
            window.Dispose();

            // A value of 0 hides the entry even though the title from the first half of the test
            // is still set.
            Settings("LtMenuSupportEnable", 0);
            panel = Shown();
            Assert.False(Visible(panel, "lnkSupport") || Visible(panel, "picSupport"));
        }

        [Fact]
        public void ClickingAToolsLinkOrIconStartsItsProgram()
        {
            // GetTempFileName creates the file empty, so ReadAllLines works before any launch.
            string marker = Path.GetTempFileName();
            Tool("LPowerSet.exe", marker);
            Control panel = Shown();
            var link = (LinkLabel)panel.Controls.Find("lnkPowerSet", true).Single();
            // OnLinkClicked and OnClick are protected, so reflection is used to raise the same
            // click handlers a user would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel.Controls.Find("picPowerSet", true).Single(), new object[] { EventArgs.Empty });
            // The programs start asynchronously, so this polls up to 50 times at 100 ms (5
            // seconds) until both launches have written their line; exactly two lines proves the
            // link and the icon each started it once.
            for (int i = 0; i < 50 && File.ReadAllLines(marker).Length < 2; i++) Thread.Sleep(100);
            Assert.Equal(2, File.ReadAllLines(marker).Length);
            File.Delete(marker);
        }
    }
}
