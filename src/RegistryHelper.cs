/*
 * Wraps registry access behind hive-and-path calls that catch every exception and report failure
 * as false or null. GetRootKey maps a RegistryHive to its static root key, and each other method
 * opens or creates a subkey under it. ReadValue and WriteValue work on the key's default unnamed
 * value by passing string.Empty, while WriteValueToSubKey targets a named value. ReadValueFromKey
 * and WriteValueToKey close the key they are given in a finally block, so a caller must not reuse
 * that key afterwards.
 */
using Microsoft.Win32;

sealed class RegistryHelper {
    public RegistryHelper() {
    }

    /// <summary>
    /// Opens the subkey only to test it and closes it in finally; when OpenSubKey returns null, the
    /// Close call throws and the inner catch swallows it.
    /// </summary>
    internal bool KeyExists(RegistryHive hive, string keyName) {
        RegistryKey key = GetRootKey(hive);
        try {
            key = key.OpenSubKey(keyName);
            if (key == null) {
                return false;
            }

            return true;
        } catch {
            return false;
        } finally {
            try {
                key.Close();
            } catch {
                ;
            }
        }
    }

    /// <summary>
    /// On success the caller owns the returned key and must close it; ReadValue does this by
    /// handing it to ReadValueFromKey.
    /// </summary>
    internal bool TryOpenKey(RegistryHive hive, string keyName, out RegistryKey key) {
        key = null;

        RegistryKey subKey = GetRootKey(hive);

        #region 打开子键。
        try {
            subKey = subKey.OpenSubKey(keyName);
            if (subKey == null) {
                return false;
            }

            key = subKey;
            return true;
        } catch {
            return false;
        }
        #endregion
    }

    /// <summary>
    /// CreateSubKey opens the key if it already exists or creates it, returning a writable key that
    /// the caller must close. Null means failure, for example access denied.
    /// </summary>
    internal RegistryKey CreateKey(RegistryHive hive, string keyName) {
        RegistryKey key = GetRootKey(hive);

        try {
            key = key.CreateSubKey(keyName);
            return key;
        } catch {
            return null;
        }
    }

    /// <summary>
    /// The KeyExists check turns a missing key into false without an exception. DeleteSubKey throws
    /// when the key still has subkeys, so such keys also give false here; DeleteKeyTree removes
    /// them.
    /// </summary>
    internal bool DeleteKey(RegistryHive hive, string keyName) {
        if (!KeyExists(hive, keyName)) {
            return false;
        }

        RegistryKey key = GetRootKey(hive);
        try {
            key.DeleteSubKey(keyName);
        } catch {
            return false;
        }

        return true;
    }

    internal bool DeleteKeyTree(RegistryHive hive, string keyName) {
        if (!KeyExists(hive, keyName)) {
            return false;
        }

        RegistryKey key = GetRootKey(hive);
        try {
            key.DeleteSubKeyTree(keyName);
        } catch {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Null is returned both for a missing key and for an unset default value, so callers can't
    /// tell the two apart. KeyExists opens and closes the key once, then TryOpenKey opens it again
    /// for the read.
    /// </summary>
    internal object ReadValue(RegistryHive hive, string keyName) {
        #region 检查子键。
        if (!KeyExists(hive, keyName)) {
            return null;
        }
        #endregion

        #region 打开子键。
        RegistryKey key;
        if (!TryOpenKey(hive, keyName, out key)) {
            return null;
        }

        return ReadValueFromKey(key, string.Empty);
        #endregion
    }

    internal object ReadValueFromKey(RegistryKey key, string valueName) {
        try {
            object value = key.GetValue(valueName);
            return value;
        } catch {
            return null;
        } finally {
            try {
                key.Close();
            } catch {
                ;
            }
        }
    }

    /// <summary>
    /// SetValue with an object picks the registry kind from the runtime type, for example a string
    /// is stored as REG_SZ and an int as REG_DWORD.
    /// </summary>
    internal bool WriteValue(RegistryHive hive, string keyName, object value) {
        RegistryKey key = CreateKey(hive, keyName);
        if (key == null) {
            return false;
        }

        return WriteValueToKey(key, string.Empty, value);
    }

    internal bool WriteValueToSubKey(RegistryHive hive, string keyName, string valueName, object value) {
        RegistryKey key = CreateKey(hive, keyName);
        if (key == null) {
            return false;
        }

        return WriteValueToKey(key, valueName, value);
    }

    internal bool WriteValueToKey(RegistryKey key, string valueName, object value) {
        try {
            key.SetValue(valueName, value);
            return true;
        } catch {
            return false;
        } finally {
            try {
                key.Close();
            } catch {
                ;
            }
        }
    }

    /// <summary>
    /// A hive not listed in the switch leaves rootKey null, and callers then fail on a
    /// NullReferenceException, which their catch blocks turn into false or null.
    /// </summary>
    private RegistryKey GetRootKey(RegistryHive hive) {
        RegistryKey rootKey = null;

        switch (hive) {
        case RegistryHive.ClassesRoot: {
            rootKey = Microsoft.Win32.Registry.ClassesRoot;
            break;
        }
        case RegistryHive.CurrentConfig: {
            rootKey = Microsoft.Win32.Registry.CurrentConfig;
            break;
        }
        case RegistryHive.CurrentUser: {
            rootKey = Microsoft.Win32.Registry.CurrentUser;
            break;
        }
        case RegistryHive.LocalMachine: {
            rootKey = Microsoft.Win32.Registry.LocalMachine;
            break;
        }
        case RegistryHive.PerformanceData: {
            rootKey = Microsoft.Win32.Registry.PerformanceData;
            break;
        }
        case RegistryHive.Users: {
            rootKey = Microsoft.Win32.Registry.Users;
            break;
        }
        }

        return rootKey;
    }
}
