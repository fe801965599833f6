/*
 * Outcome of TFSBuildType.GetBuildStatus; Unknown covers failures and unselected build types.
 */
namespace TFSWrappers
{
    public enum BuildStatus
    {
        InProgress = 0,
        NotRunning = 1,
        Unknown = 2,
    }
}
