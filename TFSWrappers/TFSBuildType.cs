/*
 * Wraps one Team Build build type. Its TFSBuild.proj is pulled from version control into a
 * temporary local file through a workspace and loaded as XML, and its settings are exposed as
 * BuildTypeProperty objects bound to XPaths in that document. Edits follow a fixed order:
 * StartEdit checks the file out, then properties change, then Save writes the document back and
 * checks it in, or CancelEdit reloads it and undoes the checkout. The name Constants.AllBuildTypes
 * skips every file and workspace step. Execute starts builds through the BuildController service,
 * GetBuildStatus queries the build machine's agent over .NET remoting, and Dispose removes the
 * temporary file and any workspace this instance created.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Collections.Specialized;

using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Build.Common;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace TFSWrappers
{
    /// <summary>
    /// 	Class which wraps a TFS Team Build type.
    /// </summary>
    /// <remarks>
    /// 	Currently only foraccessing the TFS BuildType properties for builds. 
    /// 	The following BuildType properties can be modified with this class
    /// 	<list type="number">
    /// 		<item>BuildMachine</item>
    /// 		<item>Description</item>
    /// 		<item>BuildDirectoryPath</item>
    /// 		<item>DropLocation</item>
    /// 		<item>RunTest</item>
    /// 		<item>WorkItemFieldValues</item>
    /// 	</list>
    /// </remarks>
    public class TFSBuildType : IDisposable
    {
        /// <summary>
        /// The first constructor takes these from the caller. The other constructors leave
        /// InitBuildType to create them for a named build type, and Dispose deletes that workspace
        /// only in that case.
        /// </summary>
        private SourceControlWrapper sourceControlWrapper;
        private WorkspaceWrapper workspaceWrapper;
        private BuildStoreWrapper buildStoreWrapper;
        
        /// <summary>
        /// Both are created in InitBuildType over one NameTable, and every BuildTypeProperty
        /// receives this pair. For Constants.AllBuildTypes they stay null.
        /// </summary>
        private XmlDocument xmlDocument;
        private XmlNamespaceManager xmlNamespaceManager;

        /// <summary>
        /// Set by StartEdit and cleared by Save and CancelEdit. ChangeResumableState reads it so
        /// that it does not check the file out a second time.
        /// </summary>
        private bool inEditMode;
        /// <summary>
        /// False only when the caller supplies the workspace. It decides whether InitBuildType
        /// creates a temporary workspace and whether Dispose deletes it.
        /// </summary>
        private bool needToCreateWorkspace;
        
        private string fileServerPath;
        /// <summary>
        /// Path of the temporary copy of TFSBuild.proj. Save writes the document to it, and
        /// CancelEdit reloads from it.
        /// </summary>
        private string fileLocalPath;

        private string serverName;
        private string projectName;
        private string name;
        
        private BuildTypeProperty description;
        private BuildTypeProperty buildMachine;
        private BuildTypeProperty buildDirectoryPath;
        private BuildTypeProperty dropLocation;
        private BuildTypeProperty runTest;
        private BuildTypeProperty workItemFieldValues;
        private BuildTypeProperty runCodeAnalysis;
        private BuildTypeProperty updateAssociatedWorkItems;
        
        private BuildTypeProperty workItemTitle;
        private BuildTypeProperty descriptionText;
        private BuildTypeProperty buildlogText;
        private BuildTypeProperty errorWarningLogText;

        private List<string> solutionsToBuild;
        private List<string> configurationsToBuild;
        
        private BuildTypeProperty metaDataFile;
        private BuildTypePropertyAttribute metaDataFileInclude;
        private BuildTypeProperty testList;

        // Advanced properties of the Build Type
        private AdvancedBuildTypeProperties advancedProperties;
        
        // Builds of the build type
        private BuildData[] buildsData;

        /// <summary>
        /// Starts false and changes only through the Resumable setter. It is not read back from the
        /// Skip* values in the loaded file, so it can disagree with them.
        /// </summary>
        private bool resumable;

        /// <param name="buildStoreWrapper">
        /// BuildStoreWrapper object.
        /// </param>
        /// <param name="projectName">
        /// Name of the associated TFS project.
        /// </param>
        /// <param name="buildTypeName">
        /// Build Type name of the build type whose properties are to be
        /// modified.
        /// </param>
        public TFSBuildType(SourceControlWrapper sourceControlWrapper, WorkspaceWrapper workspaceWrapper, BuildStoreWrapper buildStoreWrapper, string projectName, string buildTypeName)
        {
            // serverName is read from the build store's server rather than passed in, so it names
            // the server that the build store is connected to.
            this.sourceControlWrapper = sourceControlWrapper;
            this.workspaceWrapper = workspaceWrapper;

            needToCreateWorkspace = false;
            this.buildStoreWrapper = buildStoreWrapper;
            this.serverName = buildStoreWrapper.TFS.Name;
            this.projectName = projectName;
            this.name = buildTypeName;
            
            InitBuildType();
        }
        /// <param name="buildStoreWrapper">
        /// BuildStoreWrapper object.
        /// </param>
        /// <param name="projectName">
        /// Name of the associated TFS project.
        /// </param>
        /// <param name="buildTypeName">
        /// Build Type name of the build type whose properties are to be
        /// modified.
        /// </param>
        public TFSBuildType(BuildStoreWrapper buildStoreWrapper, string projectName, string buildTypeName)
        {
            // Like the first constructor, except that InitBuildType creates the
            // SourceControlWrapper and a temporary workspace on the build store's server.
            needToCreateWorkspace = true;

            this.buildStoreWrapper = buildStoreWrapper;
            this.serverName = buildStoreWrapper.TFS.Name;
            this.projectName = projectName;
            this.name = buildTypeName;
            
            InitBuildType();
        }
        /// <param name="serverName">
        /// Name of the TFS Team Build server.
        /// </param>
        /// <param name="projectName">
        /// Name of the associated TFS project.
        /// </param>
        /// <param name="buildTypeName">
        /// Build Type name of the build type whose properties are to be
        /// modified.
        /// </param>
        public TFSBuildType(string serverName, string projectName, string buildTypeName)
        {
            needToCreateWorkspace = true;

            // Connects a new BuildStoreWrapper by name, and serverName keeps the name exactly as
            // passed.
            buildStoreWrapper = new BuildStoreWrapper(serverName);

            this.serverName = serverName;
            this.projectName = projectName;
            this.name = buildTypeName;
            
            InitBuildType();
        }
        /// <param name="configurationType">
        /// Type of the configuration from which to read the server name 
        /// and projectName.
        /// </param>
        /// <param name="buildTypeName">
        /// Build Type name of the build type whose properties are to be
        /// modified.
        /// </param>

        public TFSBuildType(ConfigurationType configurationType, string buildTypeName)
        {
            needToCreateWorkspace = true;

            // Server and project come from the Server and Project keys of the TFSAppSettings
            // section. A missing key gives null, which then flows into the file path and into the
            // BuildStoreWrapper.
            NameValueCollection nameValueCollection = TFSFunctions.GetTFSAppSettingsSection(configurationType);
            serverName = nameValueCollection[TFSConstants.ServerAppSettingsValueName];
            projectName = nameValueCollection[TFSConstants.ProjectAppSettingsValueName];
            name = buildTypeName;

            buildStoreWrapper = new BuildStoreWrapper(serverName);

            InitBuildType();
        }
        private void InitBuildType()
        {
            // Constants.AllBuildTypes stands for no single build type being selected; only a real
            // name loads a project file.
            if (Name != Constants.AllBuildTypes)
            {
                if(needToCreateWorkspace)
                    sourceControlWrapper = new SourceControlWrapper(buildStoreWrapper.TFS);
    
                // Example: project Proj and build type Nightly give
                // $/Proj/TeamBuildTypes/Nightly/TFSBuild.proj. The names are concatenated without
                // any escaping.
                fileServerPath = "$/" + projectName + "/TeamBuildTypes/" + name + "/TFSBuild.proj";
                // Path.GetTempFileName creates an empty file on disk, so the file exists even if
                // the download below fails. The catch's Dispose deletes it.
                fileLocalPath = Path.GetTempFileName();

                // The wrapper is bound to the new temporary workspace by its name, and Dispose
                // later deletes the workspace through that same name.
                if (needToCreateWorkspace)
                    workspaceWrapper = new WorkspaceWrapper(buildStoreWrapper.TFS, sourceControlWrapper.CreateTempWorkspace().Name);
                
                try
                {
                    // Copies the server file into fileLocalPath; all later reads and edits work on
                    // this local copy.
                    workspaceWrapper.GetLatestVersion(fileServerPath, fileLocalPath);

                    NameTable nameTable = new NameTable();

                    xmlDocument = new XmlDocument(nameTable);
                    xmlDocument.Load(fileLocalPath);

                    xmlNamespaceManager = new XmlNamespaceManager(nameTable);
                    // All XPaths in this class and in AdvancedBuildTypeProperties use the ns:
                    // prefix, so Constants.NamespacePrefix has to be that prefix and
                    // Constants.NamespaceUri the project file's namespace. An unregistered prefix
                    // makes the queries fail, and a wrong URI makes them match nothing.
                    xmlNamespaceManager.AddNamespace(Constants.NamespacePrefix, Constants.NamespaceUri);

                    LoadBuildTypeProperties();

                    // A one-time snapshot of this build type's builds; BuildsData is not refreshed
                    // afterwards.
                    buildsData = buildStoreWrapper.BS.GetListOfBuilds(ProjectName, Name);
                }
                catch
                {
                    // No caller gets an instance to dispose, so the temporary workspace and file go here.
                    Dispose();
                    throw;
                }
            }
            else
            {
                // These placeholder properties are built without XML, so their getters return
                // objects rather than null. advancedProperties stays null on this path.
                buildMachine = new BuildTypeProperty();
                description = new BuildTypeProperty();
                buildDirectoryPath = new BuildTypeProperty();
                dropLocation = new BuildTypeProperty();
                runTest = new BuildTypeProperty();
                runCodeAnalysis = new BuildTypeProperty();
                updateAssociatedWorkItems = new BuildTypeProperty();

                workItemTitle = new BuildTypeProperty();
                descriptionText = new BuildTypeProperty();
                buildlogText = new BuildTypeProperty();
                errorWarningLogText = new BuildTypeProperty();
                workItemFieldValues = new BuildTypeProperty();
     

                // An empty build type name is passed here, not Constants.AllBuildTypes.
                buildsData = buildStoreWrapper.BS.GetListOfBuilds(ProjectName, string.Empty);
            }
        }
        /// <summary>
        /// Creates a new BuildTypeProperty for each setting and a new AdvancedBuildTypeProperties,
        /// discarding the earlier ones. It runs after each load of xmlDocument, in InitBuildType
        /// and in CancelEdit, so property objects a caller held from before a reload no longer
        /// belong to this instance.
        /// </summary>
        private void LoadBuildTypeProperties()
        {
            // BuildMachine and Description live under ProjectExtensions, while all the others live
            // under PropertyGroup.
            buildMachine = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:ProjectExtensions/ns:BuildMachine", string.Empty,
                "Build Machine",
                "Name of the machine which will be used to build the solutions selected.");

            description = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:ProjectExtensions/ns:Description", string.Empty,
                "Description",
                "The description is associated with a build type. Edit the value for making changes.");

            buildDirectoryPath = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:BuildDirectoryPath", string.Empty,
                "Build Directory",
                "The directory on the build machine that will be used to build the selected solutions. The directory must be a local path on the build machine (e.g. c:\\build).");

            dropLocation = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:DropLocation", string.Empty,
                "Drop Location",
                "The location to drop (copy) the built binaries and the log files after the build is complete. This location has to be a valid UNC path of the form \\\\Server\\Share. The build machine service account and application tier account need to have read write permission on this share.");
   
            // RunTest is given lowercase "false", whereas the other boolean settings use
            // bool.TrueString or bool.FalseString, which are capitalised.
            runTest = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:RunTest", "false",
                "Run Test",
                "Set this flag to enable/disable running tests as a post build step.");

            // "Never" is one of the three values that the help text lists: Default, Always and
            // Never.
            runCodeAnalysis = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:RunCodeAnalysis", "Never",
                "Run Code Analysis",
                "To change CodeAnalysis behavior edit this value. Valid values for this can be Default,Always or Never.");

            updateAssociatedWorkItems = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:UpdateAssociatedWorkItems", bool.TrueString,
                "Update Associated Work Items",
                "Set this flag to enable/disable updating associated workitems on a successful build.");

            workItemTitle = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:WorkItemTitle", "Build failure in build:",
                "Work Item Title",
                "Title for the work item created on build failure.");

            descriptionText = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:DescriptionText", "This work item was created by Team Build on a build failure.",
                "Work Item Description",
                "Description for the work item created on build failure.");

            buildlogText = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:BuildlogText", "The build log file is at:",
                "Build Log Text",
                "Text pointing to log file location on build failure.");

            errorWarningLogText = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:ErrorWarningLogText", "The errors/warnings log file is at:",
                "Error Warning Log Text",
                "Text pointing to error/warnings file location on build failure.");

            // The value is a semicolon-separated list of Field=Value pairs. This default holds two
            // pairs: Symptom set to "build break", and Steps To Reproduce.
            workItemFieldValues = new BuildTypeProperty(xmlDocument, xmlNamespaceManager,
                "/ns:Project/ns:PropertyGroup/ns:WorkItemFieldValues", "Symptom=build break;Steps To Reproduce=Start the build using Team Build",
                "Work Item Field Values",
                "Add/edit key value pairs to set values for fields in the work item created during the build process. Please make sure the field names are valid for the work item type being used.");
    
            // Built from the same document and manager, so its ten properties share the tree with
            // those above and are replaced along with them.
            advancedProperties = new AdvancedBuildTypeProperties(xmlDocument, xmlNamespaceManager);
        }
        #region Public Properties
        public string FileServerPath
        {
            get
            {
                return fileServerPath;
            }
        }
        public string FileLocalPath
        {
            get
            {
                return fileLocalPath;
            }
        }
        public string ServerName
        {
            get
            {
                return serverName;
            }
        }
        public string ProjectName
        {
            get
            {
                return projectName;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
        }
        public string SolutionRoot
        {
            get
            {
                // Each step cuts at the last '/'. Example:
                // $/Proj/TeamBuildTypes/Nightly/TFSBuild.proj becomes
                // $/Proj/TeamBuildTypes/Nightly, then $/Proj/TeamBuildTypes, then $/Proj.
                string temp = fileServerPath.Substring(0, fileServerPath.LastIndexOf('/'));
                temp = temp.Substring(0, temp.LastIndexOf('/'));
                temp = temp.Substring(0, temp.LastIndexOf('/'));

                return temp;
            }
        }
        /// <summary>
        /// Setters like this one replace the object only; LoadBuildTypeProperties overwrites any
        /// replacement when CancelEdit reloads.
        /// </summary>
        public BuildTypeProperty Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        public BuildTypeProperty BuildMachine
        {
            get
            {
                return buildMachine;
            }
            set
            {
                buildMachine = value;
            }
        }
        public BuildTypeProperty BuildDirectoryPath
        {
            get
            {
                return buildDirectoryPath;
            }
            set
            {
                buildDirectoryPath = value;
            }
        }
        public BuildTypeProperty DropLocation
        {
            get
            {
                return dropLocation;
            }
            set
            {
                dropLocation = value;
            }
        }
        public BuildTypeProperty RunTest
        {
            get
            {
                return runTest;
            }
            set
            {
                runTest = value;
            }
        }
        public BuildTypeProperty WorkItemFieldValues
        {
            get
            {
                return workItemFieldValues;
            }
            set
            {
                workItemFieldValues = value;
            }
        }
        public BuildTypeProperty RunCodeAnalysis
        {
            get
            {
                return runCodeAnalysis;
            }
            set
            {
                runCodeAnalysis = value;
            }
        }
        public BuildTypeProperty UpdateAssociatedWorkItems
        {
            get
            {
                return updateAssociatedWorkItems;
            }
            set
            {
                updateAssociatedWorkItems = value;
            }
        }
        public BuildTypeProperty WorkItemTitle
        {
            get
            {
                return workItemTitle;
            }
            set
            {
                workItemTitle = value;
            }
        }
        public BuildTypeProperty DescriptionText
        {
            get
            {
                return descriptionText;
            }
            set
            {
                descriptionText = value;
            }
        }
        public BuildTypeProperty BuildlogText
        {
            get
            {
                return buildlogText;
            }
            set
            {
                buildlogText = value;
            }
        }
        public BuildTypeProperty ErrorWarningLogText
        {
            get
            {
                return errorWarningLogText;
            }
            set
            {
                errorWarningLogText = value;
            }
        }
        public List<string> SolutionsToBuild
        {
            get
            {
                return solutionsToBuild;
            }
            set
            {
                solutionsToBuild = value;
            }
        }
        public List<string> ConfigurationsToBuild
        {
            get
            {
                return configurationsToBuild;
            }
            set
            {
                configurationsToBuild = value;
            }
        }
        public BuildTypeProperty MetaDataFile
        {
            get
            {
                return metaDataFile;
            }
            set
            {
                metaDataFile = value;
            }
        }
        public BuildTypePropertyAttribute MetaDataFileInclude
        {
            get
            {
                return metaDataFileInclude;
            }
            set
            {
                metaDataFileInclude = value;
            }
        }
        public BuildTypeProperty TestList
        {
            get
            {
                return testList;
            }
            set
            {
                testList = value;
            }
        }
        public AdvancedBuildTypeProperties AdvancedProperties
        {
            get
            {
                return advancedProperties;
            }
            set
            {
                advancedProperties = value;
            }
        }
        public BuildData[] BuildsData
        {
            get
            {
                return buildsData;
            }
        }
        /// <remarks>
        /// Sets the advanced build properties that make the build resumable on failure.
        /// </remarks>
        public bool Resumable
        {
            get
            {
                return resumable;
            }
            // ChangeResumableState runs first, so for a named build type the file is checked out,
            // edited and checked in before the field changes. If that throws, resumable keeps its
            // old value.
            set
            {
                ChangeResumableState(value);

                resumable = value;
            }
        }
        #endregion
        #region Public Methods
        public string Execute()
        {
            // Takes the current BuildMachine and DropLocation values. In both overloads the build
            // directory comes from BuildDirectoryPath.
            return Execute(BuildMachine.PropertyValue, DropLocation.PropertyValue);
        }
        public string Execute(string buildMachine, string dropLocation)
        {
            if (Name != Constants.AllBuildTypes)
            {
                BuildParameters buildParameter = new BuildParameters();
                // The server is given as its absolute URI string rather than by name.
                buildParameter.TeamFoundationServer = buildStoreWrapper.TFS.Uri.AbsoluteUri;
                buildParameter.TeamProject = ProjectName;
                buildParameter.BuildType = Name;
                buildParameter.BuildMachine = buildMachine;
                buildParameter.BuildDirectory = BuildDirectoryPath.PropertyValue;
                buildParameter.DropLocation = dropLocation;
                
                BuildController buildController = (BuildController)buildStoreWrapper.TFS.GetService(typeof(BuildController));
                // Returns the string that StartBuild gives back; nothing is stored on this
                // instance.
                return buildController.StartBuild(buildParameter);
            }
            else
            {
                // Raised for Constants.AllBuildTypes before any service is contacted.
                throw new ApplicationException("Cannot execute. Build type not selected.");
            }
        }
        public BuildStatus GetBuildStatus()
        {
            if (Name != Constants.AllBuildTypes)
            {
                try
                {
                    string connectionString = string.Format("tcp://{0}:{1}/{2}",
                        BuildMachine.PropertyValue, "9191",
                        typeof(IBuildAgent).FullName);

                    // Activator.GetObject only builds a remoting proxy. Connection errors appear
                    // on the IsBuildInProgress call, and the catch below handles them.
                    IBuildAgent agent = (IBuildAgent)Activator.GetObject(
                        typeof(IBuildAgent), connectionString);

                    // The agent is asked about the project name, not the build type name.
                    if (agent.IsBuildInProgress(projectName))
                        return BuildStatus.InProgress;

                    return BuildStatus.NotRunning;
                }
                catch
                {
                    // Any failure, such as an unreachable machine or a remoting error, becomes
                    // Unknown instead of propagating.
                    return BuildStatus.Unknown;
                }
            }
            else
            {
                return BuildStatus.Unknown;
            }
        }
        private void ChangeResumableState(bool resumable)
        {
            if (Name != Constants.AllBuildTypes)
            {
                // Checks out only when no edit is open. An edit already begun with StartEdit
                // therefore continues, and whatever else the document holds is checked in together
                // with the three flags.
                if(!inEditMode)
                    StartEdit();

                // bool.ToString gives "True" or "False". Only SkipClean, SkipGet and
                // SkipInitializeWorkspace change; the other Skip* flags keep their values.
                advancedProperties.SkipClean.PropertyValue = resumable.ToString();
                advancedProperties.SkipGet.PropertyValue = resumable.ToString();
                advancedProperties.SkipInitializeWorkspace.PropertyValue = resumable.ToString();

                // Commits at once: the file is written and checked in, and inEditMode ends false.
                Save();
            }
        }
        public void StartEdit()
        {
            // Checks the server file out in the workspace. This must come before Save or
            // CancelEdit, which check that checkout in or undo it.
            workspaceWrapper.CheckOutFile(fileServerPath, fileLocalPath, true, true);
            inEditMode = true;
        }
        public void CancelEdit()
        {
            // Reloads the document from the local file, which holds whatever was last downloaded
            // or saved there, and so drops in-memory changes. The properties are rebuilt against
            // the reloaded document before the checkout is undone.
            xmlDocument.Load(fileLocalPath);
            LoadBuildTypeProperties();
            workspaceWrapper.UndoCheckOutFile(fileServerPath);
            inEditMode = false;
        }
        /// <summary>
        /// Writes the whole document, so changes made through every property leave together under
        /// one fixed check-in comment. It does no check-out itself, so StartEdit has to come first.
        /// </summary>
        public void Save()
        {
            
            xmlDocument.Save(fileLocalPath);
            workspaceWrapper.CheckInFile(fileServerPath, "Edited by TFSBuildManager");
            
            inEditMode = false;
        }
        #endregion
        #region IDisposable Members
        public void Dispose()
        {
            // Only removes a workspace this instance created; a workspace supplied by the caller
            // stays as it is. The temporary file is always this instance's own.
            if (Name != Constants.AllBuildTypes && needToCreateWorkspace)
            {
                workspaceWrapper.ClearFileMapping(fileServerPath);
                sourceControlWrapper.DeleteWorkspace(workspaceWrapper.WS.Name);
            }
            if (Name != Constants.AllBuildTypes)
                File.Delete(fileLocalPath);
        }
        #endregion
    }
}
