namespace TFSBuildManager
{
    /// <summary>
    /// How a build type tab groups its builds; None shows the list ungrouped.
    /// </summary>
    public enum BuildTypeGroupBy
    {
        None,
        BuildStatus,
        BuildQuality,
        CompleteDate
    }
}
