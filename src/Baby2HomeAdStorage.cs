/*
 * Persists the bundle version and the last update-check time in PlayerPrefs, and decides when
 * another check is due. Times are Environment.TickCount milliseconds, and a check is allowed when
 * the absolute difference from the stored time exceeds UpdateIntervalMs. For example, stored
 * 10000, now 17000 and interval 6000 give 7000 > 6000. The setters write PlayerPrefs values, and
 * SaveStorage writes them to disk.
 */
using System;
using UnityEngine;

public class Baby2HomeAdStorage
{
    private const int OneMin = 60000;

    private string StorageVersion = "Baby2Home_Version";
    private string StorageUpdateDate = "Baby2Home_UpdateDate";
    private int UpdateIntervalMs = 3600000; // 默认时间刷新是1个小时

    public void SetUpdateTime(float min)
    {
        UpdateIntervalMs = (int)(OneMin * min);
    }
    // 能否在适当的时间更新资源
    public bool CanUpdateInTime()
    {
        return DifferCurrentTime() > UpdateIntervalMs;
    }
    public string DebugUpdateTime()
    {
        return "update time donot reach: now " + Environment.TickCount + " vao: " + getUpdateDateFromStorage() + " ds: " + DifferCurrentTime();
    }
    // 与上次更新时间的差值
    public int DifferCurrentTime()
    {
        return Mathf.Abs(getUpdateDateFromStorage() - Environment.TickCount);
    }
    public int getVersionFromStorage()
    {
        return PlayerPrefs.GetInt(StorageVersion, 0);
    }
    public int getUpdateDateFromStorage()
    {
        // Returns 0 before any check time was stored, so the difference is then the current
        // TickCount itself.
        return PlayerPrefs.GetInt(StorageUpdateDate, 0);
    }
    public void setVersionToStorage(int version)
    {
        PlayerPrefs.SetInt(StorageVersion, version);
    }
    public void setUpdateDateToStorage()
    {
        PlayerPrefs.SetInt(StorageUpdateDate, Environment.TickCount);
    }
    public void SaveStorage()
    {
        PlayerPrefs.Save();
    }
}
