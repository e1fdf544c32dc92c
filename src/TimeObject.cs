/*
 * Describes a timed interval whose remaining, elapsed and ratio values are always measured against
 * TimeManager.Now, so they move with the server-aligned clock.
 */
using System;

public class TimeObject
{
    private DateTime startTime;
    private DateTime endTime;

    public TimeObject (DateTime startTime, DateTime endTime)
    {
        this.InitTimer (startTime, endTime);
    }

    public DateTime StartTime { get { return this.startTime; } set { this.startTime = value; } }

    public DateTime EndTime { get { return this.endTime; } set { this.endTime = value; } }

    public bool HasFinished {
        get{ 
            // Also true once EndTime has passed, because GetSecondsUntil never goes below 0.
            return this.TimeRemaining <= 0;
        }
    }

    public float TimeRemaining {
        get {
            
            float remainingTime = (float)TimeManager.GetSecondsUntil (this.EndTime);
            return remainingTime;
        }
    }

    public float TimeElapsed {
        get {
            // Start 10:00, end 10:10, now 10:04: Duration 600, remaining 360, elapsed 240, ratio
            // 0.4. Before StartTime the value is negative.
            float elapsedTime = (this.Duration - this.TimeRemaining);
            return elapsedTime;
        }
    }

    public float Duration {
        get{ 
            return (float)EndTime.Subtract (StartTime).TotalSeconds;
        }
    }

    public float TimeElapsedRatio {
        get {
            // A zero-length interval returns 0 instead of dividing by zero.
            if (this.Duration == 0)
                return 0;
            return this.TimeElapsed / this.Duration;
        }
    }

    public void InitTimer (DateTime startTime, DateTime endTime)
    {
        this.StartTime = startTime;
        this.EndTime = endTime;
    }

    /// <summary>
    /// StartTime stays fixed, so Duration grows by timeDelta; a negative delta shortens the
    /// interval.
    /// </summary>
    public void IncreaseEndTime (float timeDelta)
    {
        this.ChangeEndTime (timeDelta);
    }

    private void ChangeEndTime (float timeDelta)
    {
        DateTime newEnd = this.EndTime.AddSeconds (timeDelta);
        this.EndTime = newEnd;
    }

    public override string ToString ()
    {
        return startTime + " - " + endTime;
    }
}
