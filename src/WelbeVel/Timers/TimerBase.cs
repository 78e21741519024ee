/*
 * Measures elapsed wall-clock time across start/pause sessions and reports it through UnityEvents.
 * StartTimer toggles between running and paused. While running, Update adds the current session's
 * span to the time banked from earlier sessions and raises the elapsed-time event every frame.
 * When formatting is enabled, it also builds a minutes:seconds string and raises the formatted
 * event. ResetTimer clears both spans.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Timers
{
    public class TimerBase : MonoBehaviour
    {
        #region Protected Fields
        protected bool _isRunning;
        /// <summary>
        /// Start of the current running session; Update only reads it while _isRunning is true.
        /// </summary>
        protected DateTime _startTime = DateTime.MinValue;
        protected TimeSpan _currentElapsedTime = TimeSpan.Zero;
        /// <summary>
        /// Time banked by earlier sessions, copied from _currentElapsedTime at each start so a
        /// resumed timer continues where it paused.
        /// </summary>
        protected TimeSpan _totalElapsedTime = TimeSpan.Zero;
        protected String _formattedCurrentTime = String.Empty;
        protected String _formattedTotalTime = String.Empty;
        [SerializeField]
        protected bool _startAutomaticly = false;
        [SerializeField]
        protected bool _isUsingFormatedTime = false;
        #endregion
        #region Public Fields
        [Header("Events")]
        [Space(15)]
        public TimerStartedEvent OnTimerStarted;
        public TimerStoppedEvent OnTimerStopped;
        public TimerResetEvent OnTimerReset;
        public TimerElapsedTimeEvent OnTimerElapsedTime;
        public TimerFormattedElapsedTimeEvent OnTimerFormattedElapsedTime;
        #endregion
        #region Properties
        public TimeSpan CurrentElapsedTime
        {
            get { return _currentElapsedTime; }
        }
        public TimeSpan TotalElapsedTime
        {
            get { return _totalElapsedTime; }
        }
        public string FormattedCurredTime
        {
            get { return _formattedCurrentTime; }
        }
        public string FormattedTotalTime
        {
            get { return _formattedTotalTime; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Inicia o decorrer do tempo do timer.
        /// Caso o timer esteja rodando, pausa sua execução
        /// </summary>
        public virtual void StartTimer()
        {
            // A call while running pauses instead, so one UI button can both start and pause the
            // timer.
            if (!_isRunning)
            {
                _startTime = DateTime.Now;
                _totalElapsedTime = _currentElapsedTime;

                if (_isUsingFormatedTime)
                {
                    // Example: a total of 75.456 s gives Minutes 1, Seconds 15 and Milliseconds
                    // 456/10 = 45, so the string is "01:15.45".
                    _formattedTotalTime =
                        String.Format("{0:00}:{1:00}.{2:00}",
                            _totalElapsedTime.Minutes,
                            _totalElapsedTime.Seconds,
                            _totalElapsedTime.Milliseconds / 10);
                }

                _isRunning = true;

                TimerStarted();

                return;
            }

            // Pausing only clears the flag, so _currentElapsedTime keeps the value from the last
            // Update and becomes the banked total on the next start.
            _isRunning = false;

            TimerStopped();

            return;
        }
        public virtual void ResetTimer()
        {
            // Reset stops the timer without raising OnTimerStopped.
            _isRunning = false;

            _totalElapsedTime = TimeSpan.Zero;
            _currentElapsedTime = TimeSpan.Zero;

            TimerReset();
        }
        protected virtual void Update()
        {
            if (!_isRunning)
                return;

            TimeSpan actualSessionElapsedTime = DateTime.Now - _startTime;

            // Example: 90 s banked plus 20 s since resuming gives 110 s, formatted as "01:50".
            _currentElapsedTime = actualSessionElapsedTime + _totalElapsedTime;

            TimerElapsedTime();

            if (_isUsingFormatedTime)
            {
                // TimeSpan.Minutes ranges from 0 to 59, so whole hours are not shown: 1 h 2 min 3
                // s becomes "02:03".
                _formattedCurrentTime =
                    String.Format("{0:00}:{1:00}",
                        _currentElapsedTime.Minutes,
                        _currentElapsedTime.Seconds);

                TimerFormattedElapsedTime();
            }
        }
        protected virtual void Start()
        {
            if (_startAutomaticly)
                StartTimer();
        }
        protected virtual void TimerStarted()
        {
            // Each event is raised only when its field is assigned.
            if (this.OnTimerStarted != null)
                this.OnTimerStarted.Invoke(_currentElapsedTime);
        }
        protected virtual void TimerStopped()
        {
            if (this.OnTimerStopped != null)
                this.OnTimerStopped.Invoke(_currentElapsedTime);
        }
        protected virtual void TimerReset()
        {
            if (this.OnTimerReset != null)
                this.OnTimerReset.Invoke();
        }
        protected virtual void TimerElapsedTime()
        {
            if (this.OnTimerElapsedTime != null)
                this.OnTimerElapsedTime.Invoke(_currentElapsedTime);
        }
        protected virtual void TimerFormattedElapsedTime()
        {
            if (this.OnTimerFormattedElapsedTime != null)
                this.OnTimerFormattedElapsedTime.Invoke(_formattedCurrentTime);
        }
        #endregion
    }
}
