/*
 * Names the configuration section that the wrappers read, and its keys that hold the server and
 * project names.
 */
namespace TFSWrappers
{
    public class TFSConstants
    {
        public const string TFSAppSettingsConfigSectionName = "TFSAppSettings";
        public const string ServerAppSettingsValueName = "Server";
        public const string ProjectAppSettingsValueName = "Project";

        public TFSConstants()
        {
        }
    }
}
