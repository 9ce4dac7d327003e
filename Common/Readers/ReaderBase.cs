/*
 * Tracks only an open/closed flag. Open and Close set it and report success, and Abort goes
 * through Close, so a subclass override of Close also governs Abort; Closed is always the negation
 * of Opened.
 */
namespace Common.Readers
{
	public abstract class ReaderBase : BaseClasses.BaseClass, IReader
	{
		private bool m_opened = false;

		protected ReaderBase()
		{
		}

		public virtual bool Open()
		{
			SetOpened();
			return true;
		}

		public virtual bool Close()
		{
			SetClosed();
			return true;
		}

		public virtual void Abort()
		{
			Close();
		}

		protected virtual void SetOpened( bool opened )
		{
			m_opened = opened;
		}

		protected virtual void SetOpened()
		{
			this.SetOpened( true );
		}

		public virtual bool Opened()
		{
			return m_opened;
		}

		public virtual bool Closed()
		{
			return !m_opened;
		}

		protected virtual void SetClosed()
		{
			m_opened = false;
		}
	}
}
