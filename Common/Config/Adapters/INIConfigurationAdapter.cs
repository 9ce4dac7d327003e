/*
 * Loads a line-based store of "[section]" headers and "key=value" lines into a TwoKeyObjectMapping
 * on first access, and answers get, set and remove calls from that cached mapping. Section names
 * first pass through GetFullSubKey, and current-user calls are routed through UserQualifiedSubKey
 * to the local-machine methods. Changes stay in memory until a persistNow flag or PersistAllNow
 * calls WriteAllValues, which resets the output and rewrites every section. The reader-only
 * constructor marks the adapter read-only.
 */
using System;
using Common.Logging.Logs;
using Common.Util;
using Common.BaseClasses;
using Common.Collections;
using Common.Mappings;
using Common.Mappings.Objects;
using Common.Readers;
using Common.Writers;

namespace Common.Config.Adapters
{
	/// <summary>
	/// Class for reading and writing a configuration of linewise items
	/// </summary>
	public class INIConfigurationAdapter : ConfigurationAdapterBase
	{
		//
		// Members

		TwoKeyObjectMapping m_values ;

		private IStringReader m_input ;
		private IStringWriter m_output ;

		/// <summary>
		/// True only when the single-argument constructor built the adapter; IsReadOnly reports it.
		/// </summary>
		private bool m_readOnly ;

		//
		// Constructor(s)

		public INIConfigurationAdapter(IStringReader input, IStringWriter output)
		{
			Dbg.Log(input, this, "Constructor", "No StringReaderBase provided") ;

			m_input = input ;
			SetOutput(output) ;
		}

		//
		// Constructor(s)

		public INIConfigurationAdapter(IStringReader input)
		{
			Dbg.Log(input, this, "Constructor", "No StringReaderBase provided") ;

			m_input = input ;
			m_readOnly = true ;
		}

		//
		// Accessor(s)

		protected IStringWriter GetOutput()
		{
			return m_output ;
		}

		protected void SetOutput(IStringWriter inter)
		{
			Dbg.Log(inter, this, "SetOutput", "No output provided") ;

			m_output = inter ;
		}

		protected TwoKeyObjectMapping GetValues()
		{
			// The first access reads the whole input, and later calls reuse the cached mapping, so
			// edits made through Set or Remove persist until written.
			if ( m_values == null )
			{
				ReadAllValues() ;
			}

			return m_values ;
		}

		protected void ReadAllValues()
		{
			// The mapping is replaced before reading, so earlier in-memory values are dropped, and
			// if reading throws, the values read up to that point stay cached.
			m_values = new TwoKeyObjectMapping() ;

			try
			{
				if (m_input != null)
				{
					// An already open reader is closed first, so reading always begins with a
					// fresh Open.
					if (m_input.Opened())
					{
						m_input.Close() ;
					}

					m_input.Open() ;

					string line = null ;

					string currentSubKey = null ;
					string key = null ;

					do
					{
						line = m_input.Read() ;

						if (line != null)
						{
							line = line.Trim() ;

							if ( ! EmptyString(line) )
							{
								// For "[Paths]", Substring(1) gives "Paths]", and the text before
								// ']' becomes the section for the lines that follow.
								if ( line[0] == '[' )
								{
									line = line.Substring(1) ;

									currentSubKey = StringHelper.SubStringBefore(line, "]") ;
								}
								else
								{
									// Other lines are split at '=' and both parts are trimmed, so
									// " Size = 10 " stores key "Size" with value "10" under the
									// current section.
									key = StringHelper.SubStringBefore(line, "=") ;

									key = key.Trim() ;

									string value ;

									value = StringHelper.SubStringAfter(line, "=") ;

									value = value.Trim() ;

									Dbg.Log(currentSubKey, this, "ReadAllValues", key + " has no subKey value") ;

									// Entries that appear before any section header are not
									// stored.
									if (currentSubKey != null)
									{
										m_values.Set(currentSubKey, key, value) ;
									}
								}
							}
						}
					}
					while (line != null);

					m_input.Close() ;
				}
			}
			catch (Exception e)
			{
				Dbg.LogExceptionErrorAndRethrow(this, "ReadAllValues", e) ;
			}
		}

		protected void WriteAllValues()
		{
			try
			{
				// Loads the values before the output is reset, so a first write re-emits the
				// input's contents along with any changes.
				GetValues() ;

				// Output left open by an earlier write is aborted, then reset and reopened, so the
				// whole configuration is written from scratch.
				if ( m_output.Opened() )
				{
					m_output.Abort() ;
				}

				m_output.ResetOutput() ;
				m_output.Open() ;

				if (m_values != null)
				{
					object[] subKeys = m_values.GetKeys() ;

					if (subKeys != null)
					{
						// Starts true so no SubKeyPrefix is written before the first section; each
						// later section gets the prefix, when it is non-null, ahead of its header.
						bool lastLineWasEmpty = true ;

						for (int i = 0, n = subKeys.Length; i < n; i++) 
						{
							string subKey = (string) subKeys[i] ;

							if (subKey != null)
							{
								string subKeyPrefix ;

								if ( ! lastLineWasEmpty )
								{
									subKeyPrefix = SubKeyPrefix() ;

									if ( subKeyPrefix != null)
									{
										m_output.Write(subKeyPrefix) ;
									}
								}
								else
								{
									lastLineWasEmpty = false ;
								}

								m_output.Write("[" + subKey + "]") ;

								OneKeyMappingBase mapping = m_values.GetMapping(subKey) ;

								if (mapping != null)
								{
									object[] keys = mapping.GetKeys() ;

									if (keys != null)
									{
										for (int j = 0, m = keys.Length; j < m; j++) 
										{
											string key = (string) keys[j] ;

											if (key != null)
											{
												string value = (string) m_values.GetValue(subKey, key) ;

												m_output.Write(key + "=" + value) ;
											}
										}
									}
								}
							}
						}
					}
				}

				m_output.Close() ;
			}
			catch (Exception e)
			{
				Dbg.LogExceptionErrorAndRethrow(this, "WriteAllValues", e) ;
			}
		}

		//
		// ConfigurationAdapterBase methods

		public override string GetLocalMachineKeyData(string subKey, string keyName, ref bool existed) 
		{
			string rc = null ;

			TwoKeyObjectMapping tkom = GetValues() ;

			if (tkom != null)
			{
				// existed is set to true only when a non-null value comes back for that section
				// and key.
				rc = (string) tkom.GetValue( GetFullSubKey(subKey), keyName ) ;

				existed = !(rc == null) ;
			}

			return rc ;
		}

		public override void SetLocalMachineKeyData(string subKey, string keyName, string newValue, bool persistNow) 
		{
			TwoKeyObjectMapping tkom = GetValues() ;

			if (tkom != null)
			{
				tkom.Set( GetFullSubKey(subKey), keyName, newValue ) ;

				// Without persistNow the change stays in memory until PersistAllNow or another
				// persisting call rewrites the output.
				if (persistNow)
				{
					WriteAllValues() ;
				}
			}
		}

		public override void RemoveLocalMachineKeyData(string subKey, string keyName, bool persistNow) 
		{
			TwoKeyObjectMapping tkom = GetValues() ;

			if (tkom != null)
			{
				tkom.Remove( GetFullSubKey(subKey), keyName ) ;

				if (persistNow)
				{
					WriteAllValues() ;
				}
			}
		}

		public override string GetCurrentUserKeyData(string subKey, string keyName, ref bool existed) 
		{
			// Current-user data uses the same mapping as local-machine data, with only the section
			// name altered by UserQualifiedSubKey.
			return GetLocalMachineKeyData(UserQualifiedSubKey(subKey), keyName, ref existed) ;
		}

		public override void SetCurrentUserKeyData(string subKey, string keyName, string newValue, bool persistNow) 
		{
			SetLocalMachineKeyData(UserQualifiedSubKey(subKey), keyName, newValue, persistNow) ;
		}

		public override void RemoveCurrentUserKeyData(string subKey, string keyName, bool persistNow) 
		{
			RemoveLocalMachineKeyData(UserQualifiedSubKey(subKey), keyName, persistNow) ;
		}

		/// <summary>
		/// Is write not allowed for this adapter
		/// </summary>
		/// <returns></returns>
		public override bool IsReadOnly()
		{
			return m_readOnly ;
		}

		//
		// INIConfigurationAdapter methods

		/// <summary>
		/// The Windows system uses ' ' here to provide a blank line but few 
		/// others support it. If you override and return a string other than null
		/// then that is put between each subkey output.
		/// 
		/// Keep in mind that this is included only when writing the entire output
		/// fresh, the changes to the loaded configuration don't suffer from this
		/// formatting issue.
		/// </summary>
		/// <returns></returns>
		protected virtual string SubKeyPrefix()
		{
			return null ;
		}

		public override void SetCurrentUserKeyDataCollection(string subKey, string keyNamePrefix, string[] collection, bool persistNow)
		{
			SetLocalMachineKeyDataCollection(UserQualifiedSubKey(subKey), keyNamePrefix, collection, persistNow) ;
		}

		public override void SetLocalMachineKeyDataCollection(string subKey, string keyNamePrefix, string[] collection, bool persistNow)
		{
			TwoKeyObjectMapping tkom = GetValues() ;

			if (tkom != null)
			{
				// With prefix "Recent" and collection {"a","b"}, this writes RecentCount=2,
				// Recent1=a and Recent2=b; a null collection writes only RecentCount=0.
				string countName = keyNamePrefix + "Count" ;

				int collectionLength = 0 ;

				if (collection != null)
				{
					collectionLength = collection.Length ;
				}

				//
				// Always set the count so you can have "keyNamePrefix" and "keyNamePrefix1" and it would know that there is no further ones
				tkom.Set( GetFullSubKey(subKey), countName, "" + collectionLength) ;

				// Keys are numbered from 1, so key i takes collection[i - 1].
				for (int i = 1 ; i <= collectionLength ; i++) 
				{
					string key = keyNamePrefix + i ;

					string value = collection[i - 1] ;
					
					tkom.Set( GetFullSubKey(subKey), key, value ) ;
				}

				if (persistNow)
				{
					WriteAllValues() ;
				}
			}
		}

		public override void PersistAllNow()
		{
			WriteAllValues() ;
		}

		public override string Dump( Indentation indenter, string prefix )
		{
			string rc = base.Dump( indenter, prefix ) ;

			// The adapter's own fields are dumped one indent level deeper than the base dump.
			indenter.Indent() ;

			rc += LoggingHelper.Dump( indenter, m_values, "Values") ;
			rc += LoggingHelper.Dump( indenter, m_input, "Reader") ;
			rc += LoggingHelper.Dump( indenter, m_output, "Writer") ;
			rc += LoggingHelper.Dump( indenter, m_readOnly, "ReadOnly") ;

			indenter.UnIndent() ;

			return rc ;
		}
	}
}
