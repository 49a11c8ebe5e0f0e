/*
 * Animates a decelerating slide and reports, on each WPF render frame, the distance travelled
 * along each axis since Go was called. Go sets an acceleration against the speed, taken from
 * either Acceleration or StopWithin, and subscribes to CompositionTarget.Rendering. OnTimer
 * applies uniform deceleration per axis and calls Stop once both axes are past their stop times.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace IxvoLia.Feature.ElementSkater
{
    public class Skater : DependencyObject
    {
        public Vector Speed { get; set; }
        public Vector? Acceleration { get; set; }
        public TimeSpan? StopWithin { get; set; }

        public bool IsSkating { get; private set; }

        public event PositionChangedEventHandler PositionChanged;
        DateTime _tickGo;
        Vector _acceleration;
        public void Go()
        {
            if (Acceleration != null)
            {
                double ax = Acceleration.Value.X,
                       ay = Acceleration.Value.Y;

                // The magnitude of the given acceleration is kept but its sign is forced against
                // the speed: a speed of 100 with an acceleration of 50 or -50 both give -50.
                ax *= Math.Sign(Speed.X) == Math.Sign(Acceleration.Value.X) ? -1 : 1;
                ay *= Math.Sign(Speed.Y) == Math.Sign(Acceleration.Value.Y) ? -1 : 1;

                _acceleration = new Vector(ax, ay);
            }
            else if (StopWithin != null)
            {
                // Chosen so that speed reaches zero exactly at StopWithin: a speed of (200, 0)
                // over 0.5 s gives an acceleration of (-400, 0).
                _acceleration =
                    new Vector() - this.Speed / StopWithin.Value.TotalSeconds;
            }
            else
            {
                throw new ArgumentNullException( "Acceleration or StopWithin needs a value" );
            }

            _tickGo = DateTime.Now;
            // Calling Go while already skating restarts the clock with the new values without
            // subscribing the handler twice.
            if (!IsSkating)
            {
                IsSkating = true;
                CompositionTarget.Rendering += OnTimer;
            }
        }

        public void Stop()
        {
            if (IsSkating)
            {
                CompositionTarget.Rendering -= OnTimer;
                IsSkating = false;
            }
        }

        void OnTimer(object sender, EventArgs e)
        {
            DateTime tickNow = DateTime.Now;
            double timeTotal = (tickNow - _tickGo).TotalSeconds;
            double destX, destY;

            //is stop before timeTotal, then stop at it reachs 0
            double stopTimeX = - Speed.X / _acceleration.X;
            // An axis with zero speed and zero acceleration gives 0/0; treating it as stopped at
            // time 0 keeps its distance at 0.
            stopTimeX = double.IsNaN( stopTimeX ) ? 0 : stopTimeX;
            double timeX = Math.Min(timeTotal, stopTimeX);
                // Capping time at the stop time holds the position at its end point: with a speed
                // of 200 and an acceleration of -400, from 0.5 s on destX stays at 200*0.5 -
                // 400*0.25/2 = 50.
                destX = Speed.X * timeX + _acceleration.X * timeX * timeX / 2;

            double stopTimeY = -Speed.Y / _acceleration.Y;
            stopTimeY = double.IsNaN(stopTimeY) ? 0 : stopTimeY;
            double timeY = Math.Min(timeTotal, stopTimeY);
            double destY1 = Speed.Y * timeY + _acceleration.Y * timeY * timeY / 2;
            destY = destY1;

            if (PositionChanged != null)
            {
                PositionChanged(
                    this,
                    new PositionChangedEventArgs(new Vector(destX, destY))
                            );
            }

            if (timeTotal > stopTimeX && timeTotal > stopTimeY)
            {
                Stop();
            }
        }

        public delegate void PositionChangedEventHandler(
            object sender, PositionChangedEventArgs e);

        public class PositionChangedEventArgs : EventArgs
        {
            public PositionChangedEventArgs(Vector distance)
            {
                Distance = distance;
            }

            public Vector Distance { get; private set; }
        }
    }
}
