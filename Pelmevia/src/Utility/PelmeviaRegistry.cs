using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Pelmevia.Utility
{
    /// <summary>
    /// Registry access through integer key handles. The keys live in Microsoft.Win32.Registry
    /// (which Mono keeps in files); a handle of 0 means the key could not be opened.
    /// </summary>
    public static class PelmeviaRegistry
    {
        public enum RootKey
        {
            HKEY_CLASSES_ROOT = (int)RegistryHive.ClassesRoot,
            HKEY_CURRENT_USER = (int)RegistryHive.CurrentUser,
            HKEY_LOCAL_MACHINE = (int)RegistryHive.LocalMachine,
            HKEY_USERS = (int)RegistryHive.Users
        }

        public enum KeyDisposition
        {
            CreatedNewKey = 1,
            OpenedExistingKey = 2
        }

        private static readonly Dictionary<int, RegistryKey> m_dictKeys = new Dictionary<int, RegistryKey>();
        private static int m_nLastHandle = 0;

        public static RootKey RootNameToValue(string sRootName)
        {
            return (RootKey)Enum.Parse(typeof(RootKey), sRootName, true);
        }

        private static RegistryKey GetRootKey(RootKey root)
        {
            return RegistryKey.OpenBaseKey((RegistryHive)root, RegistryView.Default);
        }

        public static int OpenKey(RootKey root, string sSubKey)
        {
            // Device key names start with a backslash, which the registry here does not accept.
            RegistryKey key = GetRootKey(root).OpenSubKey(sSubKey.TrimStart('\\'), true);
            if (key == null)
                return 0;

            lock (m_dictKeys)
            {
                m_dictKeys[++m_nLastHandle] = key;
                return m_nLastHandle;
            }
        }

        /// <summary>
        /// Creates the key if it is missing; the class name has no counterpart here and is ignored.
        /// </summary>
        public static void CreateKey(RootKey root, string sSubKey, string sClass, ref KeyDisposition disposition)
        {
            string sKeyName = sSubKey.TrimStart('\\');
            disposition = (GetRootKey(root).OpenSubKey(sKeyName) == null) ? KeyDisposition.CreatedNewKey : KeyDisposition.OpenedExistingKey;
            GetRootKey(root).CreateSubKey(sKeyName).Close();
        }

        public static void CloseKey(ref int nHandle)
        {
            lock (m_dictKeys)
            {
                RegistryKey key;
                if (m_dictKeys.TryGetValue(nHandle, out key))
                {
                    key.Close();
                    m_dictKeys.Remove(nHandle);
                }
            }
            nHandle = 0;
        }

        private static RegistryKey GetKey(int nHandle)
        {
            lock (m_dictKeys)
            {
                return m_dictKeys[nHandle];
            }
        }

        public static void SetValue(int nHandle, string sName, string sValue)
        {
            GetKey(nHandle).SetValue(sName, sValue);
        }

        public static void SetValue(int nHandle, string sName, int nValue)
        {
            GetKey(nHandle).SetValue(sName, nValue);
        }

        /// <summary>
        /// A missing value reads as an empty string.
        /// </summary>
        public static string QueryValueString(int nHandle, string sName)
        {
            return Convert.ToString(GetKey(nHandle).GetValue(sName, ""));
        }

        /// <summary>
        /// A missing value reads as 0.
        /// </summary>
        public static int QueryValueInteger(int nHandle, string sName)
        {
            return Convert.ToInt32(GetKey(nHandle).GetValue(sName, 0));
        }
    }
}
