/*
 * Static helpers that measure IPositioner rectangles and center them within a horizontal or
 * vertical range while leaving the other axis unchanged. Each center call reads the current
 * rectangle and measures its span, then either shifts it to the middle of the range or, when it
 * does not fit, stretches or shrinks it to fill the range exactly. The array forms apply this to
 * each non-null element and log the null ones.
 */
namespace Common.Util
{
	/// <summary>
	/// Summary description for PositionerHelper.
	/// </summary>
	public class PositionerHelper
	{
		public PositionerHelper()
		{
		}

		static public int GetWidthOf(Common.Positioners.IPositioner positioner)
		{
			int left	= 0;
			int top		= 0;
			int right	= 0;
			int bottom	= 0;

			positioner.GetCurrentPosition(out left, out top, out right, out bottom);

			// The size is right minus left, so an inverted rectangle gives a negative width.
			return right - left;
		}

		static public int GetHeightOf(Common.Positioners.IPositioner positioner)
		{
			int left	= 0;
			int top		= 0;
			int right	= 0;
			int bottom	= 0;

			positioner.GetCurrentPosition(out left, out top, out right, out bottom);

			return bottom - top;
		}

		static public void CenterAllHorizonally(Common.Positioners.IPositioner[] positioners, int withinStartingX, int withinEndingX)
		{
			Common.Logging.Logs.Dbg.Log(positioners, "PositionerHelper", "CenterAllHorizontally", "No positioners provided");
			if (positioners != null)
			{
				int c = positioners.Length;
				for(int i=0; i<c; i++)
				{
					Common.Positioners.IPositioner pos = positioners[i];
					Common.Logging.Logs.Dbg.Log(pos, "PositionerHelper", "CenterAllHorizontally", "No positioner at " + i);
					if (pos != null)
					{
						CenterHorizontally(pos, withinStartingX, withinEndingX);
					}
				}
			}
		}

		static public void CenterHorizontally(Common.Positioners.IPositioner positioner, int withinStartingX, int withinEndingX)
		{
			Common.Logging.Logs.Dbg.Log(positioner, "PositionerHelper", "CenterHorizontally", "No positioner provided");
			if (positioner != null)
			{
				int left	= 0;
				int top		= 0;
				int right	= 0;
				int bottom	= 0;

				positioner.GetCurrentPosition(out left, out top, out right, out bottom);

				// GetWidthOf reads the position a second time instead of reusing left and right.
				int width = GetWidthOf(positioner);
				int maxWidth = withinEndingX - withinStartingX;

				if (maxWidth > width)
				{
					// For range 0..100 and width 30, x2 is 35 and the result spans 35..65; an odd
					// gap rounds down, so width 31 spans 34..65.
					int x2 = (maxWidth - width)/2;
					positioner.SetPosition(withinStartingX + x2, top, withinStartingX + x2 + width, bottom);
				}
				else
				{
					// A width equal to or larger than the range makes the rectangle span exactly
					// withinStartingX..withinEndingX, so an oversized one is narrowed.
					positioner.SetPosition(withinStartingX, top, withinEndingX, bottom);
				}
			}
		}

		static public void CenterAllVertically(Common.Positioners.IPositioner[] positioners, int withinStartingY, int withinEndingY)
		{
			Common.Logging.Logs.Dbg.Log(positioners, "PositionerHelper", "CenterAllVertically", "No positioners provided");
			if (positioners != null)
			{
				int c = positioners.Length;
				for(int i=0; i<c; i++)
				{
					Common.Positioners.IPositioner pos = positioners[i];
					Common.Logging.Logs.Dbg.Log(pos, "PositionerHelper", "CenterAllVertically", "No positioner at " + i);
					if (pos != null)
					{
						CenterVertically(pos, withinStartingY, withinEndingY);
					}
				}
			}
		}

		static public void CenterVertically(Common.Positioners.IPositioner positioner, int withinStartingY, int withinEndingY)
		{
			Common.Logging.Logs.Dbg.Log(positioner, "PositionerHelper", "CenterVertically", "No positioner provided");
			if (positioner != null)
			{
				int left	= 0;
				int top		= 0;
				int right	= 0;
				int bottom	= 0;

				positioner.GetCurrentPosition(out left, out top, out right, out bottom);

				int height = GetHeightOf(positioner);
				int maxHeight = withinEndingY - withinStartingY;

				if (maxHeight > height)
				{
					int y2 = (maxHeight - height)/2;
					// For range 10..70 and height 20, y2 is 20 and the result spans 30..50; left
					// and right are kept.
					positioner.SetPosition(left, withinStartingY + y2, right, withinStartingY + y2 + height);
				}
				else
				{
					// A height equal to or larger than the range is set to exactly
					// withinStartingY..withinEndingY.
					positioner.SetPosition(left, withinStartingY, right, withinEndingY);
				}				
			}
		}
	}
}
