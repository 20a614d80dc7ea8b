// Stand-in for the device-clock plug-in that resists clock changes: it gives the system clock.
using System;

public class UnbiasedTime
{
    public static UnbiasedTime Instance { get; } = new UnbiasedTime();

    public DateTime Now()
    {
        return DateTime.Now;
    }
}
