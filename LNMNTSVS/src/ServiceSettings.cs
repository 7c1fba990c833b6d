/*
 * Holds the service's names, the path used to register it and a check for whether a service of a
 * given name is installed.
 */
using System.ServiceProcess;
using System.Windows.Forms;

namespace LNMNTSVS
{
    public class ServiceSettings
    {
        //サービス名（半角英数記号256文字以内）
        public const string SERVICE_NAME = "LNMNTSVS";
        //サービス一覧に表示される名前
        public const string DISPLAY_NAME = "NAS Tool Network Monitor Service";
        //サービスの説明
        public const string DESCRIPTION = "NAS Tool Network Monitor Serviceに応答します。";
        //サービスのパスワード
        public const string PASSWORD = "";
        //サービスの登録状態を判定する
        public static bool ServiceExists(string serviceName)
        {
            bool ret = false;

            ServiceController[] services = ServiceController.GetServices();

            foreach(ServiceController service in services)
            {
                // Case-insensitive, so lnmntsvs matches LNMNTSVS; the loop stops at the first
                // match.
                if(string.Compare(service.ServiceName, serviceName, true) == 0)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
        //サービスのパスは実行ファイルと同じディレクトリに置いた前提
        public static string SERVICE_PATH =
            Application.ExecutablePath;
    }
}
