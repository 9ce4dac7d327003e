namespace Common.Threads
{
    using System;
    using System.Threading;
    using Common.BaseClasses;
    using Common.Logging;

    /// <summary>
    /// Summary description for WorkerThread.
    /// </summary>
    public abstract class WorkerThread : BaseClass
    {
        // ===========================================================
        // Variables
        // ===========================================================
        private Thread m_thread;
        /// <summary>
        /// Milliseconds slept after every polling cycle, whether or not work was done.
        /// </summary>
        private int m_sleepTime;
        
        // ===========================================================
        // Constructors
        // ===========================================================
        /// <summary>
        /// Initializes a worker thread. The thread 
        /// will be setup to repeatedly poll for 
        /// readiness to do work, and then do that 
        /// work when deemed ready.
        /// </summary>
        /// <param name="name">What to name the thread.</param>
        /// <param name="priority">What to set the thread priority to.
        /// 0 is the highest, 4 is the lowest.
        /// </param>
        /// <param name="sleepTime">The time to sleep, in milliseconds.
        /// Note that this will affect the timing of the operation
        /// of DoWork and IsReadyToDoWork.
        /// </param>
        public WorkerThread(String name, ThreadPriority priority, int sleepTime) : base()
        {
            // The thread starts inside the base constructor, before any derived constructor body
            // runs. The derived IsReadyToDoWork can therefore run before derived fields are set
            // there. Failures are only logged, which can leave the thread unstarted.
            try
            {
                m_thread = new Thread(new ThreadStart(ThreadHandler));

                SetName(name);
                SetPriority(priority);
                // Set before Start so the first Sleep already uses the requested time.
                SetSleepTime(sleepTime);
                // A background thread does not keep the process alive at shutdown.
                m_thread.IsBackground = true;
                
                m_thread.Start();
            }
            catch (Exception e)
            {
                Logs.Dbg.LogExceptionError(this, "Constructor", e);
            }
        }
 
        /// <summary>
        /// Don't want this call to succeed.
        /// </summary>
        private WorkerThread()
        {
        }

        /// <summary>
        /// The running thread references this object through ThreadHandler, so the finalizer can
        /// only run after that thread has ended.
        /// </summary>
        ~WorkerThread()
        {
            Dispose();
        }

        // ===========================================================
        // Properties
        // ===========================================================
        public ThreadPriority Priority
        {
            get { return GetPriority(); }
        }

        public int SleepTime
        {
            get { return GetSleepTime(); }
        }

         // ===========================================================
        // Methods
        // ===========================================================
        protected void SetName(String name)
        {
            Logs.Dbg.Log(name, this, "SetName", "No name provided");

            m_thread.Name = name;
        }

        public String GetName()
        {
            return m_thread.Name;
        }

        protected void SetPriority(ThreadPriority priority)
        {
            m_thread.Priority = priority;
        }

        protected ThreadPriority GetPriority()
        {
            return m_thread.Priority;
        }

        protected void SetSleepTime(int sleepTime)
        {
            Logs.Dbg.Log(sleepTime, this, "SetSleepTime", "No sleep time provided");

            m_sleepTime = sleepTime;
        }

        protected int GetSleepTime()
        {
            return m_sleepTime;
        }
        
        protected abstract bool IsReadyToDoWork();
        protected abstract void DoWork();

        /// <summary>
        /// There is no exit condition. The loop ends through Abort or Dispose, or when an exception
        /// escapes IsReadyToDoWork or DoWork. Sleep(0) only yields the time slice, -1 sleeps
        /// forever, and other negative values throw.
        /// </summary>
        protected void ThreadHandler()
        {
            while (true)
            {
                if (IsReadyToDoWork())
                {
                    DoWork();
                }

                Thread.Sleep(m_sleepTime);
            }
        }

        public void Abort()
        {
            if (m_thread != null)
            {
                // Thread.Abort is only supported on .NET Framework; newer runtimes throw
                // PlatformNotSupportedException.
                m_thread.Abort();
            }
        }


        // -------------------------------------------------
        /// <summary>
        /// Dump the object as a string for debugging.
        /// </summary>
        /// <param name="indent">Indentation object.</param>
        /// <param name="prefix">Prefix for this item.</param>
        /// <returns>The string describing the object.</returns>
        // -------------------------------------------------
        public override String Dump(Indentation indent, string prefix)
        {
            String text = base.Dump(indent, prefix);
            indent.Indent();
            text += Dump(indent, GetName(), "Name");
            text += Dump(indent, m_sleepTime, "Sleep Time (ms)");
            text += Dump(indent, m_thread, "The Underlying Thread");
            indent.UnIndent();
            
            return text;
        }


        public virtual void Dispose()
        {
            if (m_thread != null)
            {
                m_thread.Abort();
                // After this, later Abort and Dispose calls do nothing, but GetName, the priority
                // accessors and Dump all use m_thread and must not be called.
                m_thread = null;
            }
        }
    }
}
