/*
 * Keeps an ordered list of IStreamableInterface children and treats them as one streamable.
 * WriteTo writes every child in order to the same TextWriter, and the error getters join this
 * collection's own messages with each child's. Read and write errors are held in two lazily
 * created ErrorMessageCollection lists that the Set methods fill and the Clear methods drop. Add,
 * Insert, Remove, IndexOf and Contains ignore a null child, but the indexer setter can still store
 * one, and the traversals then record an error for it. ReadFrom reads nothing and reports success.
 */
namespace Common.Streamables.Simple
{
	using System;
    using Common.BaseClasses;
    using Common.Logging;
    using Common.Collections;
    using Common.Util;

    /// <summary>
    /// This class is a collection of StreamableBase objects.
    /// </summary>
    public class StreamableCollection : BaseCollectionBase, IStreamableInterface
	{
        // ===========================================================
        // Variables
        // ===========================================================
        ErrorMessageCollection m_readErrors;
        /// <summary>
        /// Both error lists stay null until the first error is recorded and return to null when
        /// cleared.
        /// </summary>
        ErrorMessageCollection m_writeErrors;
        
        // ===========================================================
        // Constructors
        // ===========================================================
        public StreamableCollection()
		{
		}


        // ===========================================================
        // Methods
        // ===========================================================
        protected void SetReadError(String callingMethod, String error)
        {
            Logs.Dbg.Log(callingMethod, this, "SetReadError", "No calling method provided");

            // Both the calling method name and the message must be non-null for anything to be
            // recorded.
            if (callingMethod != null)
            {
                Logs.Dbg.Log(error, this, "SetReadError", "No error provided");

                if (error != null)
                {
                    if (m_readErrors == null)
                    {
                        m_readErrors = new ErrorMessageCollection();
                    }

                    m_readErrors.Add(this, callingMethod, error);
                }
            }
        }


        /// <summary>
        /// Dropping the list rather than emptying it lets SetReadError recreate it on the next
        /// error.
        /// </summary>
        protected void ClearReadErrors()
        {
            m_readErrors = null;
        }


        protected void SetWriteError(String callingMethod, String error)
        {
            Logs.Dbg.Log(callingMethod, this, "SetWriteError", "No calling method provided");

            if (callingMethod != null)
            {
                Logs.Dbg.Log(error, this, "SetWriteError", "No error provided");

                if (error != null)
                {
                    if (m_writeErrors == null)
                    {
                        m_writeErrors = new ErrorMessageCollection();
                    }

                    m_writeErrors.Add(this, callingMethod, error);
                }
            }
        }

        protected void ClearWriteErrors()
        {
            m_writeErrors = null;
        }

        public void Add(IStreamableInterface obj)
		{
            Logs.Dbg.Log(obj, this, "Add", "No object provided");

            if (obj != null)
            {
                List.Add(obj);
            }
		}	


		/// <summary>
		/// Returns -1 for a null object as well as for one that is not in the list.
		/// </summary>
		public int IndexOf(IStreamableInterface obj) 
		{
			int index = -1;
            
            Logs.Dbg.Log(obj, this, "IndexOf", "No object provided");

            if (obj != null)
            {
                index = List.IndexOf(obj);
            }

			return index;
		}	


		/// <summary>
		/// A null object is ignored; an out-of-range index is left to the list's own range check.
		/// </summary>
		public void Insert(int index, IStreamableInterface obj) 
		{
            Logs.Dbg.Log(obj, this, "Insert", "No object provided");

            if (obj != null)
            {
                List.Insert(index, obj);
            }
		}	


		public void Remove(IStreamableInterface obj)
		{
            Logs.Dbg.Log(obj, this, "Remove", "No object provided");

            if (obj != null)
            {
                List.Remove(obj);
            }
		}	


		public bool Contains(IStreamableInterface obj) 
		{
			bool doesContain = false;
            
            Logs.Dbg.Log(obj, this, "Contains", "No object provided");

            if (obj != null)
            {
                doesContain = List.Contains(obj);
            }

			return doesContain;
		}

		
		public IStreamableInterface this[int index]
		{
            get
            {
                return (IStreamableInterface) List[index];
            }
            
            // Unlike Add and Insert, the setter stores null, which is how a null child can reach
            // the traversals below.
            set
			{
				List[index] = value;
			}
		}

        #region IStreamableInterface Members

        /// <summary>
        /// Reads nothing from the reader and always reports success.
        /// </summary>
        public virtual bool ReadFrom(System.IO.TextReader reader)
        {
            return true;
        }

        /// <summary>
        /// Starts with this collection's own read errors and appends each child's. Because
        /// concatenating null with a string gives a string, the result is null only when there are
        /// no own errors and no children; otherwise it may be an empty string. A null child is
        /// recorded as a read error after the own errors were copied, so it first shows in the next
        /// call and is added again on each call.
        /// </summary>
        public String GetReadErrors()
        {
            String text = null;

            if (m_readErrors != null)
            {
                text = NewString(m_readErrors.GetErrors());
            }
            
            int count = this.Count;

            for (int i = 0; i < count; i++)
            {
                IStreamableInterface obj = this[i];
                Logs.Dbg.Log(obj, this, "GetReadErrors", "No child at " + i);

                if (obj == null)
                {
                    SetReadError("GetReadErrors", "No child found at " + i);
                }

                if (obj != null)
                {
                    text += obj.GetReadErrors();
                }
            }

            return text;
        }


        /// <summary>
        /// Clears the previous write errors, then writes each non-null child in order, recording
        /// null children as write errors. The result is true in every case, including a null
        /// writer, and the children's own WriteTo results are not used.
        /// </summary>
        public bool WriteTo(System.IO.TextWriter writer)
        {
            bool sent = true;
            Logs.Dbg.Log(writer, this, "WriteTo", "No writer provided");

            if (writer != null)
            {
                this.ClearWriteErrors();

                int count = this.Count;

                for (int i = 0; i < count; i++)
                {
                    IStreamableInterface obj = this[i];
                    Logs.Dbg.Log(obj, this, "WriteTo", "No child at " + i);

                    if (obj == null)
                    {
                        SetWriteError("WriteTo", "No child found at " + i);
                    }

                    if (obj != null)
                    {
                        obj.WriteTo(writer);
                    }
                }
            }

            return sent;
        }

        /// <summary>
        /// Joins write errors the same way GetReadErrors joins read errors, including the
        /// null-child recording.
        /// </summary>
        public String GetWriteErrors()
        {
            String text = null;

            if (m_writeErrors != null)
            {
                text = NewString(m_writeErrors.GetErrors());
            }
            
            int count = this.Count;

            for (int i = 0; i < count; i++)
            {
                IStreamableInterface obj = this[i];
                Logs.Dbg.Log(obj, this, "GetWriteErrors", "No child at " + i);

                if (obj == null)
                {
                    SetWriteError("GetWriteErrors", "No child found at " + i);
                }

                if (obj != null)
                {
                    text += obj.GetWriteErrors();
                }
            }

            return text;
        }

        #endregion

        #region IDebuggable Members

        
        /// <summary>
        /// Dump the object as a string for debugging.
        /// </summary>
        /// <param name="indenter">Indentation object.</param>
        /// <param name="prefix">Prefix for this item.</param>
        /// <returns>The string describing the object.</returns>
        public override string Dump(Indentation indenter, string prefix)
        {
            // Dumps the base object, then the two error lists and the child list one indent level
            // deeper.
            string text = base.Dump(indenter, prefix);

            indenter.Indent();
            text += LoggingHelper.Dump(indenter, m_readErrors,  "Read Errors");
            text += LoggingHelper.Dump(indenter, m_writeErrors, "Write Errors");
            text += LoggingHelper.Dump(indenter, this.InnerList, "Items");
            indenter.UnIndent();

            return text;
        }

        #endregion
    }
}
