/*
 * Queues IBackgroundLoaderItemInterface items and loads them one at a time on a background thread
 * of lowest priority. The WorkerThread base starts the thread in its constructor and loops
 * forever. On each pass it calls DoWork when IsReadyToDoWork sees a non-empty queue, then sleeps
 * SLEEP_TIME milliseconds, so at most one item is loaded per pass. Add and Remove may be called
 * from other threads, and m_lock guards the list changes.
 */
namespace Common.Threads
{
    using System;
    using System.Threading;
    using System.Collections;
    using Common.BaseClasses;
    using Common.Logging;

    public class BackgroundLoaderWorkerThread : WorkerThread
    {
        const ThreadPriority PRIORITY  = ThreadPriority.Lowest;
        const int            SLEEP_TIME = 1000;

        /// <summary>
        /// Created on the first Add, so it stays null until then.
        /// </summary>
        ArrayList m_items;
        /// <summary>
        /// As a field initializer this runs before the base constructor starts the thread, so the
        /// lock exists before DoWork can run.
        /// </summary>
        readonly object m_lock = new object();

        public BackgroundLoaderWorkerThread(String name) : base(name, PRIORITY, SLEEP_TIME)
        {
        }

        protected override bool IsReadyToDoWork()
        {
            return ((m_items != null) && (m_items.Count > 0));
        }

        protected override void DoWork()
        {
            if ((m_items != null) && (m_items.Count > 0))
            {
                IBackgroundLoaderItemInterface item = null;
                lock (m_lock)
                {
                    // Rechecked under the lock because a Remove may have emptied the list since
                    // the check above.
                    if (m_items.Count > 0)
                    {
                        item = m_items[0] as IBackgroundLoaderItemInterface;
                    }
                }
                                                         
                Logs.Dbg.Log(item, this, "DoWork", "No item at 0");

                if (item != null)
                {
                    // Load runs outside the lock so Add and Remove are not blocked while an item
                    // loads. The item stays in the list until loading ends, then its first
                    // occurrence is removed, which does nothing if it was removed meanwhile.
                    item.Load();
                    lock (m_lock)
                    {
                        m_items.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Duplicates are allowed, and each occurrence is loaded once.
        /// </summary>
        public void Add(IBackgroundLoaderItemInterface item)
        {
            Logs.Dbg.Log(item, this, "Add", "No item provided");

            if (item != null)
            {
                lock (m_lock)
                {
                    if (m_items == null)
                    {
                        m_items = new ArrayList();
                    }

                    m_items.Add(item);
                }
            }
        }

        public void Add(IBackgroundLoaderItemInterface[] items)
        {
            Logs.Dbg.Log(items, this, "Add", "No items provided");

            if (items != null)
            {
                int count = items.Length;
                
                for (int i = 0; i < count; i++)
                {
                    IBackgroundLoaderItemInterface item = items[i];
                    
                    Logs.Dbg.Log(item, this, "Add", "No item at " + i);

                    if (item != null)
                    {
                        Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Removing an item that is currently loading does not stop its load.
        /// </summary>
        public void Remove(IBackgroundLoaderItemInterface item)
        {
            Logs.Dbg.Log(item, this, "Remove", "No item provided");

            if ((item != null) && (m_items != null))
            {
                lock (m_lock)
                {
                    m_items.Remove(item);
                }
            }
        }

        public void Remove(IBackgroundLoaderItemInterface[] items)
        {
            Logs.Dbg.Log(items, this, "Remove", "No items provided");

            if (items != null)
            {
                int count = items.Length;
                
                for (int i = 0; i < count; i++)
                {
                    IBackgroundLoaderItemInterface item = items[i];
                    
                    Logs.Dbg.Log(item, this, "Remove", "No item at " + i);

                    if (item != null)
                    {
                        Remove(item);
                    }
                }
            }
        }


        public override String Dump(Indentation indent, string prefix)
        {
            // Appends the queued items, one indent level deeper, to the base dump.
            String text = base.Dump(indent, prefix);
            indent.Indent();
            text += Dump(indent, m_items, "Items");
            indent.UnIndent();
            
            return text;
        }
    }
}
