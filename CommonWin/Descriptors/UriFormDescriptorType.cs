/*
 * Three descriptor kinds: simple, or offset from a base or product URI.
 */
namespace CommonWin.Descriptors {
	public enum UriFormDescriptorType {
		Simple, 
		
		OffsetFromBaseUri, 
		
		OffsetFromProductUri
   }
}
