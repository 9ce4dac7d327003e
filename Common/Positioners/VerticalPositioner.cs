/*
 * Stacks its child positioners one after another along Y at a single X, leaving a fixed gap
 * between each child's maximum Y and the next child's start, and grows its own bounding box to
 * cover all of them.
 */
using Common.BaseClasses;
using Common.Logging;

namespace Common.Positioners {
	public class VerticalPositioner : PositionerCollection, IPositioner {
		
		//----------   Constructors   ----------
		
		public VerticalPositioner(int verticalGap) {
			m_verticalGap	=	verticalGap;
		}

		//----------   Variables   ----------

		int m_verticalGap = 0;


		//----------   Methods   ----------
		
		public override void SetPosition(int requestedX, int requestedY, int maxAvailableX, int maxAvailableY) {
			int	currentRequestedY	=	requestedY;
			CurrentX = MaximumX = requestedX;
			CurrentY = MaximumY = requestedY;
			for (int i=0; i<Count; i++) {
				IPositioner	positioner	=	(IPositioner) this[i];
				Logs.Dbg.Log(positioner, this, "SetPosition", "No IPositioner at " + i);
				if (positioner != null) {
					positioner.SetPosition(requestedX, currentRequestedY, maxAvailableX, maxAvailableY);
					
					// get our current y
					int	currentMinX	=	-1;
					int	currentMinY	=	-1;
					int	currentMaxX	=	-1;
					int	currentMaxY	=	-1;
					positioner.GetCurrentPosition(out currentMinX, out currentMinY, out currentMaxX, out currentMaxY);
					MaximumX = System.Math.Max(MaximumX, currentMaxX);
					MaximumY = System.Math.Max(MaximumY, currentMaxY);
					
					// Y advances only when a child ends past its requested Y; for example,
					// requested Y 10, gap 5 and a child ending at 30 put the next child at 35,
					// while a child reporting -1 leaves it at 10.
					if (currentMaxY > currentRequestedY) {
						// update our current y
						currentRequestedY	=	currentMaxY + m_verticalGap;
					}
				}
			}
		}
	}
}
