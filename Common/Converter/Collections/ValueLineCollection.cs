/*
 * Holds an ordered list of ValueLine rows, each a row of Value fields, and joins them into text
 * with an end-of-record string placed after every row. Rows can be appended as whole lines, single
 * values or strings. They can also be set by position with padding, or copied in from another
 * collection as one new ValueLine per row. Lookups by line and column return null rather than
 * throwing when the line or column lies past the end. It also offers row-count and field-count
 * checks and exposes its list through IListSource.
 */
namespace Common.Converter.Collections
{
   using System;
   using System.ComponentModel;
   using System.Collections;
   using Common.BaseClasses;
   using Common.Converter.Values;
   using Common.Converter.ValueLines;    
   using Common.Logging;

   /// <summary>
	/// Summary description for ValueLineCollection.
	/// </summary>
   [TypeConverter(typeof(ValueLineCollectionTypeConverter))]
   public class ValueLineCollection : BaseCollectionBase, IListSource
	{
        /// <summary>
        /// End-of-record string that GetString appends after each row; it starts as NL and is
        /// replaced by the constructors that take an EOR or a source collection.
        /// </summary>
        String m_EOR = NL;

        public ValueLineCollection() : base()
        {
        }

        public ValueLineCollection(String eor) : base()
        {
            this.SetEOR(eor);
        }


        /// <summary>
        /// Takes the source's EOR and then a copy of each of its non-null rows; a null source
        /// leaves the default EOR and no rows.
        /// </summary>
        public ValueLineCollection(ValueLineCollection collection) : base()
        {
            if (collection != null)
            {
                this.SetEOR(collection.EOR());
                this.Add(collection);
            }
        }


        /// <summary>
        /// The given EOR is set first and kept even when a source is supplied, so the source's own
        /// EOR is not used here.
        /// </summary>
        public ValueLineCollection(ValueLineCollection collection, String eor) : base()
        {
            SetEOR(eor);

            if (collection != null)
            {
                this.Add(collection);
            }
        }

        
        protected void SetEOR(String eor)
        {
            Logs.Dbg.Log(eor, this, "SetEOR", "No EOR string provided");

            m_EOR = this.NewString(eor);
        }

        protected String EOR()
        {
            return this.NewString(m_EOR);
        }


        /// <summary>
        /// Appends a new ValueLine built by the ValueLine copy constructor for each non-null source
        /// row, so the row objects themselves are not shared. Null rows are skipped, so the result
        /// can have fewer rows than the source.
        /// </summary>
        protected void AddWithoutConversion(ValueLineCollection collection)
        {
            if (collection != null)
            {
                int count = collection.Count;
                
                for (int i = 0; i < count; i++)
                {
                    ValueLine originalValueLine = (ValueLine) collection[i];

                    if (originalValueLine != null)
                    {
                        ValueLine      copyValueLine = new ValueLine(originalValueLine);
                        this.Add(copyValueLine);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the contents with copies of the given collection's rows; a null argument simply
        /// leaves this collection empty.
        /// </summary>
        public void SetCollection(ValueLineCollection collection)
        {
            Clear();
            Add(collection);
        }

        public void SetValueLineAt(ValueLine line, int position)
        {
            Logs.Dbg.Log(((position < 0)), this, "SetValueLineAt", "Bad position: " + position);
            
            int i = List.Count;

            // Pads with empty rows until Count exceeds position: with Count 2 and position 4,
            // three rows are added (Count becomes 5) and index 4 is then replaced. For a negative
            // position no padding happens and the indexer below rejects the index.
            while (i++ < position + 1)
            {
                List.Add(new ValueLine());
            }

            List[position] = line;
        }

        /// <summary>
        /// Only writes into an existing row: unlike SetValueLineAt, a line position past the end is
        /// ignored rather than padded.
        /// </summary>
        public void SetValueAt(Value val, int linePosition, int fieldPosition)
        {
            ValueLine valueLine = GetValueLineAt(linePosition);

            Logs.Dbg.Log(valueLine, this, "SetValueAt", "No ValueLine at " + linePosition);

            if (valueLine != null)
            {
                valueLine.SetValueAt(val, fieldPosition);
            }
        }
        

        public void SetStringAt(String val, int linePosition, int fieldPosition)
        {
            SetValueAt(new Value(val), linePosition, fieldPosition);
        }


        public virtual void Add(ValueLine  val)
        {
            List.Add(val);
        }


        /// <summary>
        /// Wraps the value in a new one-field row and appends it through the virtual
        /// Add(ValueLine).
        /// </summary>
        public virtual void Add(Value val)
        {
            ValueLine valueLine = new ValueLine();
            valueLine.Add(val);
            Add(valueLine);
        }


        public virtual void Add(String val)
        {
            Add(new Value(val));
        }


        public void Remove(int position)
        {
            List.RemoveAt(position);
        }


        /// <summary>
        /// The base version copies rows through AddWithoutConversion; SetCollection and both
        /// copying constructors call this overload, so an override changes what they take in.
        /// </summary>
        public virtual void Add(ValueLineCollection collection)
        {
            AddWithoutConversion(collection);
        }



        /// <summary>
        /// Returns null when the row is missing or columnPosition is not below the row's field
        /// count; for example, on a 3-field row column 3 gives null.
        /// </summary>
        public Value GetValueAt(int linePosition, int columnPosition)
        {
            Value value = null;

            ValueLine valueLine = GetValueLineAt(linePosition);

            if ((valueLine != null) && (columnPosition < valueLine.Count))
            {
                value = valueLine.GetValueAt(columnPosition);
            }

            return value;
        }

        public String GetStringAt(int linePosition, int columnPosition)
        {
            String value = null;

            Value valueObj = GetValueAt(linePosition, columnPosition);

            if (valueObj != null)
            {
                value = valueObj.AsString();
            }

            return value;
        }

        /// <summary>
        /// Only the upper bound is checked: a position at or past Count returns null, while a
        /// negative one goes straight to the list indexer.
        /// </summary>
        public ValueLine GetValueLineAt(int linePosition)
        {
            ValueLine valueLine = null;

            if (linePosition < List.Count)
            {
                valueLine = (ValueLine) List[linePosition];
            }

            return valueLine;
        }


        /// <summary>
        /// Concatenates each non-null row's text followed by EOR, so the last row also ends with
        /// EOR: rows rendering as "a" and "b" with EOR ";" give "a;b;". Returns null, not an empty
        /// string, when there are no rows.
        /// </summary>
        public virtual String GetString()
        {
            String text = null;

            int count = this.Count;

            for (int i = 0; i < count; i++)
            {
                ValueLine valueLine = GetValueLineAt(i);
                Logs.Dbg.Log(valueLine, this, "GetString", "No ValueLine at " + i);

                if (valueLine != null)
                {
                    if (text == null)
                    {
                        text = "";
                    }

                    text += (valueLine.GetString() + EOR());
                }
            }

            return text;
        }


        /// <summary>
        /// Equal only when both hold the same number of rows and no pair differs under the !=
        /// operator, which compares references unless ValueLine overloads it. The EOR strings are
        /// not compared, and a null argument gives false.
        /// </summary>
        public bool Equals(ValueLineCollection otherItem)
        {
            bool itemIsSame = false;
           
            Logs.Dbg.Log(otherItem, this, "Equals", "No item to compare to");

            if (otherItem != null)
            {
                int thisCount  = this.Count;
                int otherCount = otherItem.Count;

                if (thisCount == otherCount)
                {
                    itemIsSame = true;

                    for (int i = 0; i < thisCount; i++)
                    {
                        ValueLine thisValueLine  = (ValueLine) this[i];
                        ValueLine otherValueLine = (ValueLine) otherItem[i];

                        if (thisValueLine != otherValueLine)
                        {
                            itemIsSame = false;
                            break;
                        }
                    }
                }
            }

            return itemIsSame;
        }


        #region IListSource Members

        public IList GetList()
        {
            return base.List;
        }

        public bool ContainsListCollection
        {
            get
            {
                return true;
            }
        }

        #endregion

       

        /// <summary>
        /// Returns true for an empty collection; otherwise stops at the first null row or the first
        /// row whose ValidateNumberOfFields check fails, returning false.
        /// </summary>
        public bool ValidateNumberOfValueLineFields(int shouldHaveCount)
        {
            bool isValid = true;

            int count = this.Count;

            for (int i = 0; i < count; i++)
            {
                ValueLine valueLine = this.GetValueLineAt(i);
                Logs.Dbg.Log(valueLine, this, "ValidateNumberOfValueLineFields", "No value line at " + i);

                if (valueLine != null)
                {
                    isValid = valueLine.ValidateNumberOfFields(shouldHaveCount);

                    if (!isValid)
                    {
                        break;
                    }
                }
                else
                {
                    isValid = false;
                    break;
                }
            }

            return isValid;
        }

        /// <summary>
        /// True only when the row count equals shouldHaveCount exactly and no row is null; for
        /// example, three rows with one null fail even when 3 is expected.
        /// </summary>
        public bool ValidateNumberOfValueLines(int shouldHaveCount)
        {
            bool isValid = true;

            int count = this.Count;

            if (count == shouldHaveCount)
            {
                for (int i = 0; i < count; i++)
                {
                    ValueLine valueLine = this.GetValueLineAt(i);
                    Logs.Dbg.Log(valueLine, this, "ValidateNumberOfValueLines", "No value line at " + i);

                    if (valueLine == null)
                    {
                        isValid = false;
                        break;
                    }
                }
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }
    }
}
