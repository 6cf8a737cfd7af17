using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace DraraRix
{
    /// <summary>
    /// Inactivity timer. While enabled, UserIdleEvent is raised once IdleThreshold ms have passed
    /// since the last key press, mouse click or wheel turn in the creating thread's windows, or
    /// the last Reset, Enable or threshold change. It is raised on a timer thread, so handlers
    /// marshal to their own Dispatcher.
    /// </summary>
    public class ActivityMonitor
    {
        public event EventHandler UserIdleEvent;

        private Timer _timer;
        private int _idleThreshold;
        private bool _enabled;

        public ActivityMonitor(int idleThreshold, bool enabled)
        {
            _idleThreshold = idleThreshold;
            _enabled = enabled;
            _timer = new Timer(OnTimer);
            Reset();
            InputManager.Current.PreProcessInput += OnInput;
        }

        private void OnInput(object sender, PreProcessInputEventArgs e)
        {
            RoutedEvent input = e.StagingItem.Input.RoutedEvent;
            if (input == Keyboard.PreviewKeyDownEvent || input == Mouse.PreviewMouseDownEvent || input == Mouse.PreviewMouseWheelEvent)
                Reset();
        }

        /// <summary>
        /// Milliseconds of inactivity before UserIdleEvent. 0 switches the timeout off.
        /// </summary>
        public int IdleThreshold
        {
            get
            {
                return _idleThreshold;
            }
            set
            {
                _idleThreshold = value;
                Reset();
            }
        }

        /// <summary>
        /// Starts the idle period again. Nothing runs while disabled or while the threshold is 0.
        /// </summary>
        public void Reset()
        {
            lock (this)
            {
                if (_enabled && _idleThreshold > 0)
                    _timer.Change(_idleThreshold, Timeout.Infinite);
                else
                    _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        public void Enable()
        {
            _enabled = true;
            Reset();
        }

        public void Disable()
        {
            _enabled = false;
            Reset();
        }

        private void OnTimer(object state)
        {
            EventHandler handler = UserIdleEvent;

            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
