/*
 * Hosts the network monitor as a Windows service and registers or removes that service from the
 * command line. Main either runs the service or, for -install and -remove, calls the framework
 * installer on this executable, which finds LNMNTSVSInstaller through its RunInstaller attribute.
 * OnStart runs NetworkMonitor.Run on its own thread, and OnStop ends that loop through its stop
 * flag. The constants class holds the registry paths and WMI queries the monitor reads.
 */
using System;
using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;
using System.Management;
using Microsoft.Win32;
using System.Timers;
using System.IO.Pipes;

namespace LNMNTSVS{
    /// <summary>
    /// Registry locations and WMI query strings shared by NetworkMonitor; the property names must
    /// match the classes named in the queries.
    /// </summary>
    public static class LNMNTConst {
        public const string NASTOOL_MODEL_REGKEY = @"SOFTWARE\SYTEMEX\NAS";
        public const string NASTOOL_MODEL_REGKEY_NAME = "ProductName";
        /// <summary>
        /// Read only when the SYTEMEX NAS key exists; otherwise the Velrito path below is used.
        /// </summary>
        public const string REG_LUCTLSVS_PATH_N = @"SOFTWARE\Wow6432Node\SYTEMEX\Applications\NasTool\LUCTLSVS";
        public const string REG_LUCTLSVS_PATH_L = @"SOFTWARE\Wow6432Node\Velrito\Applications\VelritoNas\LUCTLSVS";
        public const string REG_LUCTLSVS_CTRLBIT = "CtrlBit";
        public const string REG_LUCTLSVS_CHKINTERVAL = "LanChkInterval";
        /// <summary>
        /// Scope for the two NDIS event queries only; the adapter query is passed alone and runs in
        /// the searcher's default namespace.
        /// </summary>
        public const string QUERY_SCOPE = @"root\wmi";
        public const string QUERY_CONNECT = @"SELECT * FROM MSNdis_StatusMediaConnect";
        public const string QUERY_DISCONNECT = @"SELECT * FROM MSNdis_StatusMediaDisconnect";
        /// <summary>
        /// An event's InstanceName is compared with the adapter Name read through QUERY_MACADDRESS
        /// to decide which port the event belongs to.
        /// </summary>
        public const string QUERY_CONNECT_VAL_INSTANCE = "InstanceName";
        public const string QUERY_MACADDRESS = @"SELECT * FROM Win32_NetworkAdapter WHERE MACAddress IS NOT Null";
        public const string QUERY_MAC_VAL_NAME = "Name";
        public const string QUERY_MAC_VAL_MACADDRESS = "MACAddress";
        public const string QUERY_MAC_VAL_NETSTATUS = "NetConnectionStatus";
    }

    public class LNMNTSVS : ServiceBase
    {
        /// <summary>
        /// One monitor per service object; OnStart runs it and OnStop signals it, so both must act
        /// on this same instance.
        /// </summary>
        NetworkMonitor nm = new NetworkMonitor();

        public static void Main(string[] args)
        {
            // No argument is the normal service start; the comparisons below are case-sensitive,
            // so -Install falls to the last branch and just runs the service.
            if(args.Length < 1) {
                //サービスメイン
                ServiceBase.Run(new LNMNTSVS());
            }
            else {
                string[] installArgs = {ServiceSettings.SERVICE_PATH};
                string[] removeArgs = {"/u", ServiceSettings.SERVICE_PATH};
                //サービスの情報を変更したい時は一旦削除して再登録が必要
                if(string.Compare(args[0], "-install") == 0) {
                    // Install only when no service of that name exists and remove only when one
                    // does, so repeating either command does nothing.
                    if(!ServiceSettings.ServiceExists(ServiceSettings.SERVICE_NAME)) {
                        //サービス登録
                        ManagedInstallerClass.InstallHelper(installArgs);
                    }
                }
                else if(string.Compare(args[0], "-remove") == 0) {
                    if(ServiceSettings.ServiceExists(ServiceSettings.SERVICE_NAME)) {
                        //サービス削除
                        ManagedInstallerClass.InstallHelper(removeArgs);
                    }
                }
                else {
                    //引数不正時の処理はしない
                    ServiceBase.Run(new LNMNTSVS());
                }
            }
        }

        public LNMNTSVS ()
        {
            AutoLog = false;
            CanPauseAndContinue = true;
            CanShutdown = true;
            CanStop = true;
            ServiceName = ServiceSettings.SERVICE_NAME;
        }

        /// <summary>
        /// Run blocks until RequestStop, so it gets its own thread and OnStart can return to the
        /// service control manager at once.
        /// </summary>
        protected override void OnStart(string[] args){
            System.Threading.Thread thread = new System.Threading.Thread(
                         new System.Threading.ThreadStart(nm.Run));
                thread.Start();
        }

        protected override void OnStop(){
            // The monitor loop notices the flag only after its current 2-second sleep, which is
            // the wait the extra time below covers.
            nm.RequestStop();
            ExitCode = 0;
            //10秒掛かる場合はRequestAdditionalTimeで伸ばす
            RequestAdditionalTime(2000);
        }

        protected override void OnShutdown(){
            //Windows終了時
        }
    }

    /// <summary>
    /// Sets the service to run as LocalSystem and to start automatically.
    /// </summary>
    [RunInstaller(true)]
    public class LNMNTSVSInstaller : System.Configuration.Install.Installer
    {
        public LNMNTSVSInstaller()
        {
            ServiceProcessInstaller ServicePI = new ServiceProcessInstaller();
            ServicePI.Username = System.Environment.UserName;
            ServicePI.Account = ServiceAccount.LocalSystem;

            ServiceInstaller ServiceI = new ServiceInstaller();
            //サービス名
            ServiceI.ServiceName = ServiceSettings.SERVICE_NAME;
            //サービスに表示される名前
            ServiceI.DisplayName = ServiceSettings.DISPLAY_NAME;
            //サービスに表示される説明
            ServiceI.Description = ServiceSettings.DESCRIPTION;
            //サービスの開始の種類
            ServiceI.StartType = ServiceStartMode.Automatic;

            Installers.Add(ServicePI);
            Installers.Add(ServiceI);
        }
    }
}
