/*
 * Keeps int and string values in two static in-memory dictionaries and writes them to Unity
 * PlayerPrefs only when DataSave runs. Writes go to the cache but reads go straight to
 * PlayerPrefs, so a value added with AddInt or AddStr is not returned by ReadDataInt or
 * ReadDataStr until DataSave has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataIO
{
    static Dictionary<string, int> DataInt = new Dictionary<string, int>();
    static Dictionary<string, string> DataStr = new Dictionary<string, string>();

    public static void AddInt(string key, int value)
    {
        // Null and empty keys are ignored; an existing key is overwritten, so each key holds at
        // most one cached value.
        if (key != string.Empty && key != null)
        {
            if (DataInt.ContainsKey(key))
                DataInt[key] = value;
            else
                DataInt.Add(key, value);
        }
    }

    public static void AddStr(string key, string str)
    {
        // Skips an empty key or a null string; an existing key is overwritten.
        if (key != string.Empty && str != null)
        {
            if (DataStr.ContainsKey(key))
                DataStr[key] = str;
            else
                DataStr.Add(key, str);
        }
    }

    /// <summary>
    /// Removes the key from the cache only; a value that an earlier DataSave wrote to PlayerPrefs
    /// stays there.
    /// </summary>
    public static void DataDel(string key, DataType type)
    {
        if (type == DataType.Int)
            DataInt.Remove(key);
        else if (type == DataType.Str)
            DataStr.Remove(key);
    }

    public static void DelAll()
    {
        DataInt.Clear();
        DataStr.Clear();
    }

    public static void DataSave()
    {
        // Every cached key is written on each call, not only changed ones, and PlayerPrefs.Save
        // then flushes them.
        foreach (string key in DataInt.Keys)
        {
            PlayerPrefs.SetInt(key, DataInt[key]);
        }
        foreach (string key in DataStr.Keys)
        {
            PlayerPrefs.SetString(key, DataStr[key]);
        }
        PlayerPrefs.Save();
    }

    public static int ReadDataInt(string key)
    {
        // Returns 0 for a key that was never saved.
        return PlayerPrefs.GetInt(key);
    }

    public static string ReadDataStr(string key)
    {
        return PlayerPrefs.GetString(key);
    }
}
