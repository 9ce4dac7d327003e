/*
 * Offers byte-array helpers: appending one array onto another and comparing two arrays by content.
 */
using Common.BaseClasses;
using Common.Logging;

namespace Common.Util {
	public class ByteHelper : HelperClassBase {
		
		public static void AppendBytes(ref byte[] destination, byte[] bytes) {
			if (bytes != null) {
				int	numBytes	=	bytes.Length;
				for (int i=0; i < numBytes; i++) {
					byte	b	=	bytes[i];
					// Bytes are added one at a time, and destination is replaced by each returned
					// array, which is why it is passed by ref.
					destination = (byte[]) ArrayHelper.Append(destination, b, typeof(byte));
				}
			} else {
				Logs.Dbg.Log("ByteHelper", "AppendBytes", "No bytes provided");
			}
		}
        
		//--------------------
		
		public static bool ArraysEqual(byte[] array1, byte[] array2) {
			// Two nulls count as equal, one null or differing lengths as unequal; otherwise the
			// scan stops at the first mismatch, so {1,2} and {1,3} differ at index 1.
			bool	isEqual = false;
			if (array1 != null) {
				if (array2 != null) {
					int	length	=	array1.Length;
					if (array2.Length == length) {
						isEqual = true;
						for (int i=0; i<length; i++) {
							byte	b1	=	array1[i];
							byte	b2	=	array2[i];
							if (b1 != b2) {
								isEqual = false;
								break;
							}
						}
					}
				}
			} else if (array2 == null) {
				isEqual = true;
			}
			return isEqual;
		}
        
		//--------------------
		
		public string GetStringFrom(byte[] bytes) {
			return StringHelper.GetStringFrom(bytes);
		}
	}
}
