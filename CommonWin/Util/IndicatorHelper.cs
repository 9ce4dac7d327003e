/*
 * Copies the display settings of an Indicator control to or from an IndicatorDescription. There
 * are four variants. Two copy from descriptor to control: one through ordinary property setters,
 * one through the control's SetThe...ValueDirectly methods. Two copy from control to descriptor:
 * one through property setters, one through the descriptor's SetThe...WithoutAlteringControl
 * methods. If either argument is null, nothing is copied and a line goes to the debug log instead
 * of an exception being thrown.
 */
using System.Windows;
using Common.Util;
using Common.Logging;
using CommonWin.Controls;

namespace CommonWin.Util
{ 
	public class IndicatorHelper : HelperClassBase
	{
		/// <summary>
		/// This covers every gap, image and colour value, plus Name, Title, Subscript and Font.
		/// Font on the control maps to TheFont on the descriptor.
		/// </summary>
		public static void SetControlPropertiesFromDescriptor( Indicator ctl, IndicatorDescription descriptor )
		{
			if ( ctl != null )
			{
				if ( descriptor != null )
				{
					ctl.Name = descriptor.Name;
					ctl.Title = descriptor.Title;
					ctl.Subscript = descriptor.Subscript;
					ctl.TopGap = descriptor.TopGap;
					ctl.BottomGap = descriptor.BottomGap;
					ctl.TitleToImageGap = descriptor.TitleToImageGap;
					ctl.ImageToSubscriptGap = descriptor.ImageToSubscriptGap;
					ctl.LeftGap = descriptor.LeftGap;
					ctl.RightGap = descriptor.RightGap;
					ctl.ImageKey = descriptor.ImageKey;
					ctl.Images = descriptor.Images;
					ctl.BackColor = descriptor.BackColor;
					ctl.ForeColor = descriptor.ForeColor;
					// The descriptor's Font value is stored under TheFont, while the control uses
					// the standard Font property.
					ctl.Font = descriptor.TheFont;
				}
				else
				{
					Logs.Dbg.Log( "IndicatorHelper", "SetControlPropertiesFromDescriptor", "No descriptor provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "IndicatorHelper", "SetControlPropertiesFromDescriptor", "No control provided" );
			}
		}

		/// <summary>
		/// This copies the same set of values as SetControlPropertiesFromDescriptor, but in the
		/// other direction.
		/// </summary>
		public static void SetDescriptorPropertiesFromControl( Indicator ctl, IndicatorDescription descriptor )
		{
			if ( ctl != null )
			{
				if ( descriptor != null )
				{
					descriptor.Name = ctl.Name;
					descriptor.Title = ctl.Title;
					descriptor.Subscript = ctl.Subscript;
					descriptor.TopGap = ctl.TopGap;
					descriptor.BottomGap = ctl.BottomGap;
					descriptor.TitleToImageGap = ctl.TitleToImageGap;
					descriptor.ImageToSubscriptGap = ctl.ImageToSubscriptGap;
					descriptor.LeftGap = ctl.LeftGap;
					descriptor.RightGap = ctl.RightGap;
					descriptor.ImageKey = ctl.ImageKey;
					descriptor.Images = ctl.Images;
					descriptor.BackColor = ctl.BackColor;
					descriptor.ForeColor = ctl.ForeColor;
					descriptor.TheFont = ctl.Font;
					// After all values are copied, the control is handed to SetTheRealIndicator,
					// so the descriptor ends up holding both the copied values and the control
					// itself.
					descriptor.SetTheRealIndicator( ctl );
				}
				else
				{
					Logs.Dbg.Log( "IndicatorHelper", "SetDescriptorPropertiesFromControl", "No descriptor provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "IndicatorHelper", "SetDescriptorPropertiesFromControl", "No control provided" );
			}
		}


		/// <summary>
		/// This reads the same fields as SetDescriptorPropertiesFromControl, but writes each one
		/// through the descriptor's WithoutAlteringControl setter rather than its property.
		/// </summary>
		public static void SetDescriptorPropertiesFromControlWithoutChangingControl( Indicator ctl, IndicatorDescription descriptor )
		{
			if ( ctl != null )
			{
				if ( descriptor != null )
				{
					descriptor.SetTheNameWithoutAlteringControl( ctl.Name );
					descriptor.SetTheTitleWithoutAlteringControl( ctl.Title );
					descriptor.SetTheSubscriptWithoutAlteringControl( ctl.Subscript );
					descriptor.SetTheTopGapWithoutAlteringControl( ctl.TopGap );
					descriptor.SetTheBottomGapWithoutAlteringControl( ctl.BottomGap );
					descriptor.SetTheTitleToImageGapWithoutAlteringControl( ctl.TitleToImageGap );
					descriptor.SetTheImageToSubscriptGapWithoutAlteringControl( ctl.ImageToSubscriptGap );
					descriptor.SetTheLeftGapWithoutAlteringControl( ctl.LeftGap );
					descriptor.SetTheRightGapWithoutAlteringControl( ctl.RightGap );
					descriptor.SetTheImageKeyWithoutAlteringControl( ctl.ImageKey );
					descriptor.SetTheImagesWithoutAlteringControl( ctl.Images );
					descriptor.SetTheBackgroundColorWithoutAlteringControl( ctl.BackColor );
					descriptor.SetTheForegroundColorWithoutAlteringControl( ctl.ForeColor );
					descriptor.SetTheFontWithoutAlteringControl( ctl.Font );
					// As in the property-based variant, the control is handed over last, once
					// every value has been stored.
					descriptor.SetTheRealIndicator( ctl );
				}
				else
				{
					Logs.Dbg.Log( "IndicatorHelper", "SetDescriptorPropertiesFromControlWithoutChangingControl", "No descriptor provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "IndicatorHelper", "SetDescriptorPropertiesFromControlWithoutChangingControl", "No control provided" );
			}
		}



		/// <summary>
		/// The descriptor is checked before the control here. Only name, title, subscript, colours,
		/// font and TheImage are copied; the gap values, ImageKey and Images are left alone.
		/// </summary>
		public static void SetControlValuesFromDescriptorDirectly( Indicator ctl, IndicatorDescription descriptor )
		{
			if ( descriptor != null )
			{
				if ( ctl != null )
				{
					ctl.SetTheNameValueDirectly( descriptor.Name );
					ctl.SetTheTitleValueDirectly( descriptor.Title );
					ctl.SetTheSubscriptValueDirectly( descriptor.Subscript );
					ctl.SetTheBackgroundColorValueDirectly( descriptor.BackColor );
					ctl.SetTheForegroundColorValueDirectly( descriptor.ForeColor );
					ctl.SetTheFontValueDirectly( descriptor.TheFont );
					// The control takes the descriptor's TheImage directly, rather than ImageKey
					// and Images as in the property-based copy.
					ctl.SetTheImageValueDirectly( descriptor.TheImage );
				}
				else
				{
					Logs.Dbg.Log( "IndicatorHelper", "SetControlValuesFromDescriptorDirectly", "No control provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "IndicatorHelper", "SetControlValuesFromDescriptorDirectly", "No control provided" );
			}
		}
	}
}
