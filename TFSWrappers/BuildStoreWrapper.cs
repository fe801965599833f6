/*
 * Wraps the Team Foundation build store for one server. Each constructor resolves a
 * TeamFoundationServer and asks it for the BuildStore service; the configuration constructor and
 * the server-plus-project constructor also record a default team project. Per-build queries turn a
 * build number into a build URI through the store, then read details, change sets or flavors by
 * that URI. GetBuilds filters the builds of one or all build types by quality and status, and it
 * takes the type list from folder names under the project's TeamBuildTypes path via
 * SourceControlWrapper. GetBuildStatuses is static and reads status names by reflection, so it
 * needs no server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;

using Microsoft.TeamFoundation.Build.Common;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Client;


namespace TFSWrappers
{
	public class BuildStoreWrapper
	{
		/// <summary>
		/// The default team project is set only by the configuration constructor and the
		/// server-plus-project constructor; otherwise it stays null, which matters for
		/// GetBuildChangeSets(buildNumber).
		/// </summary>
		private string project;
		private TeamFoundationServer tfs;
		private BuildStore bs;

		public BuildStoreWrapper(ConfigurationType configurationType)
		{
			NameValueCollection appSettings = TFSFunctions.GetTFSAppSettingsSection(configurationType);
			InitWrapper(appSettings); 
		} 
 
		/// <summary>
		/// Reads the Server and Project keys; an absent key yields null, as NameValueCollection
		/// returns null for missing names.
		/// </summary>
		private void InitWrapper(NameValueCollection appSettings)
		{
			// Team Foundation Server 
			string server = appSettings["Server"]; 
			project = appSettings["Project"]; 
 
			tfs = TFSFunctions.GetServer(server); 
 
			// Get the build server service 
			bs = (BuildStore)tfs.GetService(typeof(BuildStore)); 
		} 
 
		public BuildStoreWrapper(string serverName) 
		{
			// Team Foundation Server 
			tfs = TFSFunctions.GetServer(serverName); 
			
			// Get the build server service 
			bs = (BuildStore)tfs.GetService(typeof(BuildStore)); 
		}
 
		public BuildStoreWrapper(string serverName, string teamProject) 
		{
			// Team Foundation Server 
			tfs = TFSFunctions.GetServer(serverName); 
			
			// Get the build server service 
			bs = (BuildStore)tfs.GetService(typeof(BuildStore));

			project = teamProject;  
		}

		/// <summary>
		/// Reuses a connection the caller already holds; project stays null.
		/// </summary>
		public BuildStoreWrapper(TeamFoundationServer tfs)
		{
			this.tfs = tfs;
			// Get the build server service 
			bs = (BuildStore)tfs.GetService(typeof(BuildStore)); 
		}

		public string Project 
		{ 
			get{ 
				return project;
			} 
		} 
 
		public TeamFoundationServer TFS 
		{ 
			get{ 
				return tfs; 
			} 
		} 

		public BuildStore BS 
		{ 
			get{ 
				return bs; 
			} 
		} 
 
		#region "Definition Methods" 
		 
		/// <summary>
		/// An empty buildType, buildQuality or buildStatus means no filter on that field, and an
		/// empty buildType queries every type from GetBuildTypes in turn. Quality and status match
		/// ignoring case, so with buildQuality empty and buildStatus "succeeded", a build with
		/// status "Succeeded" is kept whatever its quality. Only build numbers are returned, type
		/// by type in the order the store lists them.
		/// </summary>
		public string[] GetBuilds(string teamProject, string buildType, string buildQuality, string buildStatus)
		{ 
			List<string> buildTypes = new List<string>(); 
			if (buildType == String.Empty)
			{
				string[] buildTypesArray = GetBuildTypes(teamProject); 
				buildTypes.AddRange(buildTypesArray); 
			}
			else
			{
				buildTypes.Add(buildType); 
			}
			
			List<string> buildNumbers = new List<string>(); 
			foreach (string bt in buildTypes) 
			{ 
				BuildData[] buildArray = BS.GetListOfBuilds(teamProject, bt);  
				foreach (BuildData bd in buildArray) 
				{  
					if ((String.Compare(bd.BuildQuality, buildQuality, true) == 0 || buildQuality == String.Empty) && 
						(String.Compare(bd.BuildStatus, buildStatus, true) == 0 || buildStatus == String.Empty))
					{ 
						buildNumbers.Add(bd.BuildNumber); 
					}  
				} 
			} 
			return buildNumbers.ToArray(); 
		}
 
		public string[] GetBuilds(string teamProject, string buildType, string buildQuality) 
		{
			return GetBuilds(teamProject, buildType, buildQuality, String.Empty); 
		}  
 
		public string[] GetBuilds(string teamProject, string buildType) 
		{ 
			return GetBuilds(teamProject, buildType, String.Empty); 
		} 
 
		public string[] GetBuilds(string teamProject) 
		{ 
			return GetBuilds(teamProject, String.Empty); 
		} 
 
		public string[] GetBuildQualities() 
		{ 
			return BS.GetBuildQualities(); 
		}  
 
		//static method 
		public static string[] GetBuildStatuses() 
		{ 
			// Get the type object that corresponds to BuildStatus class. 
			Type t = typeof(BuildConstants.BuildStatus); 
 
			// Create a new array list. 
			ArrayList arList = new ArrayList(); 
 
			// Get the static public properties of the type using reflection.  						 
			PropertyInfo[] finfo = t.GetProperties(
				BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy); 
 
			// Only string-typed properties count. Each value is read with a null target because
			// the properties are static, and FlattenHierarchy also includes properties declared on
			// base types.
			List<string> buildStatuses = new List<string>();  
			foreach (PropertyInfo property in finfo) 
			{ 
				if (property.PropertyType == typeof(string)) 
				{
					buildStatuses.Add(property.GetValue(null, new object[] {}).ToString()); 
				} 
			} 
			return buildStatuses.ToArray();  
		}
 
		/// <summary>
		/// Build types are folder names one level below $/&lt;teamProject&gt;/TeamBuildTypes; for
		/// example, for teamProject "Web" the folder $/Web/TeamBuildTypes/Nightly yields "Nightly".
		/// </summary>
		public string[] GetBuildTypes(string teamProject) 
		{
			SourceControlWrapper scw = new SourceControlWrapper(tfs); 
			string[] folders = scw.GetFolders("$/" + teamProject + "/TeamBuildTypes", false); 
			
			List<string> buildTypes = new List<string>(); 
			foreach (string folder in folders) 
			{ 
				string buildType = System.IO.Path.GetFileName(folder); 
				// Drops entries named TeamBuildTypes, such as the queried folder itself.
				if (buildType != "TeamBuildTypes") 
				{ 
					buildTypes.Add(buildType); 
				} 
			} 
			return buildTypes.ToArray(); 
		}
		#endregion 
 
		#region "Build Methods"			 
		/// <summary>
		/// Resolves the build number to its URI within the project, then fetches the full build
		/// record; GetBuildDropLocation and GetBuildQuality each read one field from it.
		/// </summary>
		private BuildData GetBuildData(string teamProject, string buildNumber) 
		{ 
			BuildData bd = BS.GetBuildDetails(BS.GetBuildUri(teamProject, buildNumber)); 
			return bd; 
		}
 
		public string[] GetBuildFlavors(string teamProject, string buildNumber) 
		{ 
			BuildData bd = GetBuildData(teamProject, buildNumber); 
			 
			List<string> flavorList = new List<string>(); 
			// Flavors are read by build URI, one name per platform-flavor entry.
			PlatformFlavorData[] flavorArray = BS.GetPlatformFlavorsForBuild(BS.GetBuildUri(teamProject, buildNumber)); 
			foreach (PlatformFlavorData flavor in flavorArray) 
			{ 
				flavorList.Add(flavor.FlavorName); 
			}  
			return flavorList.ToArray(); 
		} 

		public string GetBuildDropLocation(string teamProject, string buildNumber)
		{ 
			BuildData bd = GetBuildData(teamProject, buildNumber); 
			return bd.DropLocation; 
		} 

		public string GetBuildQuality(string teamProject, string buildNumber) 
		{ 
			BuildData bd = GetBuildData(teamProject, buildNumber); 
			return bd.BuildQuality; 
		} 
 
		/// <summary>
		/// Uses the wrapper's default project, so it only finds builds when a constructor has set
		/// one.
		/// </summary>
		public ChangeSetData[] GetBuildChangeSets(string buildNumber)
		{
			return GetBuildChangeSets(project, buildNumber); 
		} 
 
		public ChangeSetData[] GetBuildChangeSets(string teamProject, string buildNumber) 
		{ 
			string buildUri = BS.GetBuildUri(teamProject, buildNumber);  
			return BS.GetChangeSetsForBuild(buildUri);  
		}
 
		/// <summary>
		/// Resolves the build URI from project and number, then writes the new quality to the
		/// server.
		/// </summary>
		public void UpdateBuildQuality(string teamProject, string buildNumber, string buildQuality)
		{ 
			BS.UpdateBuildQuality(BS.GetBuildUri(teamProject, buildNumber), buildQuality); 
		} 
		#endregion 		
	}
}
