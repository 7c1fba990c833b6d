/*
 * Watches two network ports through WMI media connect and disconnect events and, when a port stays
 * unable to communicate for a configured interval, sends a notice over a named pipe. Run takes the
 * first two adapters that report a MAC address, calls the one with the smaller MAC port 1, arms a
 * one-shot timer for any port already down and then waits until RequestStop. Disconnect events
 * re-read the port status and start that port's timer; connect events stop it once the status
 * recovers. When a timer fires, the CtrlBit registry value decides whether the notice for that
 * port is sent.
 */
using System;
using System.ServiceProcess;
using System.Diagnostics;
using System.Configuration.Install;
using System.Text;
using System.Management;
using Microsoft.Win32;
using System.Timers;
using System.IO;
using System.IO.Pipes;

using System.Threading;

namespace LNMNTSVS {
    public class NetworkMonitor {
        /// <summary>
        /// Snapshot of one adapter: its WMI Name, MAC string and NetConnectionStatus code.
        /// </summary>
        private struct MacAddSet {
            public string name;
            public string macaddress;
            public ushort linkstatus;
        };
        /// <summary>
        /// Set by RequestStop on the service thread and polled by Run on the monitor thread, hence
        /// volatile.
        /// </summary>
        volatile bool _shouldStop;
        System.Timers.Timer lan1Timer;
        System.Timers.Timer lan2Timer;
        /// <summary>
        /// Port identities set once by Run; the event handlers match incoming InstanceName values
        /// against these names and refresh linkstatus.
        /// </summary>
        MacAddSet lan1 = new MacAddSet();
        MacAddSet lan2 = new MacAddSet();

        public NetworkMonitor() {
            _shouldStop = false;
        }

        // ネットーワークの状態取得
        private ushort GetNetStatus(int lanType) {
            //対象のネットワークアダプタを絞る
            MacAddSet[] mas = new MacAddSet[2]{new MacAddSet(), new MacAddSet()}; //MACアドレス格納用
            // The port order is rebuilt on every call rather than read from lan1 and lan2, so the
            // status reflects the adapters as WMI reports them now.
            MacAddSet sortedLANPort1 = new MacAddSet(); //Lan_Port_1
            MacAddSet sortedLANPort2 = new MacAddSet(); //Lan_Port_2

            // ローカルコンピュータのすべてのネットワークアダプタを取得
            ManagementObjectSearcher mos = new ManagementObjectSearcher(LNMNTConst.QUERY_MACADDRESS);
            ManagementObjectCollection moc = mos.Get();

            int i = 0;
            foreach (ManagementObject mo in moc)
            {
                // Only the first two adapters in WMI enumeration order are kept; any further
                // adapters are ignored.
                if (i >= mas.Length) break;
                mas[i].name = mo[LNMNTConst.QUERY_MAC_VAL_NAME].ToString();
                mas[i].macaddress = mo[LNMNTConst.QUERY_MAC_VAL_MACADDRESS].ToString();
                // An adapter that reports no status reads as 0 (未接続).
                mas[i].linkstatus = Convert.ToUInt16(mo[LNMNTConst.QUERY_MAC_VAL_NETSTATUS]);
                i++;
            }
            moc.Dispose();
            mos.Dispose();

            //MACアドレスの小さいほうをLANポート1とする
            if(mas[0].macaddress.CompareTo(mas[1].macaddress) > 0) {
                // Reached when the first adapter's MAC sorts after the second, e.g.
                // 00:11:22:33:44:66 against 00:11:22:33:44:55, so the second adapter becomes port
                // 1.
                sortedLANPort1.name = mas[1].name;
                sortedLANPort1.macaddress = mas[1].macaddress;
                sortedLANPort1.linkstatus = mas[1].linkstatus;
                sortedLANPort2.name = mas[0].name;
                sortedLANPort2.macaddress = mas[0].macaddress;
                sortedLANPort2.linkstatus = mas[0].linkstatus;
            }
            else {
                sortedLANPort1.name = mas[0].name;
                sortedLANPort1.macaddress = mas[0].macaddress;
                sortedLANPort1.linkstatus = mas[0].linkstatus;
                sortedLANPort2.name = mas[1].name;
                sortedLANPort2.macaddress = mas[1].macaddress;
                sortedLANPort2.linkstatus = mas[1].linkstatus;
            }

            // lanType 1 selects port 1; any other value, not only 2, selects port 2.
            if(lanType == 1) {
                return sortedLANPort1.linkstatus;
            }
            else {
                return sortedLANPort2.linkstatus;
            }
        }

        //通信不能状態判定
        private bool IsDisabledConnect(ushort status) {
            // Only these four codes count as unable to communicate; every other code, including
            // values not listed, is treated as usable.
            switch(status) {
                case 0:  //未接続
                case 3:  //メディア未接続
                case 5:  //動作不安定
                case 7:  //低電力状態（D3コールドスタンバイ）
                    return true;
            }
            return false;
        }

        //レジストリ設定読み込み
        private void TimerInit() {
            // The model key is opened only to choose between the two LUCTLSVS paths; none of its
            // values are read.
            RegistryKey kp = Registry.LocalMachine;
            RegistryKey km = Registry.LocalMachine.OpenSubKey(LNMNTConst.NASTOOL_MODEL_REGKEY, false);
            //NASTOOL_MODEL_REGKEY_NAME は取っていない

            if (km == null) {
                kp = kp.OpenSubKey(LNMNTConst.REG_LUCTLSVS_PATH_L, false);	//LUC
            }else {
                kp = kp.OpenSubKey(LNMNTConst.REG_LUCTLSVS_PATH_N, false);	//N
            }

            // LanChkInterval is in seconds and falls back to 60 when the key or value is missing,
            // so 30 gives a 30000 ms timer and the default gives 60000 ms.
            int timerInterval = (kp != null ? (int)kp.GetValue(LNMNTConst.REG_LUCTLSVS_CHKINTERVAL, 60) : 60) * 1000;

            if (kp != null) kp.Close();
            if (km != null) km.Close();

            lan1Timer = new System.Timers.Timer();
            lan1Timer.Enabled = false;
            // One-shot: each timer fires once after being enabled and stays off until a disconnect
            // event or Run enables it again.
            lan1Timer.AutoReset = false;
            lan1Timer.Interval = timerInterval;
            lan1Timer.Elapsed += new ElapsedEventHandler(OnTimerLan1);

            lan2Timer = new System.Timers.Timer();
            lan2Timer.Enabled = false;
            lan2Timer.AutoReset = false;
            lan2Timer.Interval = timerInterval;
            lan2Timer.Elapsed += new ElapsedEventHandler(OnTimerLan2);
        }

        //LAN1経過通知。電光掲示板へイベント発行
        private void OnTimerLan1(Object source, ElapsedEventArgs e) {
            // CtrlBit is read at every firing, so a registry change applies to the next notice
            // without a service restart.
            lan1Timer.Enabled = false;
            RegistryKey kp = Registry.LocalMachine;
            RegistryKey km = Registry.LocalMachine.OpenSubKey(LNMNTConst.NASTOOL_MODEL_REGKEY, false);
            if (km == null) {
                kp = kp.OpenSubKey(LNMNTConst.REG_LUCTLSVS_PATH_L, false);	//LUC
            }else {
                kp = kp.OpenSubKey(LNMNTConst.REG_LUCTLSVS_PATH_N, false);	//N
            }

            // Bit 0x10 enables port 1 notices: CtrlBit 0x30 sends for both ports, 0x20 only for
            // port 2, and a missing value or key sends none.
            int ctrlbitLan1 = 0x0000010;
            int ctrlbit = kp != null ? (int)kp.GetValue(LNMNTConst.REG_LUCTLSVS_CTRLBIT, 0) : 0;

            if (kp != null) kp.Close();
            if (km != null) km.Close();

            if((ctrlbit & ctrlbitLan1) > 0) {
                // Sent as three newline-terminated lines: the text, then 1, then 0.
                string SendMsg = "LANポート1の接続断\n1\n0\n";
                SendPipe(SendMsg);
            }
        }

        private void OnTimerLan2(Object source, ElapsedEventArgs e) {
            lan2Timer.Enabled = false;
            RegistryKey kp = Registry.LocalMachine;
            RegistryKey km = Registry.LocalMachine.OpenSubKey(LNMNTConst.NASTOOL_MODEL_REGKEY, false);
            if (km == null) {
                kp = kp.OpenSubKey(LNMNTConst.REG_LUCTLSVS_PATH_L, false);	//LUC
            }else {
                kp = kp.OpenSubKey(LNMNTConst.REG_LUCTLSVS_PATH_N, false);	//N
            }

            // Bit 0x20 enables port 2 notices; the rest mirrors OnTimerLan1.
            int ctrlbitLan2 = 0x0000020;
            int ctrlbit = kp != null ? (int)kp.GetValue(LNMNTConst.REG_LUCTLSVS_CTRLBIT, 0) : 0;

            if (kp != null) kp.Close();
            if (km != null) km.Close();

            if((ctrlbit & ctrlbitLan2) > 0) {
                string SendMsg = "LANポート2の接続断\n1\n0\n";
                SendPipe(SendMsg);
            }
        }

        //Mediaのコネクト
        private void ConHandleEvent(object sender, EventArrivedEventArgs e)
        {
            // Runs on the watcher's thread; events for adapters other than the two ports match
            // neither name and are ignored.
            string insName = e.NewEvent.Properties[LNMNTConst.QUERY_CONNECT_VAL_INSTANCE].Value.ToString();
            if(lan1.name == insName)
            {
                // The status is re-read instead of trusting the event, and the countdown is
                // cancelled only if the port now reads as usable, so a connect event that still
                // shows a down code leaves it running.
                lan1.linkstatus = GetNetStatus(1);
                if(!IsDisabledConnect(lan1.linkstatus)) {
                    if(lan1Timer.Enabled)
                        lan1Timer.Enabled = false;
                }
            }
            else if(lan2.name == insName)
            {
                lan2.linkstatus = GetNetStatus(2);
                if(!IsDisabledConnect(lan2.linkstatus)) {
                    if(lan2Timer.Enabled)
                        lan2Timer.Enabled = false;
                }
            }
        }

        //Mediaのディスコネクト
        private void DisHandleEvent(object sender, EventArrivedEventArgs e)
        {
            string insName = e.NewEvent.Properties[LNMNTConst.QUERY_CONNECT_VAL_INSTANCE].Value.ToString();
            if(lan1.name == insName)
            {
                // Starts the countdown only when the re-read status is a down code; the notice
                // follows unless a connect event cancels it within the interval.
                lan1.linkstatus = GetNetStatus(1);
                if(IsDisabledConnect(lan1.linkstatus)) {
                    lan1Timer.Enabled = true;
                }
            }
            else if(lan2.name == insName)
            {
                lan2.linkstatus = GetNetStatus(2);
                if(IsDisabledConnect(lan2.linkstatus)) {
                    lan2Timer.Enabled = true;
                }
            }
        }

        public void Run() {
            // One-second timeout and a block size of 1, so each event is handed over as it
            // arrives.
            EventWatcherOptions ewo = new EventWatcherOptions(null, TimeSpan.FromSeconds(1), 1);

            ManagementEventWatcher connector = new ManagementEventWatcher(LNMNTConst.QUERY_SCOPE, LNMNTConst.QUERY_CONNECT, ewo);
            ManagementEventWatcher disconnector = new ManagementEventWatcher(LNMNTConst.QUERY_SCOPE, LNMNTConst.QUERY_DISCONNECT, ewo);

            connector.EventArrived += new EventArrivedEventHandler(ConHandleEvent);
            disconnector.EventArrived += new EventArrivedEventHandler(DisHandleEvent);

            // Timers exist before the watchers start; an event arriving before the ports are
            // identified finds empty names.
            TimerInit();
            connector.Start();
            disconnector.Start();

            //対象のネットワークアダプタを絞る
            MacAddSet[] mas = new MacAddSet[2]{new MacAddSet(), new MacAddSet()}; //MACアドレス格納用

            // ローカルコンピュータのすべてのネットワークアダプタを取得
            ManagementObjectSearcher mos = new ManagementObjectSearcher(LNMNTConst.QUERY_MACADDRESS);
            ManagementObjectCollection moc = mos.Get();

            int i = 0;
            foreach (ManagementObject mo in moc)
            {
                if (i >= mas.Length) break;
                mas[i].name = mo[LNMNTConst.QUERY_MAC_VAL_NAME].ToString();
                mas[i].macaddress = mo[LNMNTConst.QUERY_MAC_VAL_MACADDRESS].ToString();
                mas[i].linkstatus = Convert.ToUInt16(mo[LNMNTConst.QUERY_MAC_VAL_NETSTATUS]);
                i++;
            }
            moc.Dispose();
            mos.Dispose();

            //MACアドレスの小さいほうをLANポート1とする
            if(mas[0].macaddress.CompareTo(mas[1].macaddress) > 0) {
                // Same ordering as GetNetStatus, so both places agree on which adapter is port 1
                // and which is port 2.
                lan1.name = mas[1].name;
                lan1.macaddress = mas[1].macaddress;
                lan1.linkstatus = mas[1].linkstatus;
                lan2.name = mas[0].name;
                lan2.macaddress = mas[0].macaddress;
                lan2.linkstatus = mas[0].linkstatus;
            }
            else {
                lan2.name = mas[1].name;
                lan2.macaddress = mas[1].macaddress;
                lan2.linkstatus = mas[1].linkstatus;
                lan1.name = mas[0].name;
                lan1.macaddress = mas[0].macaddress;
                lan1.linkstatus = mas[0].linkstatus;
            }

            // A port already down at start is timed from now.
            if(IsDisabledConnect(lan1.linkstatus)) {
                lan1Timer.Enabled = true;
            }
            if(IsDisabledConnect(lan2.linkstatus)) {
                lan2Timer.Enabled = true;
            }

            // Keeps this thread alive while events and timer callbacks run on other threads;
            // RequestStop ends it within about 2 seconds.
            while(!_shouldStop) {
                Thread.Sleep(2000);
            }

            // Stopping the watchers ends event delivery before Run returns.
            if (connector != null) {
                connector.Stop();
                connector = null;
            }
            if (disconnector != null) {
                disconnector.Stop();
                disconnector = null;
            }
        }

        public void RequestStop() {
            _shouldStop = true;
        }

        // 電光掲示板へイベント発行
        private void SendPipe(string msg) {
            // Opens a fresh client connection for each notice, writes the message and closes it.
            NamedPipeClientStream pipeStream = null;
            try {
                //パイプの初期化
                pipeStream =
                new NamedPipeClientStream(".", @"unitctrlsvc\VelritoDefaultPipeName", PipeDirection.Out);
                //LUCTLSVSへ接続する (LUCTLSVSが動いていなければ5秒で諦める)
                pipeStream.Connect(5000);

                //文字を書き込むためのStreamWriterを作成
                System.IO.StreamWriter sw =
                    new System.IO.StreamWriter(pipeStream, Encoding.GetEncoding("shift_jis"));
                // AutoFlush pushes the text out on Write; any failure, including the connect
                // timeout when no server is listening, goes to the catch below.
                sw.AutoFlush = true;

                //文字を書き込む
                sw.Write(msg);

                //閉じる
                sw.Close();

            }
            catch (Exception e) {
                string sMessage = string.Format("エラーが発生しました： {0}", e.Message);
                // Failures are only logged under source LNMNTSVS with ID 1001; the notice is not
                // retried.
                EventLog.WriteEntry("LNMNTSVS", sMessage, EventLogEntryType.Error, 1001);
            }
            finally {
                // Disposes the pipe even when connecting or writing threw.
                if (pipeStream != null) pipeStream.Dispose();
            }
        }
    }
}
