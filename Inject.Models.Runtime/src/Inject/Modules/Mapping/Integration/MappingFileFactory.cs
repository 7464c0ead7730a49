using Inject.Models.Runtime;

namespace Inject.Modules.Mapping.Integration
{
    public sealed class MappingFileFactory
    {
        //--------------------------------------------------------------------
        // Public
        //--------------------------------------------------------------------

        public static MappingFileFactory Create()
        {
            // Returns a new instance on each call; nothing is cached.
            return new MappingFileFactory();
        }

    }



}
