/*
 * A two-level object mapping that creates the inner OneKeyObjectMapping for key1 on first use, so
 * callers can add or set values without building the inner level. Add performs no null checks and
 * calls the inner Add, while Set skips null keys and calls the inner Set.
 */
namespace Common.Mappings.Objects
{
   public class TwoKeyObjectMapping : TwoKeyMappingBase
   {
      public TwoKeyObjectMapping( object key ) : base( key )
      {
      }

      public TwoKeyObjectMapping( object key, OneKeyObjectMapping[] mappings ) : base( key, mappings )
      {
      }

      public TwoKeyObjectMapping()
         : base()
      {
      }

      public virtual void Add( object key1, object key2, object val )
      {
         OneKeyMappingBase newMapping = GetMapping( key1 );
         if (newMapping == null)
            Add( newMapping = new OneKeyObjectMapping( key1 ) );
         newMapping.Add( key2, val );
      }

      public virtual void Set( object key1, object key2, object val )
      {
         Logging.Logs.Dbg.Log( key1, this, "GetMapping", "No key1 provided" );
         if (key1 != null)
         {
            Logging.Logs.Dbg.Log( key2, this, "GetMapping", "No key2 provided" );
            if (key2 != null)
            {
               OneKeyMappingBase mapping = GetMapping( key1 );
               if (mapping == null)
               {
                  mapping = new OneKeyObjectMapping( key1 );
                  Add( mapping );
               }

               mapping.Set( key2, val );
            }
         }
      }
   }
}
