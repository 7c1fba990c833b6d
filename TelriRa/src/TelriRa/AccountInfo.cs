/*
 * Hands out sequential account ids from an in-memory counter, and lists the ids stored as subkey
 * names under the current user's registry root; the listing never reads or changes the counter.
 */
using System;

namespace TelriRa
{
    public static class AccountInfo
    {
        public static int NextAccountID { get; set; } = 1;
        public static int CreateNextAccountID()
        {
            // Post-increment returns the current value, so the first call yields 1 and leaves the
            // counter at 2.
            return NextAccountID++;
        }
        public static int[] EnumAccountIDs()
        {
            Microsoft.Win32.RegistryKey registryKey = null;
            try
            {
                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                registryKey = currentUser.OpenSubKey(Config.RegistryRoot);
                if (registryKey != null)
                {
                    string[] subKeyNames = registryKey.GetSubKeyNames();
                    int[] ids = new int[subKeyNames.Length];
                    for (int i = 0; i < subKeyNames.Length; i++)
                    {
                        // A name like "x:7" gives 7; a name with no colon, or starting with one,
                        // gives 0.
                        int colon = subKeyNames[i].IndexOf(":");
                        if (colon > 0)
                        {
                            ids[i] = int.Parse(subKeyNames[i].Substring(colon + 1));
                        }
                        else
                        {
                            ids[i] = 0;
                        }
                    }
                    return ids;
                }
                // A missing root is created, and the result is empty.
                currentUser.CreateSubKey(Config.RegistryRoot).Close();
                return new int[0];
            }
            catch (Exception)
            {
                // Any failure, such as a suffix int.Parse rejects, returns an empty array and
                // drops ids already parsed.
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
