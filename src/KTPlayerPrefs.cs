using UnityEngine;

public static class KTPlayerPrefs
{
    /// <summary>
    /// Round Secure Playerprefs to store Int values
    /// </summary>
    /// <param name="key">Unique Key</param>
    /// <param name="val">Value to save</param>
    public static void SetInt(string key, int val)
    {
        // The stored key is the key's hash code digits followed by the key itself, and the value
        // is its hash, then "$", then the number.
        PlayerPrefs.SetString(GetKey(key), GetValue(val));
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Get Stored Int Value
    /// </summary>
    /// <param name="key">Unique Key</param>
    public static int GetInt(string key)
    {
        return GetActualValue(key);
    }
    /// <summary>
    /// Save String data to Playerprefs
    /// </summary>
    /// <param name="key">key to identify</param>
    /// <param name="val">Value to save</param>
    public static void SetString(string key, string val)
    {
        PlayerPrefs.SetString(key, val);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Get Stored String value
    /// </summary>
    /// <param name="key">key to get the value</param>
    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }
    /// <summary>
    /// Reset all the Playerprefs data
    /// </summary>
    public static void Reset()
    {
        // This removes every saved preference, including ones written with SetString.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Get actual value after stripping hashat stored in playerprefs as round secure
    /// </summary>
    /// <param name="key">key to get value</param>
    private static int GetActualValue(string key)
    {
        string val = PlayerPrefs.GetString(GetKey(key));
        if (val == null)
            return 0;

        // A missing entry comes back as an empty string, which has no "$", so it reads as 0.
        string []  data = val.Split('$');
        if (data.Length <= 1)
            return 0;

        // Only the part after the first "$" is parsed. A value that can't be parsed yields 0.
        int nResult = 0;

        int.TryParse(data[1], out nResult);

        return nResult;
    }

    /// <summary>
    /// Calculate hash values with key
    /// </summary>
    /// <param name="key">key to generate hash</param>
    private static string GetKey(string key)
    {
        return string.Empty + key.GetHashCode() + key;
    }

    /// <summary>
    /// get data stored as round secure which is saved as sting with hash value + $ + actual value
    /// </summary>
    /// <param name="val">value to store</param>
    private static string GetValue(int val)
    {
        // An int's hash code is the int itself, so 42 is saved as "42$42".
        return string.Empty +  val.GetHashCode() + "$" + val ;
    }
}
