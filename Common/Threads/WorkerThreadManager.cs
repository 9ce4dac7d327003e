namespace Common.Threads {
	/// <summary>
	/// Encapsulates logic necessary to hold onto worker threads chartered by any
	/// server.
	/// </summary>
	public sealed class WorkerThreadManager : Common.BaseClasses.BaseClass {
		
		/// <summary>
		/// Contains global instance for this class
		/// </summary>
		private static WorkerThreadManager m_instance;

		/// <summary>
		/// Guards creation of the instance and changes to the thread table
		/// </summary>
		private static readonly object m_lock = new object();

		/// <summary>
		/// Holds onto all threads chartered
		/// </summary>
		private System.Collections.Hashtable m_threads;
		
		/// <summary>
		/// Basic default constructor
		/// </summary>
		private WorkerThreadManager() : base() { }

		/// <summary>
		/// Gets a global, unique instance of this class
		/// </summary>
		/// <returns>Global instance</returns>
		public static WorkerThreadManager GetInstance() {
			// The lock makes sure only one instance is created even when the first calls race.
			// m_instance is never reset, so reading it after the lock is enough.
			lock (m_lock) {
				if (m_instance == null) { m_instance = new WorkerThreadManager(); }
			}
			return m_instance;
		} // End GetInstance()

		/// <summary>
		/// Create a new thread that has the name specified (if one does not already exist 
		/// by that name)
		/// </summary>
		/// <param name="typeofThread">Thread type to create</param>
		/// <param name="name">Name to use for new thread</param>
		/// <returns></returns>
		public static WorkerThread GetThread(System.Type typeofThread, string name) {
			// Returns null when the type is null or does not derive from WorkerThread, when name
			// is null, when there is no string constructor, or when that constructor throws.
			WorkerThread workerThread = null;

			Common.Logging.Logs.Dbg.Log(typeofThread, GetInstance(), "GetThread", "No thread type provided");
			if (typeofThread != null) {
				// IsSubclassOf is strict, so WorkerThread itself is rejected.
				bool subclassOfThread = typeofThread.IsSubclassOf(typeof(WorkerThread));
				Common.Logging.Logs.Dbg.Log(!subclassOfThread, GetInstance(), "GetThread", "Thread type must be based on the WorkerThread class - request ignored");
				if (subclassOfThread) {
					Common.Logging.Logs.Dbg.Log(name, GetInstance(), "GetThread", "No name provided");
					if (name != null) {
						// Lookup and creation share one lock, so two callers asking for the same
						// name get one thread. Add takes the same lock again, which is allowed
						// because Monitor locks are reentrant.
						lock (m_lock) {
						// First, ensure that our hash of threads exists
						if (GetInstance().m_threads == null) { GetInstance().m_threads = new System.Collections.Hashtable(); }
				
						// If it doesn't already exist, add it!
						workerThread = (WorkerThread)GetInstance().m_threads[name];
						// An existing entry is returned whatever its type. Asking for type B under
						// a name already held by type A returns the A instance.
						if (workerThread == null) {
							// Get the constructor accepting the thread name
							System.Type specificThread = typeofThread;
							// GetConstructor finds only public instance constructors taking
							// exactly one string.
							System.Reflection.ConstructorInfo constructorToUse = specificThread.GetConstructor(new System.Type[] { typeof(string) });
							
							Common.Logging.Logs.Dbg.Log(constructorToUse, GetInstance(), "GetThread", "No constructor found for " + typeofThread.FullName);
							if (constructorToUse != null) {
								try {
									// Exceptions from the constructor arrive wrapped in
									// TargetInvocationException.
									workerThread = (WorkerThread)constructorToUse.Invoke(new object[] { name });
									// Add keys the entry by GetName(), so it is found under name
									// only if the constructor passed name on to the base.
									Add(workerThread);
								} catch(System.Exception eCreate) {
									Common.Logging.Logs.Dbg.LogExceptionError(GetInstance(), "GetThread", eCreate);
								}
							} // End if we have a constructor
						} // End if we did not find it in our hashtable
						}
					} // End if we have a name to use
				} // End if we have a thread to use
			} // End if we have a thread type

			return workerThread;
		} // End GetThread()

		/// <summary>
		/// Adds the thread specified to the manager.
		/// If one already exists by the given name, the
		/// call is ignored.
		/// </summary>
		/// <param name="thread">Thread to add</param>
		public static void Add(WorkerThread thread) {
			Common.Logging.Logs.Dbg.Log(thread, GetInstance(), "Add", "No thread provided");
			if (thread != null) {
				// A null thread name makes Hashtable.ContainsKey throw ArgumentNullException.
				string name = thread.GetName();
				lock (m_lock) {
				if (GetInstance().m_threads == null) {
					GetInstance().m_threads = new System.Collections.Hashtable();
				}
				bool nameAlreadyExists = GetInstance().m_threads.ContainsKey(name);
				Common.Logging.Logs.Dbg.Log(nameAlreadyExists, GetInstance(), "Add", "A thread named " + name + " already exists - request ignored");
				// For a duplicate name the registered thread is kept, and the thread passed in
				// keeps running without being registered.
				if (!nameAlreadyExists) {
					GetInstance().m_threads.Add(name, thread);
				} // End if we need to add the thread
				}
			} // End if we have a thread to add
		} // End Add()

		/// <summary>
		/// Retrieves a thread by name
		/// </summary>
		/// <param name="name">Name to search for</param>
		/// <returns></returns>
		public static WorkerThread GetThread(string name) {
			WorkerThread existingThread = null;
			
			Common.Logging.Logs.Dbg.Log(name, GetInstance(), "GetThread", "No name provided");
			if (name != null) {
				// First, ensure that our hash of threads exists
				if (GetInstance().m_threads != null) {
					// Read without the lock. Hashtable allows many concurrent readers alongside
					// one writer.
					existingThread = (WorkerThread)GetInstance().m_threads[name];
				}
			} // End if we have a name to search for
			
			return existingThread;
		} // End GetThread()
		
		/// <summary>
		/// Aborts the thread referenced by the given name<BR />
		/// Provided:<BR />
		/// <UL>
		/// <LI>
		/// No thread could be found with the name provided,
		/// THEN the request will be ignored
		/// </LI>
		/// </UL>
		/// </summary>
		/// <param name="name">Name of the thread to abort</param>
		public static void Abort(string name) {
			Common.Logging.Logs.Dbg.Log(name, GetInstance(), "Abort", "No name provided");
			if (name != null) {
				WorkerThread workerThread = GetThread(name);
				if (workerThread != null) {
					// The aborted thread stays registered, so GetThread still returns it
					// afterwards.
					workerThread.Abort();
				} // End if we have a worker thread to abort
			} // End if we have a thread to abort
		} // End Abort()

		/// <summary>
		/// Removes the thread name provided from the stack
		/// Provided:<BR />
		/// <UL>
		/// <LI>
		/// No thread could be found with the name provided,
		/// THEN the request will be ignored
		/// </LI>
		/// <LI>
		/// A thread with the name provided is found in the stack,
		/// THEN the thread will be aborted and removed
		/// </LI>
		/// </UL>
		/// </summary>
		/// <param name="name">Name to remove</param>
		/// <remarks>
		/// If the thread is going to be removed, then this function
		/// will issue an Abort() -- issue an Abort() followed by
		/// the reutrn from GetThread() above if you wish to abort
		/// without removing the thread
		/// </remarks>
		public static void Remove(string name) {
			Common.Logging.Logs.Dbg.Log(name, GetInstance(), "Remove", "No name provided");
			if (name != null) {
				WorkerThread workerThread = GetThread(name);

				if (workerThread != null) {
					// The thread is aborted before its entry is removed. A name that is not found
					// is ignored.
					workerThread.Abort();
					// First, ensure that our hash of threads exists
					if (GetInstance().m_threads != null) {
						GetInstance().m_threads.Remove(name);
					}
				} // End if we have a worker thread
			} // End if we have a thread to remove
		} // End Remove()
		
		/// <summary>
		/// Return a string description of this object
		/// </summary>
		/// <param name="indent">Indenter to use</param>
		/// <param name="prefix">Prefix to all dumped lines (completely ignored--NULL is fine)</param>
		/// <returns>String description of this object</returns>
		public override string Dump(Common.BaseClasses.Indentation indent, string prefix) {
			string retVal = base.Dump(indent, prefix);
			indent.Indent();
			
			retVal += Dump(indent, m_threads, "Threads");
			
			indent.UnIndent();
			return retVal;
		} // End Dump()
	} // End WorkerThreadManager class
} // End Common.Threads namespace
