using System;
using System.Drawing;
using Common.Logging;

namespace Common.BaseClasses
{
	/// <summary>
	/// A class to create arbitrary: <see cref="String"/>,.Net <see cref="Color"/>=or=<see cref="Pen"/> information in the format of a text bar
	/// </summary>
	public class TextBar : BaseClass
	{
		/// <summary>
		/// The provided: <see cref="String"/>, .Net <see cref="Color"/> or .Net <see cref="Pen"/> in the format of a text bar
		/// </summary>
		private string m_text;

		/// <summary>
		/// Constructor providing a provided width and sequence of <see cref="char"/>s
		/// </summary>
		/// <param name="width">The width of the text to be printed</param>
		/// <param name="padChar">The character to be used to pad the text bar being created</param>
		public TextBar(int width, char padChar)
		{
			// The empty string goes through the same path as the centred-text constructor, so the
			// two constructors build their bar the same way.
			this.PadStringWith(width, padChar, "");
		}

		/// <summary>
		/// Constructor providing a provided width and sequence of <see cref="char"/>s
		/// </summary>
		/// <param name="width">The width of the text to be printed</param>
		/// <param name="padChar">The character to be used to pad the text bar being created</param>
		/// <param name="textToCenter">The text to be centerred in the text bar being created</param>
		public TextBar(int width, char padChar, string textToCenter)
		{
			this.PadStringWith(width, padChar, textToCenter);
		}

		/// <summary>
		/// Method to create the text bar that will be returned from the <see cref="ToString"/> method
		/// </summary>
		/// <param name="width">The provided width for the text making up this instance</param>
		/// <param name="padChar">The padChar to use on either side of the provided text</param>
		/// <param name="textToCenter">The text to center in the text bar being created</param>
		protected virtual void PadStringWith(int width, char padChar, string textToCenter)
		{
			if ( !this.EmptyObject( textToCenter ) )
			{
				string stringToPad = textToCenter;
                // Only non-empty text gets a space on each side, and those spaces count towards
                // width.
                if ( !this.EmptyString( stringToPad ) )
				{
					stringToPad = " " + stringToPad + " ";
				}

				// Integer division gives any odd leftover to the right side. With width 11 and "
				// ab " (4 chars), left is 3 and right is 4. If the text is longer than width, both
				// counts go negative and no padding is added. The text is not cut.
				int padLeftCount = ( width - stringToPad.Length ) / 2;
				int padRightCount = width - stringToPad.Length - padLeftCount;

				this.m_text = this.GetPaddedString( padLeftCount, padChar );
				this.m_text += stringToPad;
				this.m_text += this.GetPaddedString( padRightCount, padChar );
			}
			else
			{
				// With no text, the bar is just width copies of padChar.
				this.m_text = this.GetPaddedString( width, padChar );
			}
		}

		/// <summary>
		/// Method to create the pad <see cref="String"/>
		/// </summary>
		/// <param name="width">The number of characters to pad the <see cref="String"/> with</param>
		/// <param name="padChar">The character to use to pad the <see cref="String"/> with</param>
		/// <returns>The paded <see cref="String"/></returns>
		protected string GetPaddedString(int width, char padChar)
		{
			string padString = "";
			// A width of zero or less gives an empty string.
			for (int I = 0; I < width; I++)
			{
				padString += padChar;
			}
			return padString;
		}

		/// <summary>
		/// Method to create the text bar that this object represents from the provided source
		/// </summary>
		public override string ToString()
		{
			return this.NewString( this.m_text );
		}
	}
}
