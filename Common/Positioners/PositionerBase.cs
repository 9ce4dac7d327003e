/*
 * Keeps a positioned element's bounding box as four integers, current X and Y for the minimum
 * corner and maximum X and Y for the far corner, which subclasses fill in through SetPosition.
 * GetCurrentPosition reports them, and the width, height and centering methods hand this object to
 * PositionerHelper.
 */
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Positioners {
	public abstract class PositionerBase : BaseClass, IPositioner {

		//----------   Constructors   ----------
		
		protected PositionerBase() { }
		
		
		//----------   Variables   ----------
		
		private	int	m_currentX	=	-1;
		/// <summary>
		/// All four start at -1, the value reported until SetPosition has run.
		/// </summary>
		private	int	m_currentY	=	-1;
		private	int	m_maxX		=	-1;
		private	int	m_maxY		=	-1;


		//----------   Accessors   ----------

		protected int CurrentX {
			set { m_currentX = value; }
			get { return m_currentX; }
		}
		
		//------------
		
		protected int CurrentY {
			set { m_currentY = value; }
			get { return m_currentY; }
		}

		//------------
		
		protected int MaximumX {
			set { m_maxX = value; }
			get { return m_maxX; }
		}
		
		//------------
		
		protected int MaximumY {
			set { m_maxY = value; }
			get { return m_maxY; }
		}
		
		
		
		//----------  Methods  ----------

		// to be implemented by subclasses
		public abstract void SetPosition(int requestedX, int requestedY, int maxAvailableX, int maxAvailableY);
		
		//--------------------
		
		public virtual void GetCurrentPosition(out int currentMinX, out int currentMinY, out int currentMaxX, out int currentMaxY) {
			// The current position is reported as the minimum corner, paired with the maxima as
			// the far corner.
			currentMinX	=	CurrentX;
			currentMinY	=	CurrentY;
			currentMaxX	=	MaximumX;
			currentMaxY	=	MaximumY;
		}
		
		//--------------------
		
		public int GetWidth() {
			return PositionerHelper.GetWidthOf(this);
		}
		
		//--------------------
		
		public int GetHeight() {
			return PositionerHelper.GetHeightOf(this);
		}
		
		//--------------------
		
		public void CenterHorizontally(int withinStartingX, int withinEndingX) {
			// Moves this positioner within the given X range; how it is moved is decided by
			// PositionerHelper.
			PositionerHelper.CenterHorizontally(this, withinStartingX, withinEndingX);
		}
		
		//--------------------
		
		public void CenterVertically(int withinStartingY, int withinEndingY) {
			PositionerHelper.CenterVertically(this, withinStartingY, withinEndingY);
		}
	}
}
