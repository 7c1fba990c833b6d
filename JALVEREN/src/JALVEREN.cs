/*
 * Shared building blocks of a backup scheduling tool built on Windows Forms. Constants find each
 * backup setting's registry subkey under HKLM and define the schedule, retry and result codes. An
 * attribute plus an EnumConverter let those enums show and parse Japanese display names wherever
 * TypeDescriptor-based conversion is used. A static utility class wraps Win32 window,
 * service-control and menu calls, along with byte and size helpers, and LBackupStatus keeps one
 * setting's run status. Status is serialised with BinaryFormatter, passed through ShiftFromByte
 * and written as the status value under RegKey(Id); LoadStatus reads it, reverses it with
 * ShiftToByte and deserialises. Enum values follow calendar numbering: Week runs Sunday=0 to
 * Saturday=6 with Non=-1, Month has All=0 then Jan=1 to Dec=12, and Day has d1=1 to d31=31 with
 * Last=32.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Runtime.InteropServices;

namespace JALVEREN
{
    #region 定数クラス
    /// <summary>
    /// 定数クラス
    /// </summary>
    static class LBackupConst
    {
        #region プロパティ(public)
        /// <summary>
        /// アプリケーションタイトル文字列の取得
        /// </summary>
        /// <value>アプリケーションタイトル文字列</value>
        public const string AppTitle = "バックアップツール";

        /// <summary>
        /// レジストリキー(レジストリ用)の取得
        /// </summary>
        /// <value>レジストリキー(レジストリ用)</value>
        public static string RegKeyRoot
        {
            // Computed on every read rather than cached, so the result follows the bitness of the
            // running process.
            get
            {
                // IntPtr.Size is 8 only in a 64-bit process, which would otherwise see the 64-bit
                // view of HKLM. Naming the WOW6432Node branch explicitly makes 64-bit and 32-bit
                // builds read and write the same keys, because a 32-bit process is redirected
                // there anyway.
                if (IntPtr.Size == 8)
                {
                    // 64bit
                    return @"Software\WOW6432Node\Velrito\Applications\VelritoNas\JALVEREN";
                }
                else
                {
                    // 32bit
                    return @"Software\Velrito\Applications\VelritoNas\JALVEREN";
                }
            }
        }

        /// <summary>
        /// レジストリキー(.NET用)の取得
        /// </summary>
        /// <value>レジストリキー(.NET用)</value>
        public static string RegKey(Guid id)
        {
            // Each backup setting has its own subkey named by its Guid in the default "D" format,
            // for example JALVEREN\0f8fad5b-d9cb-469f-a165-70867728950e.
            return string.Format(@"{0}\{1}", RegKeyRoot, id);
        }

        /// <summary>
        /// バックアップ設定のレジストリ名(名称)の取得
        /// </summary>
        public const string RegName = "name";

        /// <summary>
        /// バックアップ設定のレジストリ名(設定)の取得
        /// </summary>
        public const string RegData = "data";

        /// <summary>
        /// バックアップ設定のレジストリ名(ステータス)の取得
        /// </summary>
        public const string RegStatus = "status";

        /// <summary>
        /// バックアップ設定のレジストリ名(予備)の取得
        /// </summary>
        public const string RegControl = "control";

        /// <summary>
        /// バックアップ設定のレジストリ名(管理番号)の取得
        /// </summary>
        public const string RegNum = "num";
        #endregion

        #region 列挙型(public)
        /// <summary>
        /// タイプ指定
        /// </summary>
        [TypeConverter(typeof(EnumDisplayNameConverter))]
        public enum BackupType
        {
            /// <summary>1回だけ実行</summary>
            [EnumDisplayName("１回だけ実行する")]
            OneTime,
            /// <summary>毎日指定時刻に実行</summary>
            [EnumDisplayName("毎日指定時刻に実行する")]
            EveryDay,
            /// <summary>指定曜日の指定時刻に実行</summary>
            [EnumDisplayName("指定曜日の指定時刻に実行する")]
            Weekly,
            /// <summary>指定月、指定日の指定時刻に実行</summary>
            [EnumDisplayName("指定月、指定日の指定時刻に実行する")]
            Monthly
        }

        /// <summary>
        /// 曜日指定
        /// </summary>
        [TypeConverter(typeof(EnumDisplayNameConverter))]
        public enum Week
        {
            /// <summary>無効</summary>
            [EnumDisplayName("なし")]
            Non = -1,
            /// <summary>日曜</summary>
            [EnumDisplayName("日曜")]
            Sunday,
            /// <summary>月曜</summary>
            [EnumDisplayName("月曜")]
            Monday,
            /// <summary>火曜</summary>
            [EnumDisplayName("火曜")]
            Tuesday,
            /// <summary>水曜</summary>
            [EnumDisplayName("水曜")]
            Wednesday,
            /// <summary>木曜</summary>
            [EnumDisplayName("木曜")]
            Thursday,
            /// <summary>金曜</summary>
            [EnumDisplayName("金曜")]
            Friday,
            /// <summary>土曜</summary>
            [EnumDisplayName("土曜")]
            Saturday
        }

        /// <summary>
        /// 月指定
        /// </summary>
        [TypeConverter(typeof(EnumDisplayNameConverter))]
        public enum Month
        {
            /// <summary>1年の1月～12月</summary>
            [EnumDisplayName("毎月")]
            All,
            /// <summary>1月</summary>
            [EnumDisplayName("1月")]
            Jan,
            /// <summary>2月</summary>
            [EnumDisplayName("2月")]
            Feb,
            /// <summary>3月</summary>
            [EnumDisplayName("3月")]
            Mar,
            /// <summary>4月</summary>
            [EnumDisplayName("4月")]
            Apr,
            /// <summary>5月</summary>
            [EnumDisplayName("5月")]
            May,
            /// <summary>6月</summary>
            [EnumDisplayName("6月")]
            Jun,
            /// <summary>7月</summary>
            [EnumDisplayName("7月")]
            Jul,
            /// <summary>8月</summary>
            [EnumDisplayName("8月")]
            Aug,
            /// <summary>9月</summary>
            [EnumDisplayName("9月")]
            Sep,
            /// <summary>10月</summary>
            [EnumDisplayName("10月")]
            Oct,
            /// <summary>11月</summary>
            [EnumDisplayName("11月")]
            Nov,
            /// <summary>12月</summary>
            [EnumDisplayName("12月")]
            Dec
        }

        /// <summary>
        /// 日付指定
        /// </summary>
        [TypeConverter(typeof(EnumDisplayNameConverter))]
        public enum Day
        {
            /// <summary>01日</summary>
            [EnumDisplayName("1日")]
            d1 = 1,
            /// <summary>02日</summary>
            [EnumDisplayName("2日")]
            d2,
            /// <summary>03日</summary>
            [EnumDisplayName("3日")]
            d3,
            /// <summary>04日</summary>
            [EnumDisplayName("4日")]
            d4,
            /// <summary>05日</summary>
            [EnumDisplayName("5日")]
            d5,
            /// <summary>06日</summary>
            [EnumDisplayName("6日")]
            d6,
            /// <summary>07日</summary>
            [EnumDisplayName("7日")]
            d7,
            /// <summary>08日</summary>
            [EnumDisplayName("8日")]
            d8,
            /// <summary>09日</summary>
            [EnumDisplayName("9日")]
            d9,
            /// <summary>10日</summary>
            [EnumDisplayName("10日")]
            d10,
            /// <summary>11日</summary>
            [EnumDisplayName("11日")]
            d11,
            /// <summary>12日</summary>
            [EnumDisplayName("12日")]
            d12,
            /// <summary>13日</summary>
            [EnumDisplayName("13日")]
            d13,
            /// <summary>14日</summary>
            [EnumDisplayName("14日")]
            d14,
            /// <summary>15日</summary>
            [EnumDisplayName("15日")]
            d15,
            /// <summary>16日</summary>
            [EnumDisplayName("16日")]
            d16,
            /// <summary>17日</summary>
            [EnumDisplayName("17日")]
            d17,
            /// <summary>18日</summary>
            [EnumDisplayName("18日")]
            d18,
            /// <summary>19日</summary>
            [EnumDisplayName("19日")]
            d19,
            /// <summary>20日</summary>
            [EnumDisplayName("20日")]
            d20,
            /// <summary>21日</summary>
            [EnumDisplayName("21日")]
            d21,
            /// <summary>22日</summary>
            [EnumDisplayName("22日")]
            d22,
            /// <summary>23日</summary>
            [EnumDisplayName("23日")]
            d23,
            /// <summary>24日</summary>
            [EnumDisplayName("24日")]
            d24,
            /// <summary>25日</summary>
            [EnumDisplayName("25日")]
            d25,
            /// <summary>26日</summary>
            [EnumDisplayName("26日")]
            d26,
            /// <summary>27日</summary>
            [EnumDisplayName("27日")]
            d27,
            /// <summary>28日</summary>
            [EnumDisplayName("28日")]
            d28,
            /// <summary>29日</summary>
            [EnumDisplayName("29日")]
            d29,
            /// <summary>30日</summary>
            [EnumDisplayName("30日")]
            d30,
            /// <summary>31日</summary>
            [EnumDisplayName("31日")]
            d31,
            /// <summary>最終日</summary>
            [EnumDisplayName("最終日")]
            Last
        }

        /// <summary>
        /// リトライ指定
        /// </summary>
        [TypeConverter(typeof(EnumDisplayNameConverter))]
        public enum RetryType
        {
            /// <summary>しない</summary>
            [EnumDisplayName("しない")]
            Non,
            /// <summary>1分間</summary>
            [EnumDisplayName("1分間")]
            m1,
            /// <summary>5分間</summary>
            [EnumDisplayName("5分間")]
            m5,
            /// <summary>10分間</summary>
            [EnumDisplayName("10分間")]
            m10,
            /// <summary>15分間</summary>
            [EnumDisplayName("15分間")]
            m15,
            /// <summary>30分間</summary>
            [EnumDisplayName("30分間")]
            m30,
            /// <summary>1時間</summary>
            [EnumDisplayName("1時間")]
            h1,
            /// <summary>2時間</summary>
            [EnumDisplayName("2時間")]
            h2
        }

        /// <summary>
        /// バックアップコントロール
        /// </summary>
        public enum BackupContrlType
        {
            /// <summary>無し</summary>
            Non,
            /// <summary>リセット</summary>
            Reset,
            /// <summary>強制終了</summary>
            Stop
        }

        /// <summary>
        /// バックアップ実施状態の返却値
        /// </summary>
        public enum BackupReturnType
        {
            /// <summary>調査中</summary>
            Non  = -1,
            /// <summary>正常終了</summary>
            OK  = 0,
            /// <summary>対象タスクが無効</summary>
            NGTask,
            /// <summary>処理結果が失敗</summary>
            NGRetry,
            /// <summary>予約設定が不正</summary>
            NGSetting,
            /// <summary>上限容量を超過</summary>
            NGSize,
            /// <summary>上限コマンド数を超過</summary>
            NGCommandOver,
            /// <summary>処理結果が失敗</summary>
            NGWbadmin,
            /// <summary>リアルタイム実行中</summary>
            RealTimeRun,
            /// <summary>処理終了</summary>
            Stop = 9
        }

        /// <summary>
        /// バックアップ実施状態の確認状態
        /// </summary>
        public enum BackupQueryReturnType
        {
            /// <summary>調査中</summary>
            Non  = 0,
            /// <summary>リアルタイム中</summary>
            Now,
            /// <summary>しない</summary>
            Yet
        }
        #endregion
    }
    #endregion

    #region 属性クラス
    /// <summary>
    /// 表示名属性クラス
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class EnumDisplayNameAttribute : Attribute
    {
        #region 変数(private)
        /// <summary>
        /// The raw display name passed to the constructor; the base GetName returns it unchanged
        /// for every culture.
        /// </summary>
        private string name;
        #endregion

        #region コンストラクタ(public)
        /// <summary>
        /// 表示名属性クラスのコンストラクタ
        /// </summary>
        /// <param name="name">表示名</param>
        public EnumDisplayNameAttribute(string name)
        {
            // Stored as given, so a null or empty name passes straight through to Name and to the
            // converter.
            this.name = name;
        }
        #endregion

        #region プロパティ(public)
        /// <summary>
        /// 表示名の取得
        /// </summary>
        /// <value>表示名</value>
        public string Name
        {
            // Each read goes through the virtual GetName, so a subclass that overrides GetName
            // changes what Name returns.
            get
            {
                // Passes CurrentCulture, not CurrentUICulture; the base implementation ignores the
                // culture anyway.
                return GetName(System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        #endregion

        #region メソッド(public)
        /// <summary>
        /// 表示名の取得
        /// </summary>
        /// <param name="culture">カルチャ情報</param>
        /// <returns>表示名</returns>
        public virtual string GetName(CultureInfo culture)
        {
            // The culture parameter is unused here; every culture gets the same string.
            return name;
        }

        /// <summary>
        /// ラベルの取得
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>ラベル文字列</returns>
        public static string GetLabel(Enum value)
        {
            // Resolves the label directly through reflection on the enum field, independently of
            // EnumDisplayNameConverter, using the current culture through Name.
            Type type = value.GetType();
            // For an undefined value such as (Week)7, Enum.GetName returns null, and
            // GetField(null) on the next line then throws ArgumentNullException.
            string name = Enum.GetName(type, value);
            // GetField finds the public static field of the member, e.g. Week.Monday gives the
            // field "Monday".
            FieldInfo fieldInfo = type.GetField(name);
            // inherit is false, so only attributes placed directly on the member count.
            EnumDisplayNameAttribute[] attrs =
            (EnumDisplayNameAttribute[])fieldInfo.GetCustomAttributes(
                typeof(EnumDisplayNameAttribute), false);
            // Reads the first attribute without checking, so the value must carry
            // EnumDisplayNameAttribute. Members of BackupContrlType, BackupReturnType and
            // BackupQueryReturnType carry none, so for them the array is empty and indexing
            // throws.
            return attrs[0].Name;
        }
        #endregion
    }
    #endregion

    #region コンバーター
    /// <summary>
    /// 表示名コンバーター
    /// </summary>
    public class EnumDisplayNameConverter : EnumConverter
    {
        #region コンストラクタ(public)
        /// <summary>
        /// 表示名コンバーターのコンストラクタ
        /// </summary>
        /// <param name="type">データ型</param>
        public EnumDisplayNameConverter(Type type) : base(type)
        {
        }
        #endregion

        #region メソッド(private)
        /// <summary>
        /// 値(オブジェクト)から値(別オブジェクト)の取得
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <param name="culture">カルチャ情報</param>
        /// <param name="valueToConvert">値</param>
        /// <returns>変換後の値</returns>
        public override object ConvertFrom(
            ITypeDescriptorContext context, CultureInfo culture, object valueToConvert)
        {
            // Only string input is matched against display names; any other type goes straight to
            // the base converter.
            string str = valueToConvert as string;
            if (str != null)
            {
                // GetFields returns public fields, including the enum's instance field value__.
                // That field has no attribute, so its display name is null and it can never equal
                // the non-null input.
                foreach (FieldInfo field in EnumType.GetFields())
                {
                    // Gets the display name for the given culture, so an overriding attribute
                    // could match localised text.
                    string displayName = GetDisplayName(field, culture);
                    // An exact, case-sensitive comparison: "月曜" on Week returns Week.Monday, but
                    // "月曜 " with a trailing space matches nothing and falls through to the base.
                    if (displayName == str)
                        return field.GetValue(null);
                }
            }

            // The base EnumConverter handles member names such as "Monday", comma lists and
            // non-string input, and rejects strings it cannot parse.
            return base.ConvertFrom(context, culture, valueToConvert);
        }

        /// <summary>
        /// 値(オブジェクト)から値(別オブジェクト)の取得
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <param name="culture">カルチャ情報</param>
        /// <param name="value">値</param>
        /// <param name="destinationType">出力したい型</param>
        /// <returns>変換後の値</returns>
        public override object ConvertTo(ITypeDescriptorContext context,
                                         CultureInfo culture,
                                         object value,
                                         Type destinationType)
        {
            // Display names are produced only for string targets; other destination types use the
            // base conversion.
            if (destinationType == typeof(string))
            {
                // Enum.GetName returns null for values that are not single defined members, e.g.
                // (Day)40, and those skip to the base conversion.
                string enumName = Enum.GetName(EnumType, value);
                if (enumName != null)
                {
                    // The name taken from Enum.GetName is always a declared field, so GetField
                    // finds it.
                    FieldInfo field = EnumType.GetField(enumName);
                    // Uses the same lookup as ConvertFrom, so converting to a string and back
                    // returns the original member.
                    string displayName = GetDisplayName(field, culture);
                    // A null result means the member has no EnumDisplayNameAttribute, and the
                    // member name is used instead.
                    if (displayName != null)
                        return displayName;
                }
            }
            // The fallback gives the plain member name for strings, e.g. "Non", and handles the
            // other destination types.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// 表示名の取得
        /// </summary>
        /// <param name="field">フィールド情報</param>
        /// <param name="culture">カルチャ情報</param>
        /// <returns>表示名</returns>
        private string GetDisplayName(FieldInfo field, CultureInfo culture)
        {
            // Guards against a null field so both conversion directions can pass a lookup result
            // without checking it first.
            if (field == null)
                return null;
            Type typeOfAttr = typeof(EnumDisplayNameAttribute);
            // Attribute.GetCustomAttribute returns at most one match; EnumDisplayNameAttribute
            // does not allow multiple uses, so there is never more than one.
            Attribute attribute = Attribute.GetCustomAttribute(field, typeOfAttr);
            EnumDisplayNameAttribute displayName = attribute as EnumDisplayNameAttribute;
            // Returns null when the field has no display-name attribute; both callers treat null
            // as "no match".
            return displayName == null ? null : displayName.GetName(culture);
        }
        #endregion
    }
    #endregion

    #region ユーティリティクラス
    /// <summary>
    /// JALVERENツール向けユーティリティクラス
    /// </summary>
    static class LBackupUtil
    {
        #region 構造体(private)
        #region SERVICE_STATUS
        /// <summary>
        /// サービスステータス構造体
        /// </summary>
        struct SERVICE_STATUS
        {
            /// <summary>
            /// Seven 32-bit fields in the same order as the Win32 SERVICE_STATUS. ControlService
            /// fills them with the service's state after the control; NotifyChangeSettings throws
            /// that result away.
            /// </summary>
            public uint dwServiceType;
            public uint dwCurrentState;
            public uint dwControlsAccepted;
            public uint dwWin32ExitCode;
            public uint dwServiceSpecificExitCode;
            public uint dwCheckPoint;
            public uint dwWaitHint;
        }
        #endregion

        #region MENUITEMINFO
        /// <summary>
        /// メニューアイテム情報構造体
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct MENUITEMINFO
        {
            /// <summary>
            /// Field order mirrors the Win32 MENUITEMINFO. Before InsertMenuItem, cbSize must hold
            /// Marshal.SizeOf of this struct and fMask must say which of the following fields are
            /// valid.
            /// </summary>
            public uint cbSize;
            public uint fMask;
            public uint fType;
            public uint fState;
            public uint wID;
            /// <summary>
            /// The handle fields are IntPtr, so the struct size, and with it cbSize, differs
            /// between 32-bit and 64-bit processes.
            /// </summary>
            public IntPtr hSubMenu;
            public IntPtr hbmpChecked;
            public IntPtr hbmpUnchecked;
            public IntPtr dwItemData;
            /// <summary>
            /// Marshalled as a string in the character set chosen by CharSet.Auto, which matches
            /// the Auto setting on the InsertMenuItem import.
            /// </summary>
            public string dwTypeData;
            public uint cch;
            public IntPtr hbmpItem;
        }
        #endregion
        #endregion

        #region 定数(private)
        /// <summary>
        /// Generic access rights; GENERIC_READ opens the service control manager in
        /// NotifyChangeSettings.
        /// </summary>
        private const UInt32 GENERIC_READ = 0x80000000;
        private const UInt32 GENERIC_WRITE = 0x40000000;
        private const UInt32 GENERIC_EXECUTE = 0x20000000;
        private const UInt32 GENERIC_ALL = 0x10000000;
        /// <summary>
        /// Control codes for ControlService; only SERVICE_CONTROL_PARAMCHANGE (6) is sent by the
        /// code here.
        /// </summary>
        private const UInt32 SERVICE_CONTROL_STOP = 0x00000001;
        private const UInt32 SERVICE_CONTROL_PAUSE = 0x00000002;
        private const UInt32 SERVICE_CONTROL_CONTINUE = 0x00000003;
        private const UInt32 SERVICE_CONTROL_INTERROGATE = 0x00000004;
        private const UInt32 SERVICE_CONTROL_SHUTDOWN = 0x00000005;
        private const UInt32 SERVICE_CONTROL_PARAMCHANGE = 0x00000006;
        private const UInt32 SERVICE_CONTROL_NETBINDADD = 0x00000007;
        private const UInt32 SERVICE_CONTROL_NETBINDREMOVE = 0x00000008;
        private const UInt32 SERVICE_CONTROL_NETBINDENABLE = 0x00000009;
        private const UInt32 SERVICE_CONTROL_NETBINDDISABLE = 0x0000000A;
        private const UInt32 SERVICE_CONTROL_DEVICEEVENT = 0x0000000B;
        private const UInt32 SERVICE_CONTROL_HARDWAREPROFILECHANGE = 0x0000000C;
        private const UInt32 SERVICE_CONTROL_POWEREVENT = 0x0000000D;
        private const UInt32 SERVICE_CONTROL_SESSIONCHANGE = 0x0000000E;
        /// <summary>
        /// Service-specific access rights, combined below into the full-access mask.
        /// </summary>
        private const UInt32 STANDARD_RIGHTS_REQUIRED = 0x000F0000;
        private const UInt32 SERVICE_QUERY_CONFIG = 0x00000001;
        private const UInt32 SERVICE_CHANGE_CONFIG = 0x00000002;
        private const UInt32 SERVICE_QUERY_STATUS = 0x00000004;
        private const UInt32 SERVICE_ENUMERATE_DEPENDENTS = 0x00000008;
        private const UInt32 SERVICE_START = 0x00000010;
        private const UInt32 SERVICE_STOP = 0x00000020;
        private const UInt32 SERVICE_PAUSE_CONTINUE = 0x00000040;
        private const UInt32 SERVICE_INTERROGATE = 0x00000080;
        private const UInt32 SERVICE_USER_DEFINED_CONTROL = 0x00000100;
        /// <summary>
        /// OR-ing 0x000F0000 with the nine service rights 0x001 through 0x100 gives 0x000F01FF.
        /// </summary>
        private const UInt32 SERVICE_ALL_ACCESS = (STANDARD_RIGHTS_REQUIRED | SERVICE_QUERY_CONFIG |
                           SERVICE_CHANGE_CONFIG |
                           SERVICE_QUERY_STATUS |
                           SERVICE_ENUMERATE_DEPENDENTS |
                           SERVICE_START |
                           SERVICE_STOP |
                           SERVICE_PAUSE_CONTINUE |
                           SERVICE_INTERROGATE |
                           SERVICE_USER_DEFINED_CONTROL);
        /// <summary>
        /// Show command 1 activates the window and restores it to normal size if it was minimised
        /// or maximised.
        /// </summary>
        private const int SW_NORMAL = 1;
        #endregion

        #region WindowDllimports
        /// <summary>
        /// Window functions used by ShowPrevProcess; FindWindow with a null class name matches on
        /// the window title alone.
        /// </summary>
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        #endregion

        #region ServiceDllimports
        /// <summary>
        /// Handles from OpenSCManager and OpenService are only valid until passed to
        /// CloseServiceHandle, and every non-zero handle must be released that way.
        /// </summary>
        [DllImport("AdvApi32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr OpenSCManager(
            string lpMachineName, string lpDatabaseName, uint dwDesiredAccess);
        [DllImport("AdvApi32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr OpenService(
            IntPtr hSCManager, string lpServiceName, uint dwDesiredAccess);
        [DllImport("AdvApi32.dll", CharSet = CharSet.Auto)]
        private static extern bool ControlService(
            IntPtr hService, uint dwControl, ref SERVICE_STATUS lpServiceStatus);
        [DllImport("AdvApi32.dll", CharSet = CharSet.Auto)]
        private static extern bool CloseServiceHandle(IntPtr hSCObject);
        #endregion

        #region SystemMenuDllimports
        // 他、システムメニュー関連
        /// <summary>
        /// システムメニューを取得する
        /// </summary>
        /// <param name="hWnd">ハンドル</param>
        /// <param name="bRevert">True にしてください</param>
        /// <returns>HMENU</returns>
        [DllImport("user32", ExactSpelling = true)]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// メニューアイテムを挿入します
        /// </summary>
        /// <param name="hMenu">ハンドル</param>
        /// <param name="uItem">メニューアイテム位置</param>
        /// <param name="fByPosition">アイテム位置による指定する場合はtrue</param>
        /// <param name="lpmii">アイテム情報</param>
        /// <returns></returns>
        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern bool InsertMenuItem(
                                    IntPtr hMenu,
                                    uint uItem,
                                    bool fByPosition,
                                    ref MENUITEMINFO lpmii);

        /// <summary>
        /// メニューアイテムを削除します
        /// </summary>
        /// <param name="hMenu">ハンドル</param>
        /// <param name="uItem">メニューアイテム位置</param>
        /// <param name="uFlags">フラグ</param>
        /// <returns></returns>
        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern int DeleteMenu(IntPtr hMenu, uint uItem, uint uFlags);
        #endregion

        #region メソッド(public)
        /// <summary>
        /// 指定したタイトルのウィンドウを最前面に持ってくる
        /// </summary>
        /// <param name="appTitle">ウィンドウタイトル</param>
        /// <returns>見つかった場合はtrue</returns>
        public static bool ShowPrevProcess(string appTitle)
        {
            // Looks for another running copy of this executable, identified by process name, and
            // brings its window to the front instead of starting a second instance.
            Process myproc = Process.GetCurrentProcess();
            // Matches by process name only, so any process with the same executable name counts,
            // including this one.
            Process[] allproc = Process.GetProcessesByName(myproc.ProcessName);
            int myProcessId = myproc.Id;
            foreach (Process p in allproc)
            {
                // Skips the current process so only another instance is activated.
                if (p.Id != myProcessId)
                {
                    try
                    {
                        // MainWindowHandle is zero when the other process has no visible main
                        // window; ShowWindow then does nothing, which is why the title lookup
                        // below follows.
                        ShowWindow(p.MainWindowHandle, SW_NORMAL);
                        SetForegroundWindow(p.MainWindowHandle);

                        // A second attempt, by exact window title, reaches a window that the
                        // process's main-window handle does not point to.
                        IntPtr winPtr = FindWindow(null, appTitle);
                        if (winPtr != IntPtr.Zero)
                        {
                            ShowWindow(winPtr, SW_NORMAL);
                            SetForegroundWindow(winPtr);
                        }

                        // Returns true as soon as one other process has been handled, whether or
                        // not any window was actually found or shown.
                        return true;
                    }
                    catch
                    {
                        // If reading the process throws, for instance because it exited after
                        // being listed, the loop moves on to the next candidate.
                        continue;
                    }
                }
            }
            // False means no other instance with this name was activated.
            return false;
        }

        /// <summary>
        /// サービスに対して設定が変更したことを通知する
        /// </summary>
        public static void NotifyChangeSettings()
        {
            // Read access on the service control manager is enough to open a service handle; a
            // zero handle means nothing is sent and no error is reported.
            IntPtr manager = OpenSCManager(null, null, GENERIC_READ);
            if (manager != IntPtr.Zero)
            {
                // The parameter-change control needs the SERVICE_PAUSE_CONTINUE right, which
                // SERVICE_ALL_ACCESS includes. Asking for all access usually needs administrator
                // rights; without them OpenService returns zero and the notification is skipped
                // silently.
                IntPtr service = OpenService(manager, "LWSBSVS", GENERIC_EXECUTE | SERVICE_ALL_ACCESS);
                if (service != IntPtr.Zero)
                {
                    SERVICE_STATUS ss = new SERVICE_STATUS();
                    // The result is ignored, so a stopped service, or one that does not accept
                    // parameter-change controls, leaves the method without any sign of failure.
                    ControlService(service, SERVICE_CONTROL_PARAMCHANGE, ref ss);
                    // Handles are closed in reverse order of opening: the service first, then the
                    // manager.
                    CloseServiceHandle(service);
                }
                CloseServiceHandle(manager);
            }
        }

        /// <summary>
        /// 出力先変換
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>変換後値</returns>
        public static byte[] ShiftFromByte(byte[] value)
        {
            // Rewrites the array in place and returns the same instance, so the caller's buffer is
            // changed. Even indices go up by one with wrap-around (0xFF becomes 0x00); odd indices
            // become 256 minus the value, and 0 stays 0 because (byte)256 is 0. Example:
            // {0x05,0x10,0xFF,0x00} becomes {0x06,0xF0,0x00,0x00}.
            for (int i = 0; i < value.Length; i++)
            {
                if (i % 2 == 0)
                {
                    if (value[i] == 0xff)
                        value[i] = 0;
                    else
                        value[i]++;
                }
                else
                    value[i] = (byte)(256 - value[i]);
            }
            // SaveStatus calls this on the fresh array from stream.ToArray(), so the
            // MemoryStream's contents are left as they were.
            return value;
        }

        /// <summary>
        /// 入力先変換
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>変換後値</returns>
        public static byte[] ShiftToByte(byte[] value)
        {
            // The exact inverse of ShiftFromByte, also in place. Even indices go down by one with
            // 0x00 wrapping to 0xFF; the odd-index negation reverses itself. Example:
            // {0x06,0xF0,0x00,0x00} becomes {0x05,0x10,0xFF,0x00}.
            for (int i = 0; i < value.Length; i++)
            {
                if (i % 2 == 0)
                {
                    if (value[i] == 0)
                        value[i] = 0xff;
                    else
                        value[i]--;
                }
                else
                    value[i] = (byte)(256 - value[i]);
            }
            // The array returned here is the one passed in, so LoadStatus's registry buffer is
            // changed by the call.
            return value;
        }

        /// <summary>
        /// サイズ表記の取得
        /// </summary>
        /// <param name="size">サイズ(バイト)</param>
        /// <returns>サイズ表記</returns>
        public static string GetSizeStr(long size)
        {
            // Thresholds are powers of 1024. The unit changes once the size reaches the next
            // power, and up to two decimals are shown. Example: 1023 gives "1,023 B", 1536 gives
            // "1.5 KB" and 1048576 gives "1 MB". Negative sizes fall into this first branch, e.g.
            // -5 gives "-5 B".
            if (size < 1024)
            {
                // string.Format uses the current culture, so the group and decimal separators
                // follow the user's locale.
                return string.Format("{0:#,0} B", size);
            }
            else if (size < 1024 * 1024)
            {
                return string.Format("{0:#,0.##} KB", (double)(size) / 1024);
            }
            else if (size < 1024 * 1024 * 1024 )
            {
                return string.Format("{0:#,0.##} MB", (double)(size) / (1024 * 1024));
            }
            else if (size < (long)1024 * 1024 * 1024 * 1024)
            {
                return string.Format("{0:#,0.##} GB", (double)(size) / (1024 * 1024 * 1024));
            }
            else
            {
                // Values of 1 TB and above all use TB; 5497558138880 bytes gives "5 TB".
                return string.Format("{0:#,0.##} TB", (double)(size) / ((long)1024 * 1024 * 1024 * 1024));
            }
        }

        /// <summary>
        /// フォーマットがNTFS形式であるかの確認を行います。
        /// </summary>
        /// <param name="drive">ドライブ名</param>
        /// <returns>NTFSであればtrue、それ以外ならfalse</returns>
        public static bool CheckDriveFormat(string drive)
        {
            // Returns false for null or empty input without touching the file system.
            bool result = false;
            if (string.IsNullOrEmpty(drive) == false)
            {
                // Only the first character is used, so "D:\Backup" checks drive "D". A path that
                // does not start with a letter, such as a UNC path, makes the DriveInfo
                // constructor throw ArgumentException, which reaches the caller.
                DriveInfo driveInfo = new DriveInfo(drive.Substring(0, 1));
                // DriveFormat is read first and throws IOException when the drive is not ready;
                // that exception is not caught here. The exact, case-sensitive "NTFS" and a fixed
                // drive are both required, so an NTFS removable disk returns false.
                if (driveInfo.DriveFormat == "NTFS" &&
                    driveInfo.DriveType == DriveType.Fixed)
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion
    }
    #endregion

    #region LBackupStatusクラス
    /// <summary>
    /// バックアップ定義設定の一覧を表すクラス
    /// </summary>
    [Serializable]
    class LBackupStatus
    {
        #region プロパティ(public)
        /// <summary>
        /// ステータス用番号(GUID)の取得
        /// </summary>
        /// <value>ステータス用番号</value>
        public Guid Id
        {
            // Selects the registry subkey that SaveStatus writes to, so it must equal the Guid of
            // an existing backup setting.
            get;
            set;
        }

        /// <summary>
        /// プロセスID
        /// </summary>
        /// <value>プロセスID</value>
        public int ProcessId
        {
            // Stored with the status; nothing in the code here reads it.
            get;
            set;
        }

        /// <summary>
        /// 最終実行日時
        /// </summary>
        /// <value>最終実行日時</value>
        public DateTime LastTime
        {
            // Serialised along with the other properties and kept exactly as set; no conversion is
            // made here.
            get;
            set;
        }

        /// <summary>
        /// バックアップ終了コード
        /// </summary>
        /// <value>バックアップ終了コード</value>
        public LBackupConst.BackupReturnType ReturnCd
        {
            // A newly created instance holds default(BackupReturnType), which is OK (0), not Non
            // (-1).
            get;
            set;
        }
        #endregion

        #region メソッド(public)
        /// <summary>
        /// ステータスのレジストリ保存
        /// </summary>
        /// <returns>結果</returns>
        public bool SaveStatus()
        {
            // Writes the whole object to the setting's existing registry key and returns whether
            // the value was written.
            bool result = false;
            MemoryStream stream = new MemoryStream();
            BinaryFormatter bin = new BinaryFormatter();
            // BinaryFormatter writes the compiler-generated backing fields of the auto-properties,
            // so renaming or retyping a property changes the stored layout that LoadStatus must
            // read back.
            bin.Serialize(stream, this);
            // Opens the key for writing but never creates it; if no subkey exists for Id, nothing
            // is written and false is returned. A permission error from OpenSubKey happens outside
            // the try and reaches the caller.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LBackupConst.RegKey(Id), true))
            {
                try
                {
                    if (key != null)
                    {
                        // The serialised bytes are shifted before storage, and LoadStatus applies
                        // ShiftToByte to undo it; the two must stay paired.
                        key.SetValue(LBackupConst.RegStatus, LBackupUtil.ShiftFromByte(stream.ToArray()), RegistryValueKind.Binary);
                        key.Close();
                        result = true;
                    }
                }
                catch
                {
                    // ステータス設定異常だが、何もしない
                }
            }
            // The stream is closed after the registry work, whether or not the write succeeded.
            stream.Close();
            // False covers both a missing key and an exception from SetValue, which is swallowed.
            return result;
        }

        /// <summary>
        /// ステータスのレジストリ読込
        /// </summary>
        /// <param name="id">ステータス用ID</param>
        /// <returns>読み込んだスケジュールデータ</returns>
        public static LBackupStatus LoadStatus(Guid id)
        {
            // Opened read-only, so reading needs no write access to HKLM.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LBackupConst.RegKey(id), false))
            {
                if (key != null)
                {
                    BinaryFormatter bin = new BinaryFormatter();
                    // GetValue returns null when the status value has never been written.
                    byte[] data = (byte[])key.GetValue(LBackupConst.RegStatus);
                    if (data != null)
                    {
                        try
                        {
                            // ShiftToByte rewrites the array read from the registry in place
                            // before it is wrapped in a non-writable stream.
                            MemoryStream strm = new MemoryStream(LBackupUtil.ShiftToByte(data), false);
                            // as gives null if the stored object deserialises to some other type,
                            // and null is then returned.
                            LBackupStatus status = bin.Deserialize(strm) as LBackupStatus;
                            return status;
                        }
                        catch
                        {
                            // ステータスが設定されていないだけ
                        }
                    }
                }
            }
            // Null stands for a missing key, a missing value or data that could not be
            // deserialised; callers cannot tell these cases apart.
            return null;
        }
        #endregion
    }
    #endregion
}
