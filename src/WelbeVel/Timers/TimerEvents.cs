/*
 * UnityEvent types for a timer: the start, stop and elapsed-time events carry a TimeSpan, the
 * reset event carries nothing, and the formatted event carries display text.
 */
using System;
using UnityEngine.Events;

namespace WelbeVel.Timers
{
    public class TimerStartedEvent : UnityEvent<TimeSpan>
    {
    }

    public class TimerStoppedEvent : UnityEvent<TimeSpan>
    {
    }

    public class TimerElapsedTimeEvent : UnityEvent<TimeSpan>
    {
    }

    public class TimerResetEvent : UnityEvent
    {
    }

    public class TimerFormattedElapsedTimeEvent : UnityEvent<string>
    {
    }
}
