using System;
using System.Linq;

namespace TelriRa
{
    public static class AccountInfo
    {
        public static int NextAccountID { get; set; } = 1;
        /// <summary>
        /// Returns the current counter and advances it, so the first call yields 1, then 2. Not
        /// synchronized.
        /// </summary>
        public static int CreateNextAccountID()
        {
            int nextAccountID = NextAccountID;
            NextAccountID = nextAccountID + 1;
            return nextAccountID;
        }
        public static int[] EnumAccountIDs()
        {
            Microsoft.Win32.RegistryKey registryKey = null;
            try
            {
                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                registryKey = currentUser.OpenSubKey("SOFTWARE\\SYTEMEX\\TelriRa\\");
                if (registryKey != null)
                {
                    string[] subKeyNames = registryKey.GetSubKeyNames();
                    int[] array = new int[subKeyNames.Count()];
                    for (int i = 0; i < subKeyNames.Count(); i++)
                    {
                        // A name like "acct:12" yields 12; a name without a colon, or starting
                        // with one, maps to 0.
                        int num = subKeyNames[i].IndexOf(":");
                        if (num > 0)
                        {
                            // A non-numeric suffix throws here and the catch turns the whole
                            // result into an empty array.
                            array[i] = int.Parse(subKeyNames[i].Substring(num + 1));
                        }
                        else
                        {
                            array[i] = 0;
                        }
                    }
                    return array;
                }
                // Creates the missing settings location so later writes find it; nothing is saved
                // under it yet.
                currentUser.CreateSubKey("SOFTWARE\\SYTEMEX\\TelriRa\\").Close();
                return new int[0];
            }
            catch (Exception)
            {
                return new int[0];
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }
        }
    }
}
