/*
 * Works on an existing workspace of the authenticated user, looked up by name when the wrapper is
 * built. Callers map a server path to a local path and fetch its latest version. They then pend an
 * edit or a delete, and finally check in or undo the pending changes for that path, optionally
 * removing the mapping afterwards. The overloads that take a local path map it first, so the gets
 * and pending changes that follow act on a mapped item.
 */
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace TFSWrappers
{
	public class WorkspaceWrapper
	{
		private TeamFoundationServer tfs;
		private VersionControlServer vcs;
		private Workspace ws;
 
		public WorkspaceWrapper(TeamFoundationServer tfs, string workspaceName) 
		{
			this.tfs = tfs;
			InitWrapper(workspaceName);
		}

		public WorkspaceWrapper(string serverName, string workspaceName) 
		{
			this.tfs = TFSFunctions.GetServer(serverName);
			InitWrapper(workspaceName);
		}
		 
		public Workspace WS { 
			get{ 
				return ws; 
			} 
		}

		/// <summary>
		/// Both constructors call this method, and tfs must be set before it runs.
		/// </summary>
		private void InitWrapper(string workspaceName)
		{
			this.vcs = (VersionControlServer)tfs.GetService(typeof(VersionControlServer));
			this.ws = vcs.GetWorkspace(workspaceName, vcs.AuthenticatedUser);
		}
		 
		public void MapFile(string fileServerPath, string fileLocalPath) 
		{
			ws.Map(fileServerPath, fileLocalPath);
		}

		public void ClearFileMapping(string fileServerPath) 
		{
			if (ws.IsServerPathMapped(fileServerPath)) 
			{
				// The mapping is removed by its working folder, which is found from the server
				// path.
				ws.DeleteMapping(ws.GetWorkingFolderForServerItem(fileServerPath));
			}
		}

		/// <summary>
		/// Gets the single item without recursion and overwrites a writable local copy.
		/// </summary>
		public void GetLatestVersion(string fileServerPath) 
		{ 
			GetRequest getRequest = new GetRequest(fileServerPath, 
				RecursionType.None, VersionSpec.Latest); 
			ws.Get(getRequest, GetOptions.Overwrite); 
		}
 
		public void GetLatestVersion(string fileServerPath, string fileLocalPath) 
		{
			MapFile(fileServerPath, fileLocalPath);
			GetRequest getRequest = new GetRequest(fileServerPath, 
				RecursionType.None, VersionSpec.Latest); 
			ws.Get(getRequest, GetOptions.Overwrite); 
		}
 
		/// <summary>
		/// The get runs only when both getLatestVersion and overwrite are true; otherwise the edit
		/// is pended on whatever version the workspace already holds.
		/// </summary>
		public void CheckOutFile(string fileServerPath, bool getLatestVersion, bool overwrite)
		{ 
			if (getLatestVersion) 
			{ 
				GetRequest getRequest = new GetRequest(fileServerPath, RecursionType.None, VersionSpec.Latest); 
				if (overwrite) 
				{ 
					ws.Get(getRequest, GetOptions.Overwrite); 
				} 
			}
			ws.PendEdit(fileServerPath);
		}

		public void CheckOutFile(string fileServerPath, string fileLocalPath, bool getLatestVersion, bool overwrite)
		{
			MapFile(fileServerPath, fileLocalPath);
			if (getLatestVersion)
			{
				GetRequest getRequest = new GetRequest(fileServerPath, RecursionType.None, VersionSpec.Latest);
				if (overwrite)
				{
					ws.Get(getRequest, GetOptions.Overwrite);
				}
			}
			ws.PendEdit(fileServerPath); 
		}
		 
		public void CheckInFile(string fileServerPath, string comment) 
		{ 
			// Only changes pending on this path are checked in; if there are none, nothing is
			// sent.
			PendingChange[] pc = ws.GetPendingChanges(fileServerPath); 
			if (pc.Length > 0) 
			{ 
				ws.CheckIn(pc, comment); 
			} 
		}

		public void CheckInFile(string fileServerPath, string comment, bool clearFileMapping) 
		{ 
			CheckInFile(fileServerPath, comment);

			if (clearFileMapping)
			{
				ClearFileMapping(fileServerPath); 
			}
		}

		public void UndoCheckOutFile(string fileServerPath) 
		{
			PendingChange[] pc = ws.GetPendingChanges(fileServerPath);
			if (pc.Length > 0) 
			{
				ws.Undo(pc);
			} 
		}

		public void UndoCheckOutFile(string fileServerPath, bool clearFileMapping) 
		{
			UndoCheckOutFile(fileServerPath);
			if (clearFileMapping)
			{ 
				ClearFileMapping(fileServerPath);
			}
		}

		/// <summary>
		/// Maps the path, pends the delete and checks it in straight away, so the deletion reaches
		/// the server in a single call.
		/// </summary>
		public void Delete(string serverPath, string localPath, string comment) 
		{
			MapFile(serverPath, localPath);
			ws.PendDelete(serverPath);
			PendingChange[] pc = ws.GetPendingChanges(serverPath);
			if (pc.Length > 0) 
			{
				ws.CheckIn(pc, comment);
			}
		}
	}
}
