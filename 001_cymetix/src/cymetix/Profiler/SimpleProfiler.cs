using System;
using System.Linq;
using System.Windows.Forms;

namespace cymetix.Profiler
{
    /// <summary>
    /// Wall-clock stopwatch built on DateTime.Now, so clock changes affect its readings.
    /// </summary>
    public class SimpleProfiler
    {
        /// <summary>
        /// This is the constructor of the class. It allows the option
        /// of starting this profiled immediately via the bolean toStart
        /// parameter.
        /// </summary>
        /// <param name="toStart">Bolean value indicating whether the
        /// profiler is to start immediately</param>
        public SimpleProfiler(bool toStart)
        {
            // The start time is set even when the profiler starts paused. Start then resets it,
            // because paused is true at that point.
            startTime = System.DateTime.Now;
            paused = !toStart;
            if (toStart) Start();            
        }

        public SimpleProfiler() : this(true) { }

        /// <summary>
        /// Returns the date and time of when the profile was started. Use
        /// the TimeOfDay property if you need just the time and not the date
        /// also.
        /// </summary>
        public System.DateTime StartTime { get { return startTime; } }

        /// <summary>
        /// Determines whether the current profiler is currently paused or not.
        /// </summary>
        public bool Paused { get { return paused; } }

        /// <summary>
        /// Pauses the profiler. Use the continue method to continue it.
        /// </summary>
        public void Pause()
        {                    
            if (!paused)
            {
                // Adds the running span to the total kept so far.
                elapsed = elapsed + System.DateTime.Now.Subtract(startTime);
                paused = true;
            }
        }

        /// <summary>
        /// Resets the start time of the profiler to the current date and time.
        /// </summary>
        public void Reset()
        {
            // Unpauses the profiler but leaves the accumulated elapsed time as it was.
            startTime = System.DateTime.Now;
            paused = false;
        }

        /// <summary>
        /// Restarts the profiling from the very beginning on a paused profiler.
        /// Calling this method on a running profiler has no effect.
        /// </summary>
        public void Start()
        {
            if (paused)
            {
                elapsed = System.TimeSpan.Zero;
                Continue();                                
            }
        }

        /// <summary>
        /// Continue a previously paused profiler from where it was paused.
        /// If called on a non-paused profiler noting will happen. To stop and pause
        /// profiling from within your code call the Pause method.
        /// </summary>
        public void Continue()
        {
            // if paused then restart
            if (paused)
            {                      
                startTime = System.DateTime.Now;
                paused = false;                
            }
        }

        System.DateTime startTime;
        System.TimeSpan elapsed;
        bool paused;

        /// <summary>
        /// The elapsed time in seconds.
        /// </summary>
        public double Elapsed
        {
            get
            {
                // Adds the running span, if any, to the total kept so far without changing it.
                System.TimeSpan total = paused ? elapsed : elapsed + System.DateTime.Now.Subtract(startTime);
                return total.TotalSeconds;
            }

        }


        public void ShowElapsed()
        {
            // Pause stores the total that is shown below; the profiler resumes only if it was
            // running beforehand.
            bool wasPaused = paused;
            Pause();
            MessageBox.Show("Elapsed: " + elapsed.TotalSeconds);
            if (!wasPaused) Continue();
        }

    }
}
