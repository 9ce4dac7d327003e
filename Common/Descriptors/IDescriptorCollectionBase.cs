using System;
using System.Collections;

using Common.BaseClasses;

namespace Common.Descriptors
{
	/// <summary>
	/// Base collection class for other collection objects.
	/// </summary>
	public abstract class IDescriptorCollectionBase : BaseCollectionBase, IDescriptor
	{
		/// <summary>
		/// No argument constructor.
		/// </summary>
		protected IDescriptorCollectionBase() {}

		/// <summary>
		/// Retrieves the index of a specified IDescriptor object in the ArrayList.
		/// </summary>
		/// <param name="obj">IDescriptor to find in the ArrayList.</param>
		/// <returns>zero-based index of the first occurrence of value within the entire ArrayList, if found; otherwise, -1</returns>
		public int IndexOf(IDescriptor obj)
		{
			// Every operation goes through List, so CollectionBase's OnValidate/OnInsert/OnRemove
			// hooks apply.
			return List.IndexOf(obj);
		}

		/// <summary>
		/// Inserts a IDescriptor object into an ArrayList at the specified index.
		/// </summary>
		/// <param name="index">zero-based index at which value should be inserted.</param>
		/// <param name="obj">IDescriptor to insert.</param>
		public void Insert(int index, IDescriptor obj)
		{
			List.Insert(index, obj);
		}

		/// <summary>
		/// Removes the first occurrence of a specific IDescriptor object from the ArrayList.
		/// </summary>
		/// <param name="obj">IDescriptor object to remove from the ArrayList.</param>
		public void Remove(IDescriptor obj)
		{
			List.Remove(obj);
		}

		/// <summary>
		/// Determines whether the ArrayList contains a specific element.
		/// </summary>
		/// <param name="obj">IDescriptor object to check for existence in the collection.</param>
		/// <returns>true if object exists in the collection; otherwise, false.</returns>
		public bool Contains(IDescriptor obj)
		{
			return List.Contains(obj);
		}

		/// <summary>
		/// Copies the entire ArrayList to a compatible one-dimensional Array, starting at the beginning of the target array.
		/// </summary>
		/// <returns>an array containing all of the elements in the collection.</returns>
		public IDescriptor[] ToArray()
		{
			IDescriptor[] objs = new IDescriptor[List.Count];
			// CopyTo into an IDescriptor array throws InvalidCastException if any element is not
			// an IDescriptor.
			List.CopyTo(objs, 0);

			return objs;
		}

		/// <summary>
		/// Concatenates the string representation of each descriptor object
		/// contained in this collection along with whitespace.
		/// </summary>
		/// <returns>string representation of the collection.</returns>
		public string GetStringRepresentation()
		{
			// An empty collection yields null, not an empty string.
			string retval = null;
			if (List.Count > 0)
			{
				foreach (IDescriptor obj in this.List)
				{
					// Concatenating onto null starts from an empty string. Every item, the last
					// included, is followed by NL. Example: items "a" and "b" give "a" NL "b" NL.
					retval += obj.GetStringRepresentation() + NL;
				}
			}
			return retval;
		}

		/// <summary>
		/// Inheriting classes must provide the concrete implementation for adding a string
		/// representation to the existing collection of items.
		/// </summary>
		/// <param name="representation">string representation of the descriptor.</param>
		/// <remarks>For example, these can be named value sections within a code writer attribute section.</remarks>
		public abstract void SetStringRepresentation(string representation);
	}
}
