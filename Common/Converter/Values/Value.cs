/*
 * Holds one scalar as text, together with a tag naming the type it was set from, and parses that
 * text back into any primitive type on request. The typed SetValue overloads, which the
 * constructors call, write the tag first and then store the input as text, mostly through
 * Convert.ToString. The As methods parse the stored text with the matching System.Convert call.
 * The must-be-convertible flag decides what happens on failure in both directions: when set,
 * conversion exceptions reach the caller; when clear, they are caught and replaced by a zero-like
 * value or the caller's default. The flag must be set before SetValue for it to govern that call,
 * which is why most two-argument constructors set it first.
 */
using System;
using Common.Util;
using Common.BaseClasses;
using Common.Logging;

namespace Common.Converter.Values
{
    /// <summary>
    /// The stored text decides every read. The type tag is used only by TypeString, Dump and
    /// copying, and no As method looks at it, so any value can be read as any type. For example, a
    /// Value built from int 65 reads as "65" through AsString but fails AsChar, because "65" is two
    /// characters.
    /// </summary>
    public class Value : BaseClass
    {
        /// <summary>
        /// Defaults to false, which is lenient mode. It changes only through constructor
        /// assignment, SetMustBeConvertible, or copying from another Value. SetNullValue leaves it
        /// untouched.
        /// </summary>
        private bool m_mustBeConvertible = false;
        /// <summary>
        /// Stays NULL until a SetValue runs. The As methods never consult it.
        /// </summary>
        private BasicValueType m_type = BasicValueType.NULL;
        /// <summary>
        /// Starts as "" so the copy constructor keeps "" when the source's text is null. It can
        /// still become null through SetValue(string) in strict mode, because Convert.ToString of a
        /// null string returns null.
        /// </summary>
        private string m_value = "";

        public Value(bool value)
        {
            SetValue(value);
        }

        public Value(byte value)
        {
            SetValue(value);
        }

        public Value(char value)
        {
            SetValue(value);
        }

        public Value(decimal value)
        {
            SetValue(value);
        }

        public Value(double value)
        {
            SetValue(value);
        }

        public Value(float value)
        {
            SetValue(value);
        }

        public Value(int value)
        {
            SetValue(value);
        }

        public Value(long value)
        {
            SetValue(value);
        }

        /// <summary>
        /// Gives the same NULL state that SetNullValue produces: type NULL and text "".
        /// </summary>
        public Value()
        {
            SetNullValue();
        }

        /// <summary>
        /// Copies text, tag and flag through the copy constructor. AsValue, by contrast, keeps only
        /// the text and retypes it as STRING.
        /// </summary>
        public Value Clone()
        {
            return new Value(this);
        }

        public Value(sbyte value)
        {
            SetValue(value);
        }

        public Value(short value)
        {
            SetValue(value);
        }

        public Value(string value)
        {
            SetValue(value);
        }

        public Value(uint value)
        {
            SetValue(value);
        }

        public Value(ulong value)
        {
            SetValue(value);
        }

        public Value(ushort value)
        {
            SetValue(value);
        }

        /// <summary>
        /// A null source gives the NULL state, with the flag left false from its initializer.
        /// </summary>
        public Value(Value val)
        {
            if (val != null)
            {
                if (val.m_value != null)
                {
                    // String.Clone returns the same instance, so both Values share one immutable
                    // string. A null source text skips this step and leaves this text at "".
                    m_value = (string) (val.m_value.Clone());
                }
                m_type = val.m_type;
                m_mustBeConvertible = val.m_mustBeConvertible;
            } else {
                SetNullValue();
            }
        }

        /// <summary>
        /// Assigns the field directly instead of calling SetMustBeConvertible, with the same
        /// effect. The flag is set before SetValue so the chosen mode governs the conversion.
        /// </summary>
        public Value(bool value, bool mustBeConvertible)
        {
            m_mustBeConvertible = mustBeConvertible;
            SetValue(value);
        }

        /// <summary>
        /// The flag is set before SetValue because each typed SetValue checks it to choose between
        /// letting a conversion exception escape and storing that type's zero. Swapping the two
        /// lines would always convert in whatever mode the object already had.
        /// </summary>
        public Value(byte value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(char value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(decimal value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(double value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(float value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(int value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(long value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(sbyte value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(short value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(string value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(uint value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(ulong value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        public Value(ushort value, bool mustBeConvertible)
        {
            SetMustBeConvertible(mustBeConvertible);
            SetValue(value);
        }

        /// <summary>
        /// Here the order is the reverse of the other two-argument constructors, and it matters.
        /// SetValue(Value) copies the source's flag, so SetMustBeConvertible must run afterwards
        /// for the argument to win. A null source takes the NULL state, logs a debug message, and
        /// still receives the given flag.
        /// </summary>
        public Value(Value value, bool mustBeConvertible)
        {
            SetValue(value);
            SetMustBeConvertible(mustBeConvertible);
        }

        public bool MustBeConvertible()
        {
            return m_mustBeConvertible;
        }

        /// <summary>
        /// Switches to strict mode. Use SetMustBeConvertible(false) to go back to lenient mode.
        /// </summary>
        public void SetMustBeConvertible()
        {
            SetMustBeConvertible(true);
        }

        /// <summary>
        /// Affects only later SetValue and As calls. The stored text and tag stay as they are.
        /// </summary>
        public void SetMustBeConvertible(bool mustBeConvertible)
        {
            m_mustBeConvertible = mustBeConvertible;
        }

        /// <summary>
        /// The tag is written before the conversion, so it names the requested type even when the
        /// lenient fallback fires. In strict mode a thrown conversion leaves the new tag paired
        /// with the previous text. The lenient fallback stores Convert.ToString(false), which is
        /// "False".
        /// </summary>
        public void SetValue(bool val)
        {
			m_type = BasicValueType.BOOL;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString(false);
                }
			}
		}

        /// <summary>
        /// Byte text is plain digits. For example, 200 stores "200", which AsByte reads back but
        /// AsSByte cannot, since 200 exceeds sbyte's 127; lenient AsSByte then returns 0.
        /// </summary>
        public void SetValue(byte val)
        {
			m_type = BasicValueType.BYTE;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((byte) 0);
                }
			}
		}

        /// <summary>
        /// A char is stored as a one-character string, which is exactly what AsChar needs. The
        /// fallback here stores '\0', while AsChar's own lenient fallback returns a space.
        /// </summary>
        public void SetValue(char val)
        {
			m_type = BasicValueType.CHAR;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString('\0');
                }
			}
		}

        /// <summary>
        /// Convert.ToString formats with the current culture, and the As methods parse with the
        /// current culture too. A value written under one culture may therefore not read back the
        /// same under another.
        /// </summary>
        public void SetValue(decimal val)
        {
			m_type = BasicValueType.DECIMAL;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((decimal) 0);
                }
			}
		}

        /// <summary>
        /// Integer reads do not round double text. For example, Value(2.5).AsInt() calls
        /// Convert.ToInt32("2.5"), which throws FormatException, so lenient mode returns 0 rather
        /// than 2 or 3.
        /// </summary>
        public void SetValue(double val)
        {
			m_type = BasicValueType.DOUBLE;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((double) 0);
                }
			}
		}

        /// <summary>
        /// AsDouble on a float's text parses the printed digits. For 0.1f it returns the double
        /// 0.1, not the float's exact binary value widened.
        /// </summary>
        public void SetValue(float val)
        {
			m_type = BasicValueType.FLOAT;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((float) 0);
                }
			}
		}

        /// <summary>
        /// Negative ints are stored with a sign. For example, -5 stores "-5", which AsUInt() turns
        /// into 0 in lenient mode because Convert.ToUInt32 overflows, while AsUInt(uint) throws
        /// even in lenient mode.
        /// </summary>
        public void SetValue(int val)
        {
			m_type = BasicValueType.INT;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((int) 0);
                }
			}
		}

        /// <summary>
        /// For example, a long above int's range stores digits that AsInt cannot hold: lenient mode
        /// returns 0 and strict mode throws OverflowException.
        /// </summary>
        public void SetValue(long val)
        {
			m_type = BasicValueType.LONG;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((long) 0);
                }
			}
		}

        public void SetValue(sbyte val)
        {
			m_type = BasicValueType.SBYTE;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((sbyte) 0);
                }
			}
		}

        public void SetValue(short val)
        {
			m_type = BasicValueType.SHORT;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((short) 0);
                }
			}
		}

        /// <summary>
        /// Strings skip the try/catch. In strict mode Convert.ToString returns the argument
        /// unchanged, so a null stays null and later default-taking reads return their default. In
        /// lenient mode the text passes through NewString.
        /// </summary>
        public void SetValue(string val)
        {
			m_type = BasicValueType.STRING;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                m_value = NewString(val);
			}
		}

        public void SetValue(uint val)
        {
			m_type = BasicValueType.UINT;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((uint) 0);
                }
			}
		}

        /// <summary>
        /// For example, ulong.MaxValue stores 20 digits, which only AsULong, AsDouble, AsFloat and
        /// AsDecimal can hold; the narrower reads overflow.
        /// </summary>
        public void SetValue(ulong val)
        {
			m_type = BasicValueType.ULONG;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((ulong) 0);
                }
			}
		}

        public void SetValue(ushort val)
        {
			m_type = BasicValueType.USHORT;
            if (MustBeConvertible())
            {
                m_value = Convert.ToString(val);
            } else {
                try
                {
                    m_value = Convert.ToString(val);
                }
                catch
                {
                    m_value = Convert.ToString((ushort) 0);
                }
			}
		}

        /// <summary>
        /// Copies all three fields from the source, including its flag, and overwrites this
        /// instance's own flag. A null source resets to NULL without touching the flag and writes a
        /// debug log entry instead of throwing.
        /// </summary>
        public void SetValue(Value val)
        {
            if (val != null)
            {
				m_type = val.m_type;
				m_value = NewString(val.m_value);
				m_mustBeConvertible = val.m_mustBeConvertible;
            } else {
                SetNullValue();
				Logs.Dbg.Log(this, "SetValue(Value)", "No Value provided");
			}
        }

        /// <summary>
        /// Resets only the type and text, so a strict Value stays strict after being nulled. The ""
        /// text makes strict reads throw FormatException and lenient reads return 0 or false.
        /// AsUInt, AsULong and AsUShort with a default return that default instead.
        /// </summary>
        public void SetNullValue()
        {
            m_type = BasicValueType.NULL;
            m_value = "";
        }

        /// <summary>
        /// Convert.ToBoolean accepts "True" or "False" in any letter case, with surrounding
        /// whitespace. Text such as "1", "yes" or "" fails, so strict mode throws FormatException
        /// and lenient mode returns false. Null text gives false in both modes.
        /// </summary>
        public bool AsBool()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToBoolean(m_value);
            } else {
                try
                {
                    return Convert.ToBoolean(m_value);
                }
                catch
                {
                    return false;
                }
			}
		}

        /// <summary>
        /// For example, "255" gives 255. "256" and "-1" overflow, so strict mode throws
        /// OverflowException and lenient mode returns 0. Null text gives 0, because Convert.ToByte
        /// of a null string returns 0.
        /// </summary>
        public byte AsByte()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToByte(m_value);
            } else {
                try
                {
                    return Convert.ToByte(m_value);
                }
                catch
                {
                    return (byte) 0;
                }
			}
		}

        /// <summary>
        /// Convert.ToChar needs exactly one character: "A" gives 'A', while "AB" or "" fail. Null
        /// text throws ArgumentNullException, which strict mode passes on and lenient mode turns
        /// into a space.
        /// </summary>
        public char AsChar()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToChar(m_value);
            } else {
                try
                {
                    return Convert.ToChar(m_value);
                }
                catch
                {
                    return ' ';
                }
			}
		}

        public decimal AsDecimal()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToDecimal(m_value);
            } else {
                try
                {
                    return Convert.ToDecimal(m_value);
                }
                catch
                {
                    return (decimal) 0;
                }
			}
		}

        /// <summary>
        /// Lenient mode returns 0 for text that is not a number, so a stored 0 and a failed read
        /// look alike. AsDouble(double) with a distinct default separates the two cases.
        /// </summary>
        public double AsDouble()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToDouble(m_value);
            } else {
                try
                {
                    return Convert.ToDouble(m_value);
                }
                catch
                {
                    return (double) 0;
                }
			}
		}

        public float AsFloat()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToSingle(m_value);
            } else {
                try
                {
                    return Convert.ToSingle(m_value);
                }
                catch
                {
                    return (float) 0;
                }
			}
		}
        /// <summary>
        /// Surrounding whitespace is allowed, so "  42 " gives 42. A decimal point is not: "2.5"
        /// fails and gives 0 in lenient mode.
        /// </summary>
        public int AsInt()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToInt32(m_value);
            } else {
                try
                {
                    return Convert.ToInt32(m_value);
                }
                catch
                {
                    return (int) 0;
                }
			}
		}

        public long AsLong()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToInt64(m_value);
            } else {
                try
                {
                    return Convert.ToInt64(m_value);
                }
                catch
                {
                    return (long) 0;
                }
			}
		}

        /// <summary>
        /// Range is -128 to 127: "-128" parses and "128" overflows.
        /// </summary>
        public sbyte AsSByte()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToSByte(m_value);
            } else {
                try
                {
                    return Convert.ToSByte(m_value);
                }
                catch
                {
                    return (sbyte) 0;
                }
			}
		}

        public short AsShort()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToInt16(m_value);
            } else {
                try
                {
                    return Convert.ToInt16(m_value);
                }
                catch
                {
                    return 0;
                }
			}
		}

        /// <summary>
        /// Returns the raw text, which can be null after a strict SetValue(string) with null.
        /// ToString maps that case to "".
        /// </summary>
        public string AsString()
        {
            return m_value;
        }

        /// <summary>
        /// "-1" overflows here, so a Value set from a negative int reads as 0 in lenient mode and
        /// throws in strict mode.
        /// </summary>
        public uint AsUInt()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToUInt32(m_value);
            } else {
                try
                {
                    return Convert.ToUInt32(m_value);
                }
                catch
                {
                    return (uint) 0;
                }
			}
		}

        public ulong AsULong()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToUInt64(m_value);
            } else {
                try
                {
                    return Convert.ToUInt64(m_value);
                }
                catch
                {
                    return (ulong) 0;
                }
			}
		}

        public ushort AsUShort()
        {
            if (m_mustBeConvertible)
            {
                return Convert.ToUInt16(m_value);
            } else {
                try
                {
                    return Convert.ToUInt16(m_value);
                }
                catch
                {
                    return (ushort) 0;
                }
			}
		}

        /// <summary>
        /// These default-taking reads return the default only when the text is null, or when
        /// conversion throws in lenient mode. Empty text is not null, so in strict mode
        /// AsBool(true) on a NULL-state Value throws FormatException rather than returning true.
        /// </summary>
        public bool AsBool(bool defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToBoolean(m_value);
            } else {
                try
                {
                    return Convert.ToBoolean(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}

        /// <summary>
        /// For example, AsByte(9) on "300" returns 9 in lenient mode and throws in strict mode.
        /// Null text gives 9 in both modes, whereas AsByte() would give 0.
        /// </summary>
        public byte AsByte(byte defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToByte(m_value);
            } else {
                try
                {
                    return Convert.ToByte(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}

        /// <summary>
        /// The null check runs before the strict branch, so null text returns the default even in
        /// strict mode. The no-argument AsChar would hit ArgumentNullException in that case.
        /// </summary>
        public char AsChar(char defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToChar(m_value);
            } else {
                try
                {
                    return Convert.ToChar(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}

        public decimal AsDecimal(decimal defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToDecimal(m_value);
            } else {
                try
                {
                    return Convert.ToDecimal(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}

        public double AsDouble(double defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToDouble(m_value);
            } else {
                try
                {
                    return Convert.ToDouble(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}

        public float AsFloat(float defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToSingle(m_value);
            } else {
                try
                {
                    return Convert.ToSingle(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}
        /// <summary>
        /// For example, AsInt(-1) on "12" gives 12. On "" it gives -1 in lenient mode, and on "x"
        /// it throws FormatException in strict mode.
        /// </summary>
        public int AsInt(int defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToInt32(m_value);
            } else {
                try
                {
                    return Convert.ToInt32(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}

        public long AsLong(long defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToInt64(m_value);
            } else {
                try
                {
                    return Convert.ToInt64(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}

        public sbyte AsSByte(sbyte defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToSByte(m_value);
            } else {
                try
                {
                    return Convert.ToSByte(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}

        public short AsShort(short defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            if (m_mustBeConvertible)
            {
                return Convert.ToInt16(m_value);
            } else {
                try
                {
                    return Convert.ToInt16(m_value);
                }
                catch
                {
                    return defaultValue;
                }
			}
		}

        /// <summary>
        /// Only null falls back to the default. Empty text, including the NULL state, is returned
        /// as "".
        /// </summary>
        public string AsString(string defaultValue)
        {
            if (m_value == null) {
                return defaultValue;
            }
            return m_value;
        }

        /// <summary>
        /// Unlike the other default-taking reads, these three also treat empty text as missing and
        /// ignore the flag entirely. With no try/catch, "-1" or "abc" throws OverflowException or
        /// FormatException even in lenient mode. For example, the NULL state gives the default and
        /// "7" gives 7.
        /// </summary>
        public uint AsUInt(uint defaultValue)
        {
            if (string.IsNullOrEmpty(m_value)) {
                return defaultValue;
            }
            return Convert.ToUInt32(m_value);
        }

        /// <summary>
        /// Follows the same rules as AsUInt(uint): null or "" gives the default, and any other text
        /// must parse or the exception reaches the caller.
        /// </summary>
        public ulong AsULong(ulong defaultValue)
        {
            if (string.IsNullOrEmpty(m_value)) {
                return defaultValue;
            }
            return Convert.ToUInt64(m_value);
        }

        public ushort AsUShort(ushort defaultValue)
        {
            if (string.IsNullOrEmpty(m_value)) {
                return defaultValue;
            }
            return Convert.ToUInt16(m_value);
        }

        /// <summary>
        /// Builds a new Value from the text through the string constructor. The result is typed
        /// STRING with the flag false, whatever this instance's tag and flag were; Clone keeps
        /// both.
        /// </summary>
        public Value AsValue()
        {
            return new Value(m_value);
        }

        // dump value
        public override string Dump(Indentation indenter, string prefix)
        {
            // Writes the base output first, then the three fields one level deeper. Indent and
            // UnIndent must stay paired so the indenter returns to the caller's level for whatever
            // is dumped next.
            string output = base.Dump(indenter, prefix);
            indenter.Indent();
            output += Dump(indenter, m_value, "Value");
            output += Dump(indenter, TypeString(), "Type");
            output += Dump(indenter, m_mustBeConvertible, "Must Be Convertible Flag");
            indenter.UnIndent();
            return output;
        }

        public string TypeString()
        {
            // Maps the stored tag to display text. The stored value text plays no part.
            return TypeString(m_type);
        }

        /// <summary>
        /// Static, so callers can get a type's name without having a Value.
        /// </summary>
        public static string TypeString(BasicValueType valueType)
        {
            return CommonEnums.BasicValueTypeString(valueType);
        }
        /// <summary>
        /// Returns true if otherItem.Value == this.Value
        /// </summary>
        /// <returns>returns true if otherItem.Value == this.Value</returns>
        public bool Equals(Value otherItem)
        {
			// Compares only the text, using ordinal string equality, and ignores tag and flag. For
			// example, Value(1) equals Value(1L), since both store "1". otherItem must not be null
			// because its field is read directly. This overload does not override object.Equals.
			return (m_value == otherItem.m_value);
        }
        /// <summary>
        /// Returns the value of this item
        /// </summary>
        /// <returns>returns the value of this item</returns>
        public override string ToString()
        {
            string output = "";
            // Null text, possible after a strict SetValue(string) with null, prints as "" here.
            if (m_value != null)
            {
                output = m_value;
            }
            return output;
        }

        /// <summary>
        /// Passes the object's ToString text into a temporary Value built with the string
        /// constructor. Its flag is false, so the no-argument read falls back instead of throwing.
        /// For example, Value.AsInt(3.7) reads "3.7", fails integer parsing and returns 0, while
        /// Value.AsBool("TRUE") returns true.
        /// </summary>
        public static bool AsBool(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsBool();

        }
        public static byte AsByte(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsByte();

        }
        public static char AsChar(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsChar();

        }
        public static decimal AsDecimal(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsDecimal();

        }
        public static double AsDouble(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsDouble();

        }
        public static float AsFloat(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsFloat();

        }
        public static int AsInt(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsInt();

        }
        public static long AsLong(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsLong();

        }
        public static sbyte AsSByte(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsSByte();

        }
        public static short AsShort(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsShort();

        }
        /// <summary>
        /// Performs no conversion: the result is the object's ToString text as stored by
        /// SetValue(string) in lenient mode.
        /// </summary>
        public static string AsString(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsString();

        }
        /// <summary>
        /// The static unsigned helpers call the no-argument reads, not the default-taking ones.
        /// They therefore keep the lenient fallback: Value.AsUInt(-5) reads "-5" and returns 0
        /// instead of throwing.
        /// </summary>
        public static uint AsUInt(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsUInt();

        }
        public static ulong AsULong(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsULong();

        }
        public static ushort AsUShort(object obj)
        {
            string val = null;
            if (obj != null) { val = obj.ToString(); }
            return new Value(val).AsUShort();

        }

    }
}
