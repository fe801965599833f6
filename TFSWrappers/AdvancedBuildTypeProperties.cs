/*
 * Groups ten optional Team Build settings from a build type's project file, all under
 * /ns:Project/ns:PropertyGroup, and holds each as a BuildTypeProperty built over an XPath in one
 * shared XmlDocument. The internal constructor creates all ten at once from the document and
 * namespace manager that TFSBuildType loaded. TFSBuildType.LoadBuildTypeProperties makes a fresh
 * instance each time that document is loaded or reloaded. The setters only swap the wrapper
 * objects and touch no XML themselves.
 */
using System.Xml;
namespace TFSWrappers
{
    /// <summary>
    /// 	Class representing Advanced properties of build types. 
    /// </summary>
    /// <remarks>
    /// 	These properties are added in TFS > 2005 Team Build and by default
    /// 	are not included in the build type configuration file. Providing 
    /// 	these properties is a good option for some resumabilty features in
    /// 	TFS 2005 Team Builds.
    /// </remarks>
    public class AdvancedBuildTypeProperties
    {
        #region Advanced Properties
        // refer to TFS help
        private BuildTypeProperty skipClean;
        private BuildTypeProperty skipGet;
        private BuildTypeProperty skipLabel;
        private BuildTypeProperty skipInitializeWorkspace;
        private BuildTypeProperty skipPostBuild;
        private BuildTypeProperty skipDropBuild;
        private BuildTypeProperty skipWorkItemCreation;

        private BuildTypeProperty labelQueryScope;
        private BuildTypeProperty forceGet;
        private BuildTypeProperty recursiveGet;
        #endregion
        /// <summary>
        /// Every XPath below uses the ns: prefix, so the namespace manager has to map that prefix
        /// to the project file's namespace. The same document and manager go to each of the ten
        /// properties, so they all work on one tree.
        /// </summary>
        internal AdvancedBuildTypeProperties(XmlDocument buildTypeXmlDocument, XmlNamespaceManager xmlNamespaceManager)
        {
            // Each of the seven Skip* flags gets bool.FalseString, "False", as the value after its
            // XPath, while ForceGet and RecursiveGet get bool.TrueString.
            // TFSBuildType.ChangeResumableState later writes bool.ToString() results into
            // SkipClean, SkipGet and SkipInitializeWorkspace, which matches this capitalised form.
            skipClean = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:SkipClean", bool.FalseString,
                "Skip Clean", "Set this property to true to skip Clean target.");

            skipGet = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:SkipGet", bool.FalseString,
                "Skip Get", "Set this property to true to skip Get task.");

            skipLabel = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:SkipLabel", bool.FalseString,
                "Skip Label", "Set this property to true to skip Label task.");

            skipInitializeWorkspace = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:SkipInitializeWorkspace", bool.FalseString,
                "Skip Initialize Workspace", "Set this property to true to skip InitializeWorkspace target.");
            
            skipPostBuild = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:SkipPostBuild", bool.FalseString,
                "Skip Post Build", "Set this property to true to skip PostBuild target.");

            skipDropBuild = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:SkipDropBuild", bool.FalseString,
                "Skip Drop Build", "Set this property to true to skip DropBuild target.");

            skipWorkItemCreation = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:SkipWorkItemCreation", bool.FalseString,
                "Skip Work Item Creation", "Set this property to true to skip executing CreateWorkItem task on build break.");

            // The value is a literal that contains the MSBuild property reference $(TeamProject);
            // this class passes it through as text and substitutes nothing.
            labelQueryScope = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:LabelQueryScope", "@$/$(TeamProject)",
                "Label Query Scope", "Defining the scope of query for labels in non-desktop builds scenarios.");

            forceGet = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:ForceGet", bool.TrueString,
                "Force Get", "Set this to false to do incremental get.");

            // The XPath ends in RecursiveGetBuild, not RecursiveGet, so the element read from the
            // file differs from the member name, and renaming the member leaves the element
            // unchanged.
            recursiveGet = new BuildTypeProperty(buildTypeXmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:RecursiveGetBuild", bool.TrueString,
                "Recursive Get", "Set this to false to do only top-level get.");
        }
        #region Properties
        /// <summary>
        /// Like every setter here, this replaces the wrapper object only, and the new object's own
        /// document and XPath decide what it refers to. A replacement is lost when TFSBuildType
        /// rebuilds this class on a reload.
        /// </summary>
        public BuildTypeProperty SkipClean
        {
            get
            {
                return skipClean;
            }
            set
            {
                skipClean = value;
            }
        }
        public BuildTypeProperty SkipGet
        {
            get
            {
                return skipGet;
            }
            set
            {
                skipGet = value;
            }
        }
        public BuildTypeProperty SkipLabel
        {
            get
            {
                return skipLabel;
            }
            set
            {
                skipLabel = value;
            }
        }
        public BuildTypeProperty SkipInitializeWorkspace
        {
            get
            {
                return skipInitializeWorkspace;
            }
            set
            {
                skipInitializeWorkspace = value;
            }
        }
        public BuildTypeProperty SkipPostBuild
        {
            get
            {
                return skipPostBuild;
            }
            set
            {
                skipPostBuild = value;
            }
        }
        public BuildTypeProperty SkipDropBuild
        {
            get
            {
                return skipDropBuild;
            }
            set
            {
                skipDropBuild = value;
            }
        }
        public BuildTypeProperty SkipWorkItemCreation
        {
            get
            {
                return skipWorkItemCreation;
            }
            set
            {
                skipWorkItemCreation = value;
            }
        }
        public BuildTypeProperty LabelQueryScope
        {
            get
            {
                return labelQueryScope;
            }
            set
            {
                labelQueryScope = value;
            }
        }
        public BuildTypeProperty ForceGet
        {
            get
            {
                return forceGet;
            }
            set
            {
                forceGet = value;
            }
        }
        public BuildTypeProperty RecursiveGet
        {
            get
            {
                return recursiveGet;
            }
            set
            {
                recursiveGet = value;
            }
        }
        #endregion
    }
}
