/*
 * Keeps a table of creation descriptors keyed by each descriptor's own key. It builds an object by
 * looking up a key and passing the stored descriptor to the inherited CreateObject. Descriptors
 * must first be registered with Add, either directly or through the array constructor. A key with
 * no usable entry gives null. The lookups by a single key, by a key with a count, by an array of
 * keys, or over every key all share that path.
 */
using System;

using Common.BaseClasses;
using Common.Util;
using Common.Logging.Logs;

using Common.Collections;

namespace Common.Factories.Implementations
{
	public abstract class KeyedObjectFactoryBase : FactoryBase
	{
		/// <summary>
		/// Keyed by descriptor.GetKey(). The values are the descriptors themselves and are read
		/// back as IObjectToCreateDescription.
		/// </summary>
		IObjectToCreateDescriptionHashtable m_descriptors = new IObjectToCreateDescriptionHashtable();

		protected KeyedObjectFactoryBase()
		{}
		
		protected KeyedObjectFactoryBase(IKeyedObjectToCreateDescription[] descriptors)
		{
			this.Add(descriptors);
		}

		public void Add(IKeyedObjectToCreateDescription[] descriptors)
		{
			Dbg.Log(descriptors, this, "Add", "No descriptors provided");

			if (descriptors != null)
			{
				foreach (IKeyedObjectToCreateDescription descriptor in descriptors)
				{
					this.Add(descriptor);
				}
			}
		}

		public void Add(IKeyedObjectToCreateDescription descriptor)
		{
			Dbg.Log(descriptor, this, "Add", "No descriptor provided");

			if (descriptor != null)
			{
				m_descriptors.Add(descriptor.GetKey(), descriptor);
			}
		}

		public virtual object Construct(object key)
		{
			object result = null;
			Dbg.Log(key, this, "Construct", "No key provided");
			if (key != null)
			{
				object val = m_descriptors[key];
				if (val != null)
				{
					// The as cast turns a stored value of another type into null, and the base
					// Construct answers a null descriptor with null.
					result = this.CreateObject(val as IObjectToCreateDescription);
				}
			}

			return result;
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string result = base.Dump(indenter, prefix);
			indenter.Indent();
			result += LoggingHelper.Dump(indenter, m_descriptors, "Descriptors");
			indenter.UnIndent();
			return result;
		}
		
		public object[] GetKeys()
		{
			return this.m_descriptors.GetKeys();
		}

		public ValuePairCollection GetConstructedObjectSet()
		{
			ValuePairCollection result = new ValuePairCollection();

			object[] keys = m_descriptors.GetKeys();
			// Builds one object per registered key, added in the order GetKeys returns the keys. A
			// key whose construction yields null is still added, with a null value.
			foreach (object key in keys)
			{
				object obj = Construct(key);
				result.Add(key, obj);
			}

			return result;
		}
		
		/// <summary>
		/// Because this overload is declared in the derived class, C# prefers it over the inherited
		/// (Type, int) and (descriptor, int) overloads whenever it applies. A Type or descriptor
		/// passed through a reference of this type is therefore looked up as a key. The same holds
		/// for the object[] overload below and descriptor arrays.
		/// </summary>
		public object[] GetConstructedObjects(object key, int count)
		{
			object[] result = null;
			Dbg.Log(key, this, "GetConstructedObjects", "No key provided");

			if (key != null && count > 0)
			{
				// Unlike the as cast in Construct(object), this cast throws InvalidCastException
				// if the stored value is not an IObjectToCreateDescription.
				IObjectToCreateDescription descriptors = (IObjectToCreateDescription)m_descriptors[key];
				Dbg.Log(descriptors, this, "GetConstructedObjects", "No descriptor found for " + key.ToString());

				if (descriptors != null)
				{
					result = new Object[count];
					for (int i = 0; i < count; i++)
					{
						result[i] = this.CreateObject(descriptors);
					}
				}
			}

			return result;
		}

		public object[] GetConstructedObjects(object[] keys)
		{
			object[] result = null;
			Dbg.Log(keys, this, "GetConstructedObjects", "No keys provided");

			if (keys != null)
			{
				int len = keys.Length;
				
				if (len > 0)
				{
					result = new Object[len];
					for (int i = 0; i < len; i++)
					{
						// Result slots match key positions: a null key, or one with no descriptor,
						// leaves that slot null.
						object key = keys[i];
						Dbg.Log(key, this, "GetConstructedObjects", "No key at " + i);
						
						if (key != null)
						{
							IObjectToCreateDescription descriptors = (IObjectToCreateDescription)m_descriptors[key];
							Dbg.Log(descriptors, this, "GetConstructedObjects", "No descriptor found for " + key.ToString());
									
							if (descriptors != null)
							{
								result[i] = this.CreateObject(descriptors);
							}
						}
					}	
				}
			}

			return result;
		}		
	}
}
