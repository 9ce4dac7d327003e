using System.Drawing;
using Common.Collections;
using Common.ColorSets;
using Common.Logging;

namespace CommonWin.ColorSets
{
  /// <summary>
  /// Defines a control's color set set.  A control always as two colors: a forecolor, and a backcolor.
  /// </summary>
  public class ControlColorSet : ColorSet
  {
    /// <summary>
    /// Index 0 matches the order the constructor passes to the base array { foreColor, backColor };
    /// if that order changes, these indexes must change with it.
    /// </summary>
    private int FORECOLOR_POS = 0;
    private int BACKCOLOR_POS = 1;

    public ControlColorSet ( object key, Color foreColor, Color backColor )
      : base ( key, new Color[] { foreColor, backColor } )
    {
    }

    //
    // Commonly used colors within the control.
    //

    public Color ForeColor
    {
      get
      {
        return this [FORECOLOR_POS];
      }
      set
      {
        this [FORECOLOR_POS] = value;
      }
    }

    public Color BackColor
    {
      get
      {
        return this [BACKCOLOR_POS];
      }
      set
      {
        this [BACKCOLOR_POS] = value;
      }
    }

    /// <summary>
    /// Returns a color at a specific position within the color mapping.
    /// </summary>
    /// <param name="position"> The position of the color to return.</param>
    /// <returns> The color at the position, or Color.Transparent for an invalid position value.</returns>
    protected Color this [int position]
    {
      get
      {
        // Transparent is the fallback both when Colors is null and when the position is out of
        // range; only the out-of-range case is logged.
        Color color = Color.Transparent;
        Color [] colors = Colors;
        if ( colors != null )
        {
          if ( position >= 0 && position < colors.Length )
          {
            color = colors [position];
          }
          else
          {
            Logs.Dbg.Log ( this, "this[position]", "Bad position value: " + position );
          }
        }
        return color;
      }
      set
      {
        Color [] colors = Colors;
        // When Colors is null or the position is out of range, the write is dropped; only the
        // out-of-range case is logged.
        if ( colors != null )
        {
          if ( position >= 0 && position < colors.Length )
          {
            colors [position] = value;
          }
          else
          {
            Logs.Dbg.Log ( this, "this[position]", "Bad position value: " + position );
          }
        }
      }
    }

    protected override NameValuePair [] GetPropertyValuesToSet ( )
    {
      // The names are those of this class's ForeColor and BackColor properties, listed in the same
      // order as the color positions.
      NameValuePair [] p = new NameValuePair [2];

      p[0] = new NameValuePair ( "ForeColor", ForeColor );
      p[1] = new NameValuePair ( "BackColor", BackColor );

      return p;
    }
  }
}
