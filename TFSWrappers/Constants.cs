/*
 * Holds string constants for reading and editing MSBuild project XML. These are absolute XPath
 * expressions for elements under Project, bare element names for the same nodes, the Include
 * attribute name, and the namespace URI and prefix that those XPaths depend on. Every XPath step
 * carries the ns prefix because XPath 1.0 only matches elements in a default namespace through a
 * prefix. A namespace manager must therefore bind ns to NamespaceUri before any of these queries
 * can match.
 */
namespace TFSWrappers
{
    public static class Constants
    {
        public const string AllBuildTypes = "All Build Types";

        //xml namespace uri
        public const string NamespaceUri = "http://schemas.microsoft.com/developer/msbuild/2003";
        /// <summary>
        /// Must equal the prefix written in every XPath below. Changing one without the others
        /// makes every query return nothing.
        /// </summary>
        public const string NamespacePrefix = "ns";

        public const string ProjectXPath = "/ns:Project";
        public const string ProjectExtensionsXPath = "/ns:Project/ns:ProjectExtensions";
        public const string PropertyGroupXPath = "/ns:Project/ns:PropertyGroup";
        /// <summary>
        /// Bare names pair with the XPath beside them, whose final step is the same name. They
        /// carry no prefix, so they cannot be used as XPath against the namespaced document.
        /// </summary>
        public const string ItemGroupNodeName = "ItemGroup";
        /// <summary>
        /// With a node-list query this selects every ItemGroup under Project, not only the first.
        /// </summary>
        public const string ItemGroupXPath = "/ns:Project/ns:ItemGroup";
        public const string BuildMachineXPath = "/ns:Project/ns:ProjectExtensions/ns:BuildMachine";
        public const string DescriptionXPath = "/ns:Project/ns:ProjectExtensions/ns:Description";
        public const string BuildDirectoryPathXPath = "/ns:Project/ns:PropertyGroup/ns:BuildDirectoryPath";
        public const string DropLocationXPath = "/ns:Project/ns:PropertyGroup/ns:DropLocation";
        public const string RunTestXPath = "/ns:Project/ns:PropertyGroup/ns:RunTest";
        public const string RunCodeAnalysisXPath = "/ns:Project/ns:PropertyGroup/ns:RunCodeAnalysis";
        public const string UpdateAssociatedWorkItemsXPath = "/ns:Project/ns:PropertyGroup/ns:UpdateAssociatedWorkItems";
        public const string WorkItemTitleXPath = "/ns:Project/ns:PropertyGroup/ns:WorkItemTitle";
        public const string DescriptionTextXPath = "/ns:Project/ns:PropertyGroup/ns:DescriptionText";
        public const string BuildlogTextXPath = "/ns:Project/ns:PropertyGroup/ns:BuildlogText";
        public const string ErrorWarningLogTextXPath = "/ns:Project/ns:PropertyGroup/ns:ErrorWarningLogText";
        public const string WorkItemFieldValuesNodeName = "WorkItemFieldValues";
        public const string WorkItemFieldValuesXPath = "/ns:Project/ns:PropertyGroup/ns:WorkItemFieldValues";
        public const string SolutionToBuildNodeName = "SolutionToBuild";
        /// <summary>
        /// Each step selects every matching child, so this finds SolutionToBuild items across all
        /// ItemGroups at once.
        /// </summary>
        public const string SolutionToBuildXPath = "/ns:Project/ns:ItemGroup/ns:SolutionToBuild";
        public const string ConfigurationToBuildNodeName = "ConfigurationToBuild";
        public const string ConfigurationToBuildXPath = "/ns:Project/ns:ItemGroup/ns:ConfigurationToBuild";
        public const string MetaDataFileNodeName = "MetaDataFile";
        public const string MetaDataFileXPath = "/ns:Project/ns:ItemGroup/ns:MetaDataFile";
        public const string TestListNodeName = "TestList";
        /// <summary>
        /// TestList sits one level deeper, inside MetaDataFile rather than directly under
        /// ItemGroup.
        /// </summary>
        public const string TestListXPath = "/ns:Project/ns:ItemGroup/ns:MetaDataFile/ns:TestList";
        /// <summary>
        /// Unprefixed attributes belong to no namespace, so this name is used without the ns
        /// prefix.
        /// </summary>
        public const string IncludeAttributeName = "Include";
        /// <summary>
        /// Unlike the pairs above, these two names have no matching XPath here.
        /// </summary>
        public const string FlavorNodeName = "FlavorToBuild";
        public const string PlatformNodeName = "PlatformToBuild";

        public const string SkipCleanNodeName = "SkipClean";
        public const string SkipCleanXPath = "/ns:Project/ns:PropertyGroup/ns:SkipClean";
        public const string SkipGetNodeName = "SkipGet";
        public const string SkipGetXPath = "/ns:Project/ns:PropertyGroup/ns:SkipGet";
        public const string SkipInitializeWorkspaceNodeName = "SkipInitializeWorkspace";
        public const string SkipInitializeWorkspaceXPath = "/ns:Project/ns:PropertyGroup/ns:SkipInitializeWorkspace";
        public const string SkipLabelNodeName = "SkipLabel";
        public const string SkipLabelXPath = "/ns:Project/ns:PropertyGroup/ns:SkipLabel";
        public const string SkipPostBuildNodeName = "SkipPostBuild";
        public const string SkipPostBuildXPath = "/ns:Project/ns:PropertyGroup/ns:SkipPostBuild";
        public const string SkipDropBuildNodeName = "SkipDropBuild";
        public const string SkipDropBuildXPath = "/ns:Project/ns:PropertyGroup/ns:SkipDropBuild";

        public const string SkipWorkItemCreationNodeName = "SkipWorkItemCreation";
        public const string SkipWorkItemCreationXPath = "/ns:Project/ns:PropertyGroup/ns:SkipWorkItemCreation";

        public const string LabelQueryScopeNodeName = "LabelQueryScope";
        public const string LabelQueryScopeXPath = "/ns:Project/ns:PropertyGroup/ns:LabelQueryScope";
        public const string ForceGetNodeName = "ForceGet";
        public const string ForceGetXPath = "/ns:Project/ns:PropertyGroup/ns:ForceGet";
        /// <summary>
        /// The element name and the final XPath step are both RecursiveGetBuild, not RecursiveGet.
        /// </summary>
        public const string RecursiveGetNodeName = "RecursiveGetBuild";
        public const string RecursiveGetXPath = "/ns:Project/ns:PropertyGroup/ns:RecursiveGetBuild";
    }
}
