namespace TFSWrappers
{
    /// <summary>
    /// 	Enum for creating different wrappers depending on whether the
    /// 	code is called from a Windows Application or from a Web Application
    /// </summary>
    public enum ConfigurationType
    {
        /// <summary>
        /// Selects whether the TFSAppSettings section is read through ConfigurationManager or
        /// through WebConfigurationManager.
        /// </summary>
        WindowsApplication,
        WebApplication
    }
}
