using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using Xunit;

namespace NasTools.Tests.LNMNTSVS
{
    /// <summary>
    /// Runs as root inside a network namespace of its own (tests/run): the service's two adapters
    /// are veth ends a1 and a2, whose peers b1 and b2 sit in a second namespace, so that taking a
    /// peer down takes the carrier of its end away.
    /// </summary>
    [Trait("Category", "NetNs")]
    public class NetworkMonitorTests : IDisposable
    {
        const string Peer = "nastest-peer";

        public NetworkMonitorTests()
        {
            Sh("ip netns del " + Peer + " 2>/dev/null; ip link del a1 2>/dev/null; ip link del a2 2>/dev/null; ip netns add " + Peer
                // a2 has the lower MAC: it is LAN port 1 although the system lists it second.
                + " && ip link add a1 address 02:00:00:00:00:02 type veth peer name b1"
                + " && ip link add a2 address 02:00:00:00:00:01 type veth peer name b2"
                + " && ip link set b1 netns " + Peer + " && ip link set b2 netns " + Peer
                + " && ip link set a1 up && ip link set a2 up && ip netns exec " + Peer + " sh -c 'ip link set b1 up; ip link set b2 up'");
            Thread.Sleep(500);
        }

        public void Dispose()
        {
            Sh("ip link del a1; ip link del a2; ip netns del " + Peer);
        }

        static void Sh(string command)
        {
            using (Process p = Process.Start(new ProcessStartInfo("sh", "-c \"" + command + "\"") { UseShellExecute = false }))
                p.WaitForExit();
        }

        static void Peers(string state, params string[] names)
        {
            foreach (string name in names)
                Sh("ip netns exec " + Peer + " ip link set " + name + " " + state);
        }

        static void Settings(int interval, int ctrlBit)
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Velrito\Applications\VelritoNas\LUCTLSVS"))
            {
                k.SetValue("LanChkInterval", interval);
                k.SetValue("CtrlBit", ctrlBit);
            }
        }

        /// <summary>Starts the service as the service host does, runs the action, and returns what reached the pipe by then.</summary>
        static string Run(Action whileRunning, int listenMs, bool serve = true)
        {
            var service = new global::LNMNTSVS.LNMNTSVS();
            var received = new StringBuilder();
            var server = new NamedPipeServerStream(serve ? @"unitctrlsvc\VelritoDefaultPipeName" : "nastest-unused", PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var listener = Task.Run(() => {
                try {
                    while (true) {
                        server.WaitForConnection();
                        lock (received) received.Append(new StreamReader(server, Encoding.GetEncoding("shift_jis")).ReadToEnd());
                        server.Disconnect();
                    }
                } catch (Exception) { }
            });
            Invoke(service, "OnStart", new object[] { new string[0] });
            try {
                whileRunning();
                Thread.Sleep(listenMs);
            } finally {
                try { Invoke(service, "OnStop", null); } catch (TargetInvocationException) { } // Mono lacks RequestAdditionalTime
                // The 2 seconds OnStop asks for, so that its watchers stop before the next test
                // remakes the adapters (they would see that as a disconnect and alert into its pipe).
                Thread.Sleep(2500);
                server.Dispose();
            }
            lock (received) return received.ToString();
        }

        static void Invoke(object service, string method, object[] args)
        {
            typeof(global::LNMNTSVS.LNMNTSVS).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }

        [Fact]
        public void PortDownForTheIntervalSendsItsAlertLowerMacBeingPort1()
        {
            Settings(2, 0x30);
            Assert.Equal("LANポート1の接続断\n1\n0\n", Run(() => { Thread.Sleep(1500); Peers("down", "b2"); }, 5000));
        }

        [Fact]
        public void AlertWithNoPipeServerGoesToTheEventLog()
        {
            Settings(2, 0x30);
            string log = Path.Combine(Path.GetTempPath(), "eventlog");
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + log);
            Run(() => {
                Thread.Sleep(1500);
                Peers("down", "b2");
                for (int i = 0; i < 12 && !Directory.Exists(Path.Combine(log, "Application")); i++) Thread.Sleep(1000);
            }, 500, false);
            string entry = File.ReadAllText(Directory.GetFiles(Path.Combine(log, "Application"))[0]);
            Assert.Contains("Source: LNMNTSVS", entry);
            Assert.Contains("エラーが発生しました", entry);
        }

        [Fact]
        public void ReconnectWithinTheIntervalCancelsTheAlert()
        {
            Settings(4, 0x30);
            Assert.Equal("", Run(() => { Thread.Sleep(1500); Peers("down", "b1"); Thread.Sleep(1500); Peers("up", "b1"); }, 5000));
        }

        [Fact]
        public void CtrlBitDecidesWhichPortAlerts()
        {
            Settings(2, 0x20);
            Assert.Equal("LANポート2の接続断\n1\n0\n", Run(() => { Thread.Sleep(1500); Peers("down", "b1", "b2"); }, 5000));
        }

        [Fact]
        public void PortDownAtStartIsTimedFromTheStart()
        {
            Settings(2, 0x30);
            Peers("down", "b1");
            Thread.Sleep(500);
            Assert.Equal("LANポート2の接続断\n1\n0\n", Run(() => { }, 3500));
        }
    }
}
