/*
 * Measures how fast the mouse moves over an element and how far it has moved since measuring
 * began. Setting IsDetecting to true calls Start, which records the start point and runs a 10 ms
 * background-priority DispatcherTimer. Each tick takes a snapshot of the cursor, keeps the last
 * five snapshots, and derives Speed from the oldest and newest of them. Offset is the current
 * position minus the start point. Setting IsDetecting to false calls Stop, which discards the
 * timer and queue and reports zero speed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace IxvoLia.Feature.ElementSkater
{
    public class CursorSpeedDetector : DependencyObject
    {
        static CursorSpeedDetector()
        {
            // Registering in the static constructor fills the readonly DependencyProperty fields
            // before any instance uses them; only IsDetecting has a change callback.
            SpeedProperty = DependencyProperty.Register("Speed", typeof(Vector), typeof(CursorSpeedDetector));
            OffsetProperty = DependencyProperty.Register("Offset", typeof(Vector), typeof(CursorSpeedDetector));
            IsDetectingProperty = DependencyProperty.Register("IsDetecting", typeof(bool), 
                typeof(CursorSpeedDetector), new PropertyMetadata(false, 
                    new PropertyChangedCallback(IsDetectingPropertyChangedCallback)
                    ) );
            DetectedElementProperty = DependencyProperty.Register("DetectedElement", typeof(IInputElement), typeof(CursorSpeedDetector));
        }


        public void Start()
        {
            // DetectedElement must be set before detecting starts, because every position is read
            // relative to it.
            if (DetectedElement == null)
            {
                throw new ArgumentNullException("Element");
            }
            this._queue = new Queue<CursorSnapshot>();
            // Ticks run on this object's dispatcher thread, so Mouse.GetPosition and the property
            // setters are called on that thread.
            this._timer = new DispatcherTimer(TimeSpan.Parse("0:0:0.01"), DispatcherPriority.Background, OnTimer, this.Dispatcher);
            this._ptStart = Mouse.GetPosition( DetectedElement );
            this._timer.Start();
        }

        public void Stop()
        {
            this._timer.Stop();
            this._timer = null;
            this._queue = null;
            // Zeroing Speed raises SpeedChanged so listeners see the motion end; Offset keeps its
            // last value.
            InternalChangeSpeed(new Vector(0, 0));
        }

        DispatcherTimer _timer;
        Queue<CursorSnapshot> _queue;

        Point _ptStart;
        void OnTimer(Object sender, EventArgs e)
        {
            Point position = Mouse.GetPosition( DetectedElement );

            CursorSnapshot current = new CursorSnapshot(position, DateTime.Now);
            _queue.Enqueue(current);
            LimitQueueSize();
            // After trimming, the head of the queue is the oldest of up to five snapshots, so
            // speed spans about four timer intervals rather than one.
            CursorSnapshot reference = _queue.Peek();

            Vector distance = current.Position - reference.Position;
            // Example: an oldest snapshot at (0,0) and a current one at (20,10) taken 0.04 s later
            // give Speed (500, 250) pixels per second. Times come from DateTime.Now, so late ticks
            // are measured as they actually happened.
            double timeInterval = (current.Tick - reference.Tick).TotalSeconds;

            InternalChangeSpeed(new Vector(distance.X / timeInterval, distance.Y / timeInterval));
            InternalChangeOffset(new Vector(position.X - _ptStart.X, position.Y - _ptStart.Y));
        }

        private struct CursorSnapshot
        {
            public Point Position;

            public DateTime Tick;

            public CursorSnapshot(Point pt, DateTime tick)
            {
                Position = pt;
                Tick = tick;
            }
        }

        /// <summary>
        /// Called right after each enqueue, so the count is at most five when Peek reads the
        /// reference.
        /// </summary>
        private void LimitQueueSize()
        {
            while (_queue.Count > 5)
            {
                _queue.Dequeue();
            }
        }

        private void InternalChangeSpeed(Vector v)
        {
            this.Speed = v;
            // The event fires on every tick, even when the value is unchanged.
            RaiseSpeedChangedEvent();
        }

        private void InternalChangeOffset(Vector v)
        {
            this.Offset = v;
            RaiseOffsetChangedEvent();
        }

        private void RaiseSpeedChangedEvent()
        {
            if (SpeedChanged != null)
            {
                SpeedChanged(this, new EventArgs());
            }
        }

        private void RaiseOffsetChangedEvent()
        {
            if (OffsetChanged != null)
            {
                OffsetChanged(this, new EventArgs());
            }
        }

        #region Dependency Properties

        public Vector Speed
        {
            get
            {
                return (Vector)this.GetValue(SpeedProperty);
            }
            private set
            {
                this.SetValue(SpeedProperty, value);
            }
        }

        public static readonly DependencyProperty SpeedProperty;

        public Vector Offset
        {
            get
            {
                return (Vector)this.GetValue(OffsetProperty);
            }
            private set
            {
                this.SetValue(OffsetProperty, value);
            }
        }

        public static readonly DependencyProperty OffsetProperty;

        public bool IsDetecting
        {
            get
            {
                return (bool)this.GetValue(IsDetectingProperty);
            }
            set
            {
                this.SetValue(IsDetectingProperty, value);
            }
        }

        public static readonly DependencyProperty IsDetectingProperty;
        private static void IsDetectingPropertyChangedCallback(
            DependencyObject d, 
            DependencyPropertyChangedEventArgs e)
        {
            CursorSpeedDetector c = d as CursorSpeedDetector;
            bool oldValue = (bool)e.OldValue;
            bool newValue = (bool)e.NewValue;

            // Only real transitions act: false to true starts detection and true to false stops
            // it.
            if (oldValue && newValue == false)
            {
                c.Stop();
            }
            else if (oldValue == false && newValue)
            {
                c.Start();
            }
        }

        public IInputElement DetectedElement
        {
            get
            {
                return GetValue(DetectedElementProperty) as IInputElement;
            }
            set
            {
                SetValue(DetectedElementProperty, value);
            }
        }

        public static readonly DependencyProperty DetectedElementProperty;

        #endregion


        #region Event to raise when speed changed

        /// <summary>
        /// Raised after Speed or Offset is set: on each timer tick and, for Speed, once more on
        /// Stop.
        /// </summary>
        public event EventHandler SpeedChanged;
        public event EventHandler OffsetChanged;

        #endregion


    }
}
