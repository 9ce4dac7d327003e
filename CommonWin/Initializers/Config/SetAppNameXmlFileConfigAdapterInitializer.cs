/*
 * Takes the executable path without its extension, appends ".CFG", and uses the result as the XML
 * config file path.
 */
using Common.Initializers.Config;
using CommonWin.Util;

namespace CommonWin.Initializers.Config
{
    public class SetAppNameXmlFileConfigAdapterInitializer : SetXmlFileConfigAdapterInitializer
    {
        public SetAppNameXmlFileConfigAdapterInitializer() : base(ApplicationHelper.ExecutablePathWithoutExtension() + ".CFG")
        {
        }
    }
}
