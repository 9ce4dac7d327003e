/*
 * Stores an integer as a bool array, index 0 holding the least significant bit, so it can be read
 * back whole or changed bit by bit. SetValue fills the array, GetValue rebuilds the integer from
 * it, and the bit methods read, set or clear single positions.
 */
using System;
using Common.BaseClasses;
using Common.Logging;

namespace Common.BitSets
{
	/// <summary>
	/// Summary description for BitSet.
	/// </summary>
	public class BitSet : BaseClass
	{
		private bool [] m_values;
		
		public BitSet(int val) : base()
		{
			SetValue(val);
		}
		
		protected BitSet(): base()
		{
		}

        /// <summary>
        /// Doubles curr past val to count bits, then subtracts descending powers of two; for 5,
        /// numBits is 3 and the bits become true,false,true from index 0. Zero or negative values
        /// give an empty array.
        /// </summary>
        public void SetValue(int val)
		{
			int curr = 1;
			int numBits = 0;
			while (curr <= val)
			{
				curr *=2;
				numBits++;
			}
			// Steps curr back to the highest power of two not above val.
			if (curr > 1)
			{
				curr /= 2;
			}
			
			m_values = new bool[numBits];
			for (int i = 0; i < numBits; i++)
			{
				int bit = val / curr;
				if (bit > 0)
				{
					m_values[numBits - 1 - i] = true;
					val -= curr;
				}
				else
				{
					m_values[numBits - 1 - i] = false;
				}
				curr /= 2;
			}
		}

		public int GetValue()
		{
			int val = 0;
			if (m_values != null)
			{
				bool started = true;
				// Walks from the top index down, doubling then adding each bit.
				for (int i = 0, l = m_values.Length; i < l; i++)
				{
					if (!started)
					{
						val *= 2;
					}
					started = false;
					bool bitIsOn = m_values[l - 1 - i];
					if (bitIsOn)
					{
						val++;
					}
				}
			}
			return val;
		}

		public bool GetBitAt(int position)
		{
			bool val = false;
			if (m_values != null)
			{
				// Out-of-range positions read as false.
				try
				{
					val = m_values[position];
				}
				catch
				{
				}
			}
			return val;
		}

		public void SetBitAt(int position)
		{
			if (m_values != null)
			{
				try
				{
					m_values[position] = true;
				}
				catch
				{
					try
					{
						int prevLen = m_values.Length;
						// Grows the array so position becomes its last index, keeping the existing
						// bits.
						bool [] newMem = new bool[position+1];
						m_values.CopyTo(newMem, 0);
						m_values = newMem;
						for (int i = prevLen; i < position; i++)
						{
							m_values[i] = false;
						}
						m_values[position] = true;
					}
					catch(Exception e)
					{
						Logs.Dbg.LogExceptionError(this, "SetBitAt", e);
					}
				}
			}
		}

		public void ClearBitAt(int position)
		{
			if (m_values != null)
			{
				try
				{
					m_values[position] = false;
				}
				catch
				{
				}
			}
		}

		public override string Dump(Indentation indent, string prefix)
		{
			string s = base.Dump(indent, prefix);
			indent.Indent();
			s += Dump(indent, m_values, "Values");
			indent.UnIndent();
			return s;
		}
	}
}
