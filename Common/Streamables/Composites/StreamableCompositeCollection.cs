namespace Common.Streamables.Composites {
	using Common.BaseClasses;
	using Common.Collections;
	using Common.Logging;
	using Common.Streamables.Simple;
	using Common.Util;
	using System.IO;

	/// <summary>
	/// Encapsulates a streamable composite collection
	/// </summary>
	public class StreamableCompositeCollection : BaseCollectionBase, IStreamableCompositeInterface, IStreamableInterface {
		/// <summary>
		/// Construction
		/// </summary>
		public StreamableCompositeCollection()  {}

		/// <summary>
		/// Construction with a parent
		/// </summary>
		public StreamableCompositeCollection(IStreamableCompositeInterface parent)  { SetParent(parent); }

		/// <summary>
		/// Sets this collection's parent streamable
		/// </summary>
		public void SetParent(IStreamableCompositeInterface parent)  { m_parent = parent; }

		/// <summary>
		/// Helper method - checks and sets error message
		/// </summary>
		protected void SetReadError(string callingMethod, string error)  {
			// A null calling method or a null error is dropped. The collection is created only on
			// the first accepted error, so m_readErrors stays null until something is recorded.
			Logs.Dbg.Log(callingMethod, this, "SetReadError", "No calling method provided");
			if (callingMethod != null) {
				Logs.Dbg.Log(error, this, "SetReadError", "No error provided");
				if (error != null) {
					if (m_readErrors == null) {
						m_readErrors = new ErrorMessageCollection();
					}
					m_readErrors.Add(this, callingMethod, error);
				}
			}
		}

		/// <summary>
		/// Helper member - clears the read errors
		/// </summary>
		protected void ClearReadErrors()  {
			// This sets the field back to null rather than emptying it, so null keeps meaning "no
			// read errors recorded".
			m_readErrors = null;
		}


		/// <summary>
		/// Helper method - checks and sets error message
		/// </summary>
		protected void SetWriteError(string callingMethod, string error)  {
			// Same rules as SetReadError: null arguments are dropped, and the collection is
			// created lazily.
			Logs.Dbg.Log(callingMethod, this, "SetWriteError", "No calling method provided");
			if (callingMethod != null) {
				Logs.Dbg.Log(error, this, "SetWriteError", "No error provided");
				if (error != null) {
					if (m_writeErrors == null) {
						m_writeErrors = new ErrorMessageCollection();
					}
					m_writeErrors.Add(this, callingMethod, error);
				}
			}
		}

		/// <summary>
		/// Helper member - clears the write errors
		/// </summary>
		protected void ClearWriteErrors()  {
			m_writeErrors = null;
		}


		/// <summary>
		/// Adds a streamable composite to this collection
		/// </summary>
		public void Add(IStreamableCompositeInterface obj)  {
			Logs.Dbg.Log(obj, this, "Add", "No object provided");
			if (obj != null) {
				// Add and Insert skip null, but the indexer setter does not. Null slots can
				// therefore exist, and every loop below checks for them.
				List.Add(obj);
			}
		}

		/// <summary>
		/// Returns the index of a streamable composite in this collection
		/// </summary>
		public int IndexOf(IStreamableCompositeInterface obj)  {
			// A null argument gives -1, the same value List.IndexOf returns for an item that is
			// not found.
			int indexOf = -1;
			Logs.Dbg.Log(obj, this, "IndexOf", "No object provided");
			if (obj != null) {
				indexOf = List.IndexOf(obj);
			}
			return indexOf;
		}

		/// <summary>
		/// Inserts a streamable composite into the collection
		/// </summary>
		public void Insert(int index, IStreamableCompositeInterface obj)  {
			Logs.Dbg.Log(obj, this, "Insert", "No object provided");
			if (obj != null) {
				List.Insert(index, obj);
			}
		}

		/// <summary>
		/// Removes a streamable composite from this collection
		/// </summary>
		public void Remove(IStreamableCompositeInterface obj)  {
			Logs.Dbg.Log(obj, this, "Remove", "No object provided");
			if (obj != null) {
				List.Remove(obj);
			}
		}		

		/// <summary>
		/// Returns true if the collection contains the specified streamable composite
		/// </summary>
		public bool Contains(IStreamableCompositeInterface obj)  {
			bool contains = false;
			Logs.Dbg.Log(obj, this, "Contains", "No object provided");
			if (obj != null) {
				contains = List.Contains(obj);
			}
			return contains;
		}

		/// <summary>
		/// Returns the IStreamableComposite at a specified index
		/// </summary>
		public IStreamableCompositeInterface this[int index]  {
			get  { return (IStreamableCompositeInterface)List[index]; }
			set  { List[index] = value; }
		}


		/// <summary>
		/// Base class simply returns true
		/// </summary>
		public virtual bool ReadFrom(TextReader reader)  {
			// The base class reads nothing and reports success. Derived collections override this
			// to parse their items.
			return true;
		}


		/// <summary>
		/// Returns the read errors found in any item of this collection
		/// </summary>
		public string GetReadErrors()  {
			
			// This collection's own errors come first, then each non-null child's errors in index
			// order. A null slot is recorded as a new read error on this collection. That error
			// only appears on a later call, and each call adds another copy.
			string readErrors = NewString(m_readErrors != null ? m_readErrors.GetErrors() : null);
			for (int i=0, iLen=Count; i<iLen; i++) {
				IStreamableCompositeInterface streamable = this[i];
				Logs.Dbg.Log(streamable, this, "GetReadErrors", "No child at "+i);				
				if (streamable == null) { SetReadError("GetReadErrors", "No child found at "+i); }
				if (streamable != null) {
					readErrors += streamable.GetReadErrors();
				}
			}
			return readErrors;			
		}


		/// <summary>
		/// Writes every item of this collection to the specified writer
		/// </summary>
		public bool WriteTo(TextWriter writer)  {
			bool allItemsWritten = true;
			Logs.Dbg.Log(writer, this, "WriteTo", "No writer provided");
			if (writer != null) {
				// Write errors are cleared at the start of each write, so they describe only the
				// latest WriteTo. With a null writer nothing is cleared or written.
				ClearWriteErrors();
				for (int i=0, iLen=Count; i<iLen; i++) {
					IStreamableCompositeInterface streamable = this[i];
					Logs.Dbg.Log(streamable, this, "WriteTo", "No child at "+i);
					if (streamable == null) { SetWriteError("WriteTo", "No child found at "+i); }
					if (streamable != null) {						
						streamable.WriteTo(writer);
					}
				}
			}
			return allItemsWritten;
		}


		/// <summary>
		/// Returns any write errors found 
		/// </summary>
		public string GetWriteErrors()  {			
			// Same layout as GetReadErrors. A null slot adds a write error here that shows up only
			// on the next call.
			string writeErrors = NewString(m_writeErrors != null ? m_writeErrors.GetErrors() : null);
			for (int i=0, iLen=Count; i<iLen; i++) {
				IStreamableCompositeInterface streamable = this[i];
				Logs.Dbg.Log(streamable, this, "GetWriteErrors", "No child at "+i);
				if (streamable == null) { SetWriteError("GetWriteErrors", "No child found at "+i); }
				if (streamable != null) {
					writeErrors += streamable.GetWriteErrors();
				}
			}
			return writeErrors;			
		}


		/// <summary>
		/// Returns this collection's parent
		/// </summary>
		public IStreamableCompositeInterface GetParent()  { return m_parent;  }


		/// <summary>
		/// Dumps this streamable collection
		/// </summary>
		public override string Dump(Indentation indenter, string prefix)  {
			string dumpMsg = base.Dump(indenter, prefix);
			indenter.Indent();
				// Only the parent's short class name is dumped, so dumping never descends into the
				// parent.
				dumpMsg += LoggingHelper.Dump(indenter, HelperClassBase.ShortClassName(m_parent), "Parent");
				dumpMsg += LoggingHelper.Dump(indenter, m_readErrors, "Read Errors");
				dumpMsg += LoggingHelper.Dump(indenter, m_writeErrors, "Write Errors");
				dumpMsg += LoggingHelper.Dump(indenter, InnerList, "Items");
			indenter.UnIndent();
			return dumpMsg;
		}


		/// <summary>
		/// Stores this streamable's parent if any
		/// </summary>
		private IStreamableCompositeInterface m_parent = null;

		/// <summary>
		/// Holds the read errors for this instance
		/// </summary>
		private ErrorMessageCollection m_readErrors = null;

		/// <summary>
		/// Holds the write errors for this instance
		/// </summary>
		private ErrorMessageCollection m_writeErrors = null;
	}
}
