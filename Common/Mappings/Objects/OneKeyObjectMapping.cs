/*
 * Concrete one-key mapping that passes its key and optional key-value pairs straight to
 * OneKeyMappingBase.
 */
namespace Common.Mappings.Objects
{
public class OneKeyObjectMapping : OneKeyMappingBase
{
	public OneKeyObjectMapping(object key) : base(key)
	{
	}

	public OneKeyObjectMapping(object key, object[,] keyValueSets) : base(key, keyValueSets)
	{
	}

	public OneKeyObjectMapping() : base()
	{
	}
}
}
