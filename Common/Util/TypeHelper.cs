/*
 * Reflection helpers for walking a type's base-class chain, building instances from argument
 * values, and testing whether a type matches a class or an interface. The inheritance methods
 * follow BaseType from the given type up to the root, and GetInheritanceTreeString joins the names
 * with periods. Construct picks a constructor by the runtime types of its arguments, which it gets
 * from GetTypeArrayFrom, and logs failures instead of throwing.
 */
using System;
using System.Reflection;
using System.Collections.Specialized;
using Common.Logging;

namespace Common.Util
{
	/// <summary>
	/// Summary description for TypeHelper.
	/// </summary>
	public class TypeHelper : HelperClassBase
	{
		#region Inheritance Handling
		
		/// <summary>
		/// For System.String, the chain is System.String then System.Object, so the result is
		/// "System.String.System.Object". A null type gives an empty string.
		/// </summary>
		public static string GetInheritanceTreeString(Type type)
		{
			string		ret			= "";
			
			if (type != null)
			{
				string []	nameTree	= GetInheritanceTree(type);

				if (nameTree != null)
				{
					bool	addPeriod	= false;
					
					int	count	= nameTree.Length;
					
					for (int i = 0; i < count; ++i)
					{
						if (addPeriod)
						{
							ret		+= ".";
						}
						else
						{
							addPeriod	= true;
						}

						string	name		= nameTree[i];
						
						if (name != null)
						{
							ret		+= name;
						}
						else
						{
							Logs.Dbg.Log("TypeHelper", "GetInheritanceTreeString",
								"No class name at " + i);
							
							ret		+= "<Unknown>";
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log("TypeHelper", "GetInheritanceTreeString", 
					"No type provided");
			}
			
			return(ret);
		}
		
		/// <summary>
		/// Names come from Type.ToString, ordered from the given type to the root. An interface has
		/// a null BaseType, so its array holds just its own name.
		/// </summary>
		public static string [] GetInheritanceTree(Type type)
		{
			string []				ret			= null;
			StringCollection		nameList	= new StringCollection();
			
			if (type != null)
			{
				for(;type != null; type = type.BaseType)
				{
					nameList.Add(type.ToString());
				}
				
				int	count	= nameList.Count;
				ret		= new string [count];

				for (int i = 0; i < count; ++i)
				{
					string	name	= (string) nameList[i];
					
					ret[i]	= name;
				}
			}
			else
			{
				Logs.Dbg.Log("TypeHelper", "GetInheritanceTree", 
					"No Type provided");
			}
			
			return(ret);
		}			
		
		/// <summary>
		/// Walks the chain the same way as GetInheritanceTree, but passes each name through
		/// StringHelper.SubStringAfterLastInstanceOf with ".".
		/// </summary>
		public static string [] GetShortNameInheritanceTree(Type type)
		{
			string []				ret			= null;
			StringCollection		nameList	= new StringCollection();
			
			if (type != null)
			{
				for(;type != null; type = type.BaseType)
				{
					nameList.Add(type.ToString());
				}
				
				int	count	= nameList.Count;
				ret		= new string [count];

				for (int i = 0; i < count; ++i)
				{
					string	name	= StringHelper.SubStringAfterLastInstanceOf(
						nameList[i], ".");
					
					ret[i]	= name;
				}
			}
			else
			{
				Logs.Dbg.Log("TypeHelper", "GetShortNameInheritanceTree", 
					"No Type provided");
			}
			
			return(ret);
		}			
		
		/// <summary>
		/// A null parameters array looks up the parameterless constructor. A null argument, a
		/// missing constructor or an exception thrown while constructing each give null, with a log
		/// entry.
		/// </summary>
		public static object Construct(Type typeToConstruct, object[] parameters)
		{
			object				ret				= null;

			if (typeToConstruct != null)
			{
				Type []			typeArray		= new Type[0];

				if (parameters != null)
				{
					typeArray		= TypeHelper.GetTypeArrayFrom(parameters);
				}

				// GetConstructor throws on a null entry in the type array, so a null argument,
				// which leaves an empty slot from GetTypeArrayFrom, skips the lookup.
				ConstructorInfo	constructorInfo	= (Array.IndexOf(typeArray, null) < 0) ?
					typeToConstruct.GetConstructor(typeArray) : null;

				if (constructorInfo != null)
				{
					try
					{
						ret				= constructorInfo.Invoke(parameters);
					}
					catch(Exception E)
					{
						Logs.Dbg.LogExceptionError("TypeHelper", "Construct", E);
					}
				}
				else
				{
					Logs.Dbg.Log("TypeHelper", "Construct", 
						"No ConstructorInfo found for " + typeToConstruct.ToString());
				}					
			}
			else
			{
				Logs.Dbg.Log("TypeHelper", "Construct", "No type provided");
			}
			
			return(ret);
		}			
	
		/// <summary>
		/// A null object leaves a null slot, since its type cannot be known; a null array gives
		/// null.
		/// </summary>
		public static Type [] GetTypeArrayFrom(object [] objs)
		{
			Type []		ret		= null;
			
			if (objs != null)
			{
				int		cnt		= objs.Length;
				
				ret				= new Type[cnt];
				
				for (int i = 0; i < cnt; ++i)
				{
					object		obj		= objs[i];
					
					if (obj != null)
					{
						ret[i]		= obj.GetType();
					}
				}
			}
			else
			{
				Logs.Dbg.Log("TypeHelper", "GetTypeArrayFrom", 
					"No objects provided");
			}
			
			return(ret);
		}
		
		public static bool IsTypeOf(object objectToCheck, System.Type typeItShouldBe)
		{
			bool	ret		= false;
			
			if (objectToCheck != null)
			{
				ret		= IsTypeOf(objectToCheck.GetType(), typeItShouldBe);
			}
			else
			{
				Logs.Dbg.Log("TypeHelper", "IsTypeOf", 
					"No object to check provided");
			}
			
			return(ret);
		}
		
		/// <summary>
		/// An interface is matched through GetInterface on its simple name, ignoring case, so
		/// matching is by name only. A class matches when the two types are equal or typeToCheck
		/// derives from it. A null argument gives false.
		/// </summary>
		public static bool IsTypeOf(System.Type typeToCheck, System.Type typeItShouldBe)
		{
			bool	ret		= false;
			
			if (typeToCheck != null)
			{
				if (typeItShouldBe != null)
				{
					if (typeItShouldBe.IsInterface)
					{
						if (typeToCheck.GetInterface(typeItShouldBe.Name, true) != null)
						{
							ret		= true;
						}
					}
					else
					{
						// Is it the same class?
						ret		= typeToCheck.Equals(typeItShouldBe) ||
							// or is it a parent class?
							typeToCheck.IsSubclassOf(typeItShouldBe);
					}
				}
				else
				{
					Logs.Dbg.Log("TypeHelper", "IsTypeOf", 
						"No type it should be provided");
				}
			}
			else
			{
				Logs.Dbg.Log("TypeHelper", "IsTypeOf", 
					"No type to check provided");
			}
			
			return(ret);
		}
		
		#endregion
		
		#region Naming
	
		/// <summary>
		/// Never returns null: a null type gives "[null Type]", and ShortSafeTypeName trims
		/// whatever this returns at its last period.
		/// </summary>
		public static string SafeTypeName(Type type)
		{
			string		ret		= "[null Type]";
			
			if (type != null)
			{
				ret		= type.ToString();
			}
			
			return(ret);
		}

		public static string ShortSafeTypeName(Type type)
		{
			return(StringHelper.SubStringAfterLastInstanceOf(SafeTypeName(type), "."));
		}
		
		#endregion
	}
}
