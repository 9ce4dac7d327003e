/*
 * Builds objects from a type plus constructor arguments, given directly or read from an
 * IObjectToCreateDescription. Each public entry point reduces its input to a type and a parameter
 * array. Unless a subclass overrides the virtual steps, each one ends in Construct(Type,
 * object[]). The overloads that return arrays give null, not an empty array, when the input is
 * null or empty or the count is not positive.
 */
using System;

using Common.BaseClasses;
using Common.Util;
using Common.Logging.Logs;


namespace Common.Factories
{
	public abstract class FactoryBase : BaseClass
	{
		protected FactoryBase()
		{}

		/// <summary>
		/// Public entry point that routes through the virtual Construct(descriptor), so a subclass
		/// override of that method applies here too.
		/// </summary>
		public object CreateObject(IObjectToCreateDescription from)
		{
			return Construct(from);
		}

		protected virtual object Construct(IObjectToCreateDescription from)
		{
			object result = null;
			Dbg.Log(from, this, "Construct", "No descriptor provided");

			if (from != null)
			{
				// Reading the type and parameters from the descriptor and dispatching again means
				// an override of Construct(Type, object[]) also covers creation from a descriptor.
				result = this.Construct(from.GetTypeToCreate(), from.GetConstructorParameters());
			}
			return result;
		}

		protected virtual object Construct(Type typeToConstruct, object[] parameters)
		{
			return TypeHelper.Construct(typeToConstruct, parameters);
			
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string result = base.Dump(indenter, prefix);
			indenter.Indent();
			indenter.UnIndent();
			return result;
		}
		
		public virtual object[] GetConstructedObjects(IObjectToCreateDescription from, int count)
		{
			object[] result = null;
			Dbg.Log(from, this, "GetConstructedObjects", "No descriptor provided");
			
			if (from != null)
			{
				result = this.GetConstructedObjects(from.GetTypeToCreate(), from.GetConstructorParameters(), count);
			}
			
			return result;
		}
		
		public virtual object[] GetConstructedObjects(Type typeToConstruct, int count)
		{
			object[] result = null;
			Dbg.Log(typeToConstruct, this, "GetConstructedObjects", "No type to construct provided");
			
			if (typeToConstruct != null)
			{
				result = this.GetConstructedObjects(typeToConstruct, null, count);
			}
			
			return result;
		}
		
		public virtual object[] GetConstructedObjects(Type typeToConstruct, object[] parameters, int count)
		{
			object[] result = null;
			Dbg.Log(typeToConstruct, this, "GetConstructedObjects", "No type to construct provided");
			
			// A count of 0 or below returns null. A count of 3 makes three separate Construct
			// calls, all given the same parameters array reference.
			if (typeToConstruct != null && count > 0)
			{
				result = new object [count];
				for (int i = 0; i < count; i++)
				{
					result[i] = this.Construct(typeToConstruct, parameters);
				}
			}
			
			return result;
		}
		
		public object[] GetConstructedObjects(IObjectToCreateDescription[] descriptors)
		{
			object[] result = null;
			Dbg.Log(descriptors, this, "GetConstructedObjects", "No descriptors provided");
			
			if (descriptors != null)
			{
				// Result slots line up with the input: a null descriptor at index i leaves
				// result[i] null rather than shortening the array.
				int len = descriptors.Length;
				if (len > 0)
				{
					result = new Object[len];
					for (int i = 0; i < len; i++)
					{
						IObjectToCreateDescription descriptor = descriptors[i];
						Dbg.Log(descriptor, this, "GetConstructedObjects", "No descriptor at " + i);
										
						if (descriptor != null)
						{
							result[i] = this.Construct(descriptor);
						}
					}
				}
			}
			
			return result;
		}
	}
}
