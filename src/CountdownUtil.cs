/*
 * Drives a UILabel on the same object as a countdown. StartCountdown sets the remaining seconds
 * and the format. Update subtracts frame time and redraws the label. When zero is reached, the
 * EndTime callback fires once and the countdown stops. Instance refers to the most recently
 * awakened component.
 */
using System;
using UnityEngine;
using NorberoEngine;

public class CountdownUtil : MonoBehaviour
{
    public enum TimeType
    {
        type1,  //HH:MM:SS
        type2,
    }

    public delegate void OnEndtime();

    public static CountdownUtil Instance = null;  
    public OnEndtime EndTime;
    public TimeType type;
    private double LastTime;
    private UILabel label;
    private bool StartTime = false;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        label = GetComponent<UILabel>();
    }

    void Update()
    {
        if (label == null || !StartTime)
        {
            return;
        }
        // Clamping at zero keeps the last frame at 00:00:00 instead of a negative span.
        LastTime -= Time.deltaTime;
        TimeSpan time = TimeSpan.FromSeconds(Math.Max(LastTime, 0));
        switch (type)
        {
            case TimeType.type1:
                // TotalHours is used so spans over a day keep counting hours: 90000 seconds shows
                // as 25:00:00.
                label.text = string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
                break;
            case TimeType.type2:
                label.text = DaysTimeText(time);
                break;
            default:
                break;
        }
                
        if (time.TotalSeconds <= 0)
        {
            if (EndTime != null)
            {
                EndTime();
                // The callback is cleared after firing, so a later countdown needs EndTime
                // assigned again.
                EndTime = null;
            }
            StopCountdown();
        }
    }

    public void StartCountdown(long time, TimeType type)
    {
        this.type = type;
        LastTime = time;
        StartTime = true;
    }
    
    public void StopCountdown()
    {
        StartTime = false;
    }

    private string DaysTimeText(TimeSpan ts)
    {
        // The format string comes from word 323 and receives days, hours, minutes and seconds as
        // arguments 0 to 3.
        return string.Format(Singleton<WordTool>.Instance.GetWord(323), ts.Days,ts.Hours,ts.Minutes,ts.Seconds);
    }
}
