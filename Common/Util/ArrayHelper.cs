using System;
using System.Collections;

using CTYP = Common.Util.ArrayHelper;
using CLOG = Common.Logging.Logs;
using CBSE = Common.BaseClasses.BaseClass;
using CEUT = Common.Util.EnvironmentHelper;
using CHCB = Common.Util.HelperClassBase;

namespace Common.Util
{
	/// <summary>
	/// This class is a collection of helpers for Array manipulation
	/// </summary>
	public class ArrayHelper : HelperClassBase
	{
		//---------------------------
		//MutableObjectArray Helpers
		//---------------------------

		//---------------------------
		public static Array Append(Array array, object[] newObjects, Type typeofObjectInArray)
		{
			// Returns the input array unchanged when newObjects is null. When array is null the
			// result is the newObjects array itself, so its element type is object whatever
			// typeofObjectInArray says, and caller and result share one array.
			Array newArray = array;
			if (newObjects != null)
			{
				if (array == null)
				{
					newArray = newObjects;
				}
				else
				{
					int numberOfObjectsToAdd = newObjects.Length;
					for (int i = 0; i < numberOfObjectsToAdd; i++)
					{
						// Each element goes through the single-object Append, so every addition
						// allocates a fresh array and null entries are dropped rather than
						// appended. Adding 3 non-null objects to a length-2 array allocates arrays
						// of length 3, 4 and 5.
						newArray = Append(newArray, newObjects[i], typeofObjectInArray);
					}
				}
			}
			return newArray;
		}

		//---------------------------
		// Caution: The newObject object type must be compatible with the array type.
		// If the original array is not an array of objects, the following 
		// line will cause an error:
		// newArray.SetValue(newObject, currentObjectCount);
		// especially if the newObject is the wrong object type.
		public static Array Append(Array array, object newObject, Type typeofObjectInArray)
		{
			// A null newObject leaves the array untouched and the same reference comes back.
			Array newArray = array;
			if (newObject != null)
			{
				// Get the number of objects in the array or assume 0 if no
				// array provided i.e. this is the first element.
				int currentObjectCount = 0;
				// A null array counts as empty, so the first Append creates a one-element array of
				// typeofObjectInArray.
				if (array != null)
				{
					currentObjectCount = array.Length;
				}

				// --> try                         
				try
				{
					// Increase the number of objects in the array by 1.
					Array tempArray = Array.CreateInstance(typeofObjectInArray, currentObjectCount + 1);

					// If there are pre-exisiting objects in the array move to
					// the temporary array.
					if (array != null)
					{
						// CopyTo throws if the existing elements cannot be stored in the new
						// element type; that, like a rejected SetValue, lands in the catch below.
						array.CopyTo(tempArray, 0);
					}

					//Do this rather than : tempArray[currentObjectCount] = newObject;
					//as that does not work when tempArray is an array of arrays 
					//or an array of any other Object type.
					tempArray.SetValue(newObject, currentObjectCount);

					// Rename the temporary array as the real array.
					newArray = tempArray;
					// Finished Appending ------------------                   
				}
				// --> catch
				catch (Exception exceptionVariable)
				{
					// On any failure the exception is logged and the caller receives the original
					// array, not a partly filled copy.
					CLOG.Dbg.LogExceptionError("ArrayHelper", "Append", exceptionVariable);
				}
			}
			return newArray;
		}

		//---------------------------
		// Removes one element from an array to create a new array and inserts
		// a new object at the position given.
		public static Array ReplaceElementAt(Array array, Type typeofObjectInArray, object elementToInsert, int position)
		{
			// Remove the element at the matching position.
			Array newArray = RemoveElementAt(array, typeofObjectInArray, position);

			// insert the element at position provided.
			if (newArray != array && newArray.Length == position)
			{
				// Removal succeeded and the removed slot was the last one, e.g. length 3 with
				// position 2 leaves length 2. InsertElementAt only accepts positions below the
				// length, so the end slot has to be filled by Append.
				newArray = Append(newArray, elementToInsert, typeofObjectInArray);
			}
			else
			{
				// Also reached when RemoveElementAt handed back the input array unchanged; the
				// insert then runs against that array.
				newArray = InsertElementAt(newArray, typeofObjectInArray, elementToInsert, position);
			}
			return newArray;
		}

		//---------------------------
		// Removes one element from an array to create a new array.
		// The first occurrence of the element found is
		// the one removed.
		public static Array RemoveElement(Array array, object elementToRemove, Type typeofObjectInArray)
		{
			// The input array comes back when it is null, when elementToRemove is null or when
			// nothing matches.
			Array newArray = array;

			// Make sure we have an array to work with.
			if (array != null)
			{
				// Make sure we have an element to remove from the array
				if (elementToRemove != null)
				{
					int numberOfElements = array.Length;

					for (int i = 0; i < numberOfElements; i++)
					{
						// Get the next Element at the next position.
						object nextElement = array.GetValue(i);
						// Null slots are skipped, so a null never matches. Equals is called on the
						// stored element with elementToRemove as the argument, so the stored
						// type's Equals decides.
						if (nextElement != null)
						{
							// See if the elements in the array that is being searched
							// have an equals method that will
							// match the elementToRemove       
							if (nextElement.Equals(elementToRemove) == true)
							{
								// Element Found - Remove it and i represents the position to be removed
								newArray = RemoveElementAt(newArray, typeofObjectInArray, i);
								// Only the first match is removed; later duplicates stay in place.
								break;
							}
							// end Found element
						}
						// end nextElement != null
					}
					// end for
				}
				// end elementToRemove present
			}
			// end array
			else
			{
				CLOG.Dbg.Log("ArrayHelper", "RemoveElement", "No array provided");
			}
			return newArray;
		}

		//---------------------------
		// Removes the element at the position given to create a new array.
		public static Array RemoveElementAt(Array array, Type typeofObjectInArray, int position)
		{
			// Every rejected or failed case returns the input array itself, so callers can detect
			// a change by reference comparison, as ReplaceElementAt does.
			Array newArray = array;

			// Make sure we have an array to work with.
			if (array != null)
			{
				int numberInOriginalArray = array.Length;
				// The first argument is a condition; the message is logged only when position is
				// at or past the end.
				CLOG.Dbg.Log((position >= numberInOriginalArray), "ArrayHelper.RemoveElementAt: Bad position value [" + position + "]");
				if (position < numberInOriginalArray)
				{
					// --> try              
					try
					{
						// Removing from a one-element array yields an empty array, not null.
						int numberInNewArray = numberInOriginalArray - 1;
						// Reduce our array by 1 as we are removing the element...

						Array tempArray = Array.CreateInstance(typeofObjectInArray, numberInNewArray);

						// Copy the contents of our original array into the new size array,
						// less the element we are removing...
						int tempArrayIndex = 0;
						for (int i = 0; i < numberInOriginalArray; i++)
						{
							if (i != position)
							{
								// tempArrayIndex only advances for kept elements, so everything
								// after position shifts left by one: [a, b, c] with position 1
								// becomes [a, c].
								tempArray.SetValue(array.GetValue(i), tempArrayIndex++);
							}
						}
						newArray = tempArray;
						// Finished Element Removal ------------
					}
					// --> catch
					catch (Exception exceptionVariable)
					{
						CLOG.Dbg.LogExceptionError("ArrayHelper", "RemoveElementAt", exceptionVariable);
					}
				}
				// end the position is within the original array length
			}
			// end the array actually exists.
			else
			{
				CLOG.Dbg.Log("ArrayHelper", "RemoveElementAt", "No array provided");
			}
			return newArray;
		}

		//---------------------------
		public static Array InsertElementAt(Array array, Type typeofObjectInArray, object elementToInsert, int position)
		{
			// As with removal, a null array, a position at or past the end or an exception returns
			// the input array unchanged.
			Array newArray = array;

			// Make sure we have an array to work with.
			if (array != null)
			{
				int numberInOriginalArray = array.Length;

				// Can not insert an element where there is not one there currently.
				if (position < numberInOriginalArray)
				{
					// --> try             
					try
					{
						int numberInNewArray = numberInOriginalArray + 1;

						// Increase our array size by 1 for the new element.      
						Array tempArray = Array.CreateInstance(typeofObjectInArray, numberInNewArray);

						// Copy the contents of our original array into the new size array
						// and set the element at the provided position to the new element.      
						// Process each element in the new array...
						int oldArrayIndex = 0;
						int newArrayIndex = 0;

						// The loop runs over the new length; from position onward oldArrayIndex
						// trails newArrayIndex by one. [a, b, c] with x at position 1 gives [a, x,
						// b, c]. This method never appends at the end.
						for (int i = 0; i < numberInNewArray; i++)
						{
							if (i != position)
							{
								// If the current position is not the postion to add the element
								// then we assign the new array element from the original array.                          
								tempArray.SetValue(array.GetValue(oldArrayIndex++), newArrayIndex++);
							}
							// end original objects
							else
							{
								// Otherwise, we are at the position to add the new element so
								// we insert the new element at the current position.
								tempArray.SetValue(elementToInsert, newArrayIndex++);
							}
						}
						// End processing new array elements    
						//This is the resulting array
						newArray = tempArray;
						// Finished Element Insertion ------------------------------
					}
					// --> catch
					catch (Exception exceptionVariable)
					{
						// The failure is logged and the original array returned.
						CLOG.Dbg.LogExceptionError("ArrayHelper", "InsertElementAt", exceptionVariable);
					}
				}
				// end position is within the original array range.
				// the position provided is an attemt to move beyond the end of
				// the array which is not allowed.
				else
				{
					CLOG.Dbg.Log("ArrayHelper.InsertElementAt: Bad position value [" + position + "]");
				}
			}
			// end array does not exist.
			else
			{
				CLOG.Dbg.Log("ArrayHelper", "InsertElementAt", "No array provided");
			}
			return newArray;
		}

		//---------------------------
		public static bool HasElement(Array array, object element)
		{
			bool containsElement = false;
			// Nulls are checked here so a null argument gives false without the log entry
			// GetElementPosition would write.
			if (array != null && element != null)
			{
				int elementPosition = GetElementPosition(array, element);

				if (elementPosition >= 0)
				{
					containsElement = true;
				}
				// end Found
			}
			// complete.
			return containsElement;
		}

		//---------------------------
		public static int GetElementPosition(Array array, object element)
		{
			// -1 means not found, and is also the answer for a null array or element.
			int elementPosition = -1;
			if (array != null)
			{
				if (element != null)
				{
					int numberInOriginalArray = array.Length;
					for (int i = 0; i < numberInOriginalArray; i++)
					{
						// Go to the next element to be compared
						object currentArrayObject = array.GetValue(i);

						// Null slots are skipped and equality is the stored element's Equals, the
						// same as RemoveElement; the first match wins.
						if (currentArrayObject != null)
						{
							// See if the elements in the array that is being searched
							// have an equals method that will
							// match the element        
							if (currentArrayObject.Equals(element) == true)
							{
								// Element Found
								elementPosition = i;
								break;
							}
							// end Found element
						}
						// end end currentArrayObject != null
					}
					// end for
				}
				// end element present
				else
				{
					CLOG.Dbg.Log("ArrayHelper", "GetElementPosition", "No element provided");
				}
			}
			// end array
			else
			{
				CLOG.Dbg.Log("ArrayHelper", "GetElementPosition", "No array provided");
			}
			return elementPosition;
		}

		#region COLLECTION TO ARRAY HELPERS
		//---------------------------
		public static object[] GetArrayFrom(CollectionBase collection)
		{
			// A null collection gives null, while an empty one gives a zero-length array.
			object[] retValue = null;
			if (collection != null)
			{
				int numberInCollection = collection.Count;
				retValue = new object[numberInCollection];
				for (int i = 0; i < numberInCollection; ++i)
				{
					object obj = ICollectionHelper.GetObjectAt(collection, i);
					retValue[i] = obj;
				}
			}
			else
			{
				CLOG.Dbg.Log("ArrayHelper", "GetArrayFrom", "No collection provided");
			}
			return retValue;
		}

		//---------------------------
		// Pushes an element in position [fromPosition] along the array until it reaches
		// the position [toPosition]. If [fromPosition] is less than [toPosition] then
		// the elements move to the right in the array, otherwise to the left.
		// If the element is to be moved left, then the element in the [toPosition] is
		// replaced by the one in [fromPosition] and the one in [toPosition] moves one
		// element position to the left. Likewise if the element is to be moved to the
		// right, then the element at the [fromPosition] is replaced by the [toPosition]
		// element, which in turn moves to the right...
		public static object[] ChangeElementPosition(object[] objects, int fromPosition, int toPosition)
		{
			// Works in place: the returned reference is the input array, and invalid positions
			// leave it untouched. Equal positions change nothing.
			object[] changedObjects = objects;
			if (objects != null)
			{
				int objLength = objects.Length;
				if (fromPosition >= 0 && fromPosition < objLength)
				{
					object replacementObject = null;
					if (toPosition >= 0 && toPosition < objLength)
					{
						if (fromPosition < toPosition)
						{
							// Moving right: each slot from fromPosition takes its right neighbour,
							// then the saved element lands at toPosition. [a, b, c, d] from 1 to 3
							// gives [a, c, d, b].
							for (int i = fromPosition; i <= toPosition; i++)
							{
								if (i == fromPosition)
								{
									replacementObject = changedObjects[i];
								}
								if (i == toPosition)
								{
									changedObjects[i] = replacementObject;
									break;
								}
								changedObjects[i] = changedObjects[i + 1];
							}
						}
						else if (fromPosition > toPosition)
						{
							// Moving left mirrors this: [a, b, c, d] from 3 to 1 gives [a, d, b,
							// c].
							for (int i = fromPosition; i >= toPosition; i--)
							{
								if (i == fromPosition)
								{
									replacementObject = changedObjects[i];
								}
								if (i == toPosition)
								{
									changedObjects[i] = replacementObject;
									break;
								}
								changedObjects[i] = changedObjects[i - 1];
							}
						}
					}
					else
					{
						CLOG.Dbg.Log("ArrayHelper", "ChangeElementPosition", "Bad toPosition value: " + toPosition);
					}
				}
				else
				{
					CLOG.Dbg.Log("ArrayHelper", "ChangeElementPosition", "Bad fromPosition value: " + fromPosition);
				}
			}
			else
			{
				CLOG.Dbg.Log("ArrayHelper", "ChangeElementPosition", "No array provided");
			}
			return changedObjects;
		}

		//---------------------------
		// Swaps the contents of the two nominated positions
		public static object[] SwapElements(object[] objects, int firstPosition, int secondPosition)
		{
			// Swaps in place on the input array; the return value is the same reference. Equal
			// positions leave the array as it was.
			object[] swappedObjects = objects;
			if (objects != null)
			{
				int objLength = objects.Length;
				if (firstPosition >= 0 && firstPosition < objLength)
				{
					if (secondPosition >= 0 && secondPosition < objLength)
					{
						object tempObject1 = swappedObjects[firstPosition];
						object tempObject2 = swappedObjects[secondPosition];
						swappedObjects[firstPosition] = tempObject2;
						swappedObjects[secondPosition] = tempObject1;
					}
					else
					{
						CLOG.Dbg.Log("ArrayHelper", "SwapElements", "Bad secondPosition value: " + secondPosition);
					}
				}
				else
				{
					CLOG.Dbg.Log("ArrayHelper", "SwapElements", "Bad firstPosition value: " + firstPosition);
				}
			}
			else
			{
				CLOG.Dbg.Log("ArrayHelper", "SwapElements", "No array provided");
			}
			return swappedObjects;
		}

		//---------------------------
		public static string[] GetShortClassNames(object[] objects)
		{
			// Starts as null and grows one element per object, so both a null and an empty input
			// give null.
			string[] classes = null;
			if (objects != null)
			{
				int numberOfObjects = objects.Length;
				for (int i = 0; i < numberOfObjects; i++)
				{
					object obj = objects[i];
					// Get the class [name]...
					string className = CHCB.ShortClassName(obj);
					// Now, concatenate the new value to the array...
					classes = StringArrayHelper.Append(classes, className);
				}
			}
			return classes;
		}
		//---------------------------
		public static string[] GetShortClassNames(ArrayList objects)
		{
			string[] classes = null;
			if (objects != null)
			{
				int numberOfObjects = objects.Count;
				for (int i = 0; i < numberOfObjects; i++)
				{
					object obj = objects[i];
					// Get the class [name]...
					string className = CHCB.ShortClassName(obj);
					// Now, concatenate the new value to the array...
					classes = StringArrayHelper.Append(classes, className);
				}
			}
			return classes;
		}

		//---------------------------
		public static string[] GetToStringValues(object[] objects)
		{
			string[] classes = null;
			if (objects != null)
			{
				int numberOfObjects = objects.Length;
				for (int i = 0; i < numberOfObjects; i++)
				{
					object obj = objects[i];
					// A null entry becomes an empty string so result index i always matches input
					// index i.
					if (obj != null)
					{
						string objString = obj.ToString();
						// Now, concatenate the new value to the array...
						classes = StringArrayHelper.Append(classes, objString);
					}
					else
					{
						CLOG.Dbg.Log("ArrayHelper", "GetToStringValues", "No value at " + i);
						classes = StringArrayHelper.Append(classes, "");
					}
				}
			}
			return classes;
		}
		#endregion

		//--------------------------
		public static void MoveElementUp(object[] elements, object elementToMove)
		{
			// Check we have valid args
			if (CHCB.EmptyObject(elements) == false && CHCB.EmptyObject(elementToMove) == false)
			{
				// The position is found with Equals, so the first equal element moves. Its slot is
				// then filled with elementToMove itself, which may be a different instance from
				// the one stored there.
				int currentPos = GetElementPosition(elements, elementToMove);
				// If the current pos is 0 then it's at the top so don't do anything.
				if (currentPos >= 1)
				{
					// hold the one above us
					object holdObject = elements[currentPos - 1];
					elements[currentPos - 1] = elementToMove;
					elements[currentPos] = holdObject;
				}
			}
		}

		//--------------------------
		public static void MoveElementDown(object[] elements, object elementToMove)
		{
			// Check we have valid args
			if (CHCB.EmptyObject(elements) == false && CHCB.EmptyObject(elementToMove) == false)
			{
				// -1 (not found) fails the first test, and the last element cannot move further
				// down.
				int currentPos = GetElementPosition(elements, elementToMove);
				// If the current pos is the last position then don't do anything.
				if (currentPos >= 0 && currentPos < (elements.Length - 1))
				{
					object holdObject = elements[currentPos + 1];
					elements[currentPos + 1] = elementToMove;
					elements[currentPos] = holdObject;
				}
			}
		}

		//------------------------------
		public static object[] GetInstancesFromOfType(object[] objs, Type typeToReturn)
		{
			// Stays null when nothing matches, or when objs or typeToReturn is null.
			object[] returnObjects = null;
			// Only do this processing if there is an argument
			if (objs != null)
			{
				// But also only if there is a type to instaniate...
				if (typeToReturn != null)
				{
					foreach (object obj in objs)
					{
						if (TypeHelper.IsTypeOf(obj, typeToReturn) == true)
						{
							// A value-type array such as int[] cannot be cast to object[], so
							// value types are collected into an object array; reference-type
							// arrays convert through array covariance.
							returnObjects = (object[])Append(returnObjects, obj, typeToReturn.IsValueType ? typeof(object) : typeToReturn);
						}
					}
				}
				else
				{
					CLOG.Dbg.Log("ArrayHelper", "GetInstancesFromOfType", "No type provided");
				}
			}
			return returnObjects;
		}

	} //END HelperClass ArrayHelper
}
