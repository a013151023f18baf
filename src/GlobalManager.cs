/*
 * Singleton keeping the gap in seconds between server time and the local clock. SetTime records it
 * from a server timestamp; GetTime and GetTimeSecond add it back, and each GetDetailTime overload
 * splits off one unit and delegates the rest.
 */
using System;
using UnityEngine;

public class GlobalManager
{
    private static GlobalManager mInstance;

    private int m_time = 0;
    public static GlobalManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GlobalManager();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Shifting the 1970 epoch to local time before subtracting it from DateTime.Now cancels the
    /// zone offset, giving about Unix seconds.
    /// </summary>
    private int GetTimeInt()
    {
        DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        int offset = (int)(DateTime.Now - dt).TotalSeconds;
        return offset;
    }

    public void SetTime(int time)
    {
        // A server stamp 30 seconds ahead stores 30.
        m_time = time - GetTimeInt();
    }

    public DateTime GetTime()
    {
        int time = GetTimeInt() + m_time;
        return GetLocalTime(time);
    }

    public DateTime GetLocalTime(int serverTime)
    {
        System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

        System.DateTime timeValid = System.DateTime.MinValue;
        timeValid = dt.AddSeconds(serverTime);
        return timeValid;
    }

    public int GetTimeSecond()
    {
        return GetTimeInt() + m_time;
    }

    public int GetTimeLocalSecond()
    {
        System.DateTime dt = DateTime.Now;
        int hour = dt.Hour;
        int minutes = DateTime.Now.Minute;
        // Minutes since local midnight plus the offset in minutes: 14:30 with m_time 120 gives
        // 872, with no wrap at 1440.
        int time = hour * 60 + minutes + m_time / 60;

        return time;
    }

    public void GetDetailTime(int TimeSecond, out int Days, out int Hours, out int Minutes, out int Seconds)
    {
        // 90061 seconds yields 1 day, 1 hour, 1 minute, 1 second.
        Days = TimeSecond / 60 / 60 / 24;
        TimeSecond -= Days * 60 * 60 * 24;
        GetDetailTime(TimeSecond, out Hours, out Minutes, out Seconds);
    }


    public void GetDetailTime(int TimeSecond, out int Hours, out int Minutes, out int Seconds)
    {
        Hours = TimeSecond / 60 / 60;
        TimeSecond -= Hours * 60 * 60;
        GetDetailTime(TimeSecond, out Minutes, out Seconds);
    }

    public void GetDetailTime(int TimeSecond, out int Minutes, out int Seconds)
    {
        Minutes = TimeSecond / 60;
        TimeSecond -= Minutes * 60;
        Seconds = TimeSecond;
    }
}
