/*
 * Wraps the version control service of a Team Foundation Server. Each constructor resolves the
 * server, from configuration, a server name or an existing connection, and asks it for the
 * VersionControlServer. The methods list files or folders under a server path at the latest
 * version, read a changeset's changes, and create or delete workspaces owned by the authenticated
 * user.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace TFSWrappers
{
	/// <summary> 
	/// Wrapper class for the handling of Source Control in TFS.
	/// </summary> 
	public class SourceControlWrapper 
	{ 
		private TeamFoundationServer tfs;
		private VersionControlServer vcs; 

		/// <summary>
		/// Only the Server key of the chosen settings section is read.
		/// </summary>
		public SourceControlWrapper(ConfigurationType configurationType)
		{
			NameValueCollection appSettings = TFSFunctions.GetTFSAppSettingsSection(configurationType);
			// Team Foundation Server 
			string server = appSettings["Server"];
			this.tfs = TFSFunctions.GetServer(server); 
 
			vcs = (VersionControlServer)tfs.GetService(typeof(VersionControlServer));
		}
 
		public SourceControlWrapper(string serverName) 
		{
			// Team Foundation Server 
			tfs = TFSFunctions.GetServer(serverName); 
			
			vcs = (VersionControlServer)tfs.GetService(typeof(VersionControlServer));
		}
 
		public SourceControlWrapper(TeamFoundationServer tfs) 
		{ 
			this.tfs = tfs;
			// Get the version control service 
			vcs = (VersionControlServer)tfs.GetService(typeof(VersionControlServer));
		}

		public TeamFoundationServer TFS 
		{ 
			get{ 
				return tfs; 
			}
		} 
 
		public VersionControlServer VCS
		{ 
			get{ 
				return vcs;  
			}
		}
				
		public Workspace CreateWorkspace(string workspaceName) 
		{ 
			return vcs.CreateWorkspace(workspaceName, vcs.AuthenticatedUser); 
		} 

		public void DeleteWorkspace(string workspaceName) 
		{ 
			vcs.DeleteWorkspace(workspaceName, vcs.AuthenticatedUser); 
		}
 
		/// <summary>
		/// Recursion is one level unless recursive is set. The pattern is reduced by removing every
		/// asterisk and is then matched as a suffix of the server path, so "*.proj" keeps items
		/// ending in ".proj", and an empty pattern or "*" keeps all files.
		/// </summary>
		public string[] GetFiles(string serverPath, string searchPattern, bool recursive)
		{ 
			RecursionType rt = RecursionType.OneLevel;  
			if (recursive) 
			{ 
				rt = RecursionType.Full; 
			} 
 
			ItemSet iSet = vcs.GetItems(
				serverPath, VersionSpec.Latest, rt, DeletedState.NonDeleted, ItemType.File); 
			Item[] items = iSet.Items;

			string mask = searchPattern.Replace("*", "");
			List<string> files = new List<string>(); 
			foreach (Item i in items) 
			{ 
				if (i.ServerItem.EndsWith(mask)) 
				{ 
					files.Add(i.ServerItem);  
				} 
			}
			return files.ToArray(); 
		}

		/// <summary>
		/// Returns the full server paths of non-deleted folders at the latest version;
		/// BuildStoreWrapper.GetBuildTypes keeps the last segment of each.
		/// </summary>
		public string[] GetFolders(string serverPath, bool recursive)
		{
			RecursionType rt = RecursionType.OneLevel;
			if (recursive)
			{
				rt = RecursionType.Full;
			}

			ItemSet iSet = vcs.GetItems(
				serverPath, VersionSpec.Latest, rt, DeletedState.NonDeleted, ItemType.Folder);
			Item[] items = iSet.Items;

			List<string> folders = new List<string>();
			foreach (Item i in items)
			{
				folders.Add(i.ServerItem);
			}
			return folders.ToArray();
		}

		public Change[] GetChangeSetChanges(int changeSet)
		{
			return vcs.GetChangeset(changeSet).Changes;
		}

		/// <summary>
		/// The name is a new GUID string, so each call creates a distinct workspace; callers can
		/// delete it by that name through DeleteWorkspace.
		/// </summary>
		public Workspace CreateTempWorkspace()
		{
			return CreateWorkspace(System.Guid.NewGuid().ToString());
		}
	}
}
