// Stand-in for the TFS client API (Microsoft.TeamFoundation.VersionControl.Client): the tree
// "$/<Project>/..." is the folder tree "<data>/<Project>/..."; check-ins write the files there and
// record numbered changesets in changesets.txt (ID, Owner, Date, Comment, Changes as
// "Edit $/path;Delete $/path"). Workspaces, their mappings and pending changes live in this process.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.TeamFoundation.VersionControl.Client
{
    public enum RecursionType
    {
        None,
        OneLevel,
        Full
    }

    public enum DeletedState
    {
        NonDeleted,
        Deleted,
        Any
    }

    public enum ItemType
    {
        Any,
        Folder,
        File
    }

    public enum GetOptions
    {
        None,
        Overwrite
    }

    public enum ChangeType
    {
        Edit,
        Delete
    }

    /// <summary>
    /// Only Latest exists here, and version arguments are accepted but ignored, so every read sees
    /// the current files; the library's specs also name changesets, dates and labels.
    /// </summary>
    public class VersionSpec
    {
        public static readonly VersionSpec Latest = new VersionSpec();
    }

    public class Item
    {
        public string ServerItem;
        public ItemType ItemType;
    }

    public class ItemSet
    {
        public Item[] Items;
    }

    public class Change
    {
        public Item Item;
        public ChangeType ChangeType;
    }

    public class Changeset
    {
        public int ChangesetId;
        public string Owner;
        public DateTime CreationDate;
        public string Comment;
        public Change[] Changes;
    }

    public class PendingChange
    {
        public string ServerItem;
        public string LocalItem;
        public ChangeType ChangeType;
    }

    public class WorkingFolder
    {
        public string ServerItem;
        public string LocalItem;
    }

    public class GetRequest
    {
        public string ServerItem;
        public RecursionType Recursion;

        public GetRequest(string item, RecursionType recursionType, VersionSpec versionSpec)
        {
            ServerItem = item;
            Recursion = recursionType;
        }
    }

    public class VersionControlServer
    {
        internal const string ChangesetsFile = "changesets.txt";
        /// <summary>Workspaces of every connection in this process, by data folder, owner and name.</summary>
        private static Dictionary<string, Workspace> workspaces = new Dictionary<string, Workspace>(StringComparer.OrdinalIgnoreCase);
        private string root;

        internal VersionControlServer(string root)
        {
            this.root = root;
        }

        internal string Root
        {
            get { return root; }
        }

        /// <summary>
        /// Gives the local login name, whereas the library gives the user the server authenticated.
        /// </summary>
        public string AuthenticatedUser
        {
            get { return Environment.UserName; }
        }

        private string Key(string name, string owner)
        {
            return root + "|" + owner + "|" + name;
        }

        /// <summary>
        /// Workspaces are kept only in this process; the library creates them on the server, where
        /// they outlast the process.
        /// </summary>
        public Workspace CreateWorkspace(string name, string owner)
        {
            lock (workspaces)
            {
                if (workspaces.ContainsKey(Key(name, owner)))
                    throw new InvalidOperationException(string.Format("The workspace {0};{1} already exists.", name, owner));
                Workspace workspace = new Workspace(this, name, owner);
                workspaces.Add(Key(name, owner), workspace);
                return workspace;
            }
        }

        public bool DeleteWorkspace(string name, string owner)
        {
            lock (workspaces)
                return workspaces.Remove(Key(name, owner));
        }

        /// <summary>Null when the owner has no workspace of that name.</summary>
        public Workspace GetWorkspace(string name, string owner)
        {
            Workspace workspace;
            lock (workspaces)
                workspaces.TryGetValue(Key(name, owner), out workspace);
            return workspace;
        }

        /// <summary>
        /// The version and deleted-state arguments are ignored, so deleted items never come back,
        /// unlike in the library. At "$", only top-level folders not starting with '.' are listed.
        /// </summary>
        public ItemSet GetItems(string path, VersionSpec versionSpec, RecursionType recursion, DeletedState deletedState, ItemType itemType)
        {
            List<Item> items = new List<Item>();
            AddItems(items, path.TrimEnd('/'), recursion, itemType);
            ItemSet itemSet = new ItemSet();
            itemSet.Items = items.ToArray();
            return itemSet;
        }

        private void AddItems(List<Item> items, string serverPath, RecursionType recursion, ItemType itemType)
        {
            string localPath = DataFolder.LocalPath(root, serverPath);
            bool isFolder = Directory.Exists(localPath);
            if (!isFolder && !File.Exists(localPath))
                return;
            if (itemType == ItemType.Any || itemType == (isFolder ? ItemType.Folder : ItemType.File))
            {
                Item item = new Item();
                item.ServerItem = serverPath;
                item.ItemType = isFolder ? ItemType.Folder : ItemType.File;
                items.Add(item);
            }
            if (isFolder && recursion != RecursionType.None)
            {
                List<string> children = new List<string>(Directory.GetFileSystemEntries(localPath));
                children.Sort(StringComparer.OrdinalIgnoreCase);
                foreach (string child in children)
                {
                    string name = Path.GetFileName(child);
                    if (serverPath != "$" || (Directory.Exists(child) && !name.StartsWith(".")))
                        AddItems(items, serverPath + "/" + name, recursion == RecursionType.Full ? RecursionType.Full : RecursionType.None, itemType);
                }
            }
        }

        public Changeset GetChangeset(int changesetId)
        {
            foreach (Changeset changeset in ReadChangesets())
            {
                if (changeset.ChangesetId == changesetId)
                    return changeset;
            }
            throw new ArgumentException(string.Format("Changeset {0} does not exist.", changesetId));
        }

        internal List<Changeset> ReadChangesets()
        {
            List<Changeset> changesets = new List<Changeset>();
            foreach (string[] record in DataFolder.Read(root, ChangesetsFile))
            {
                Changeset changeset = new Changeset();
                changeset.ChangesetId = DataFolder.Field(record, 0, 0);
                changeset.Owner = DataFolder.Field(record, 1);
                changeset.CreationDate = DataFolder.ParseTime(DataFolder.Field(record, 2));
                changeset.Comment = DataFolder.Field(record, 3);
                List<Change> changes = new List<Change>();
                foreach (string text in DataFolder.Field(record, 4).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Change change = new Change();
                    change.ChangeType = (ChangeType)Enum.Parse(typeof(ChangeType), text.Substring(0, text.IndexOf(' ')));
                    change.Item = new Item();
                    change.Item.ServerItem = text.Substring(text.IndexOf(' ') + 1);
                    change.Item.ItemType = ItemType.File;
                    changes.Add(change);
                }
                changeset.Changes = changes.ToArray();
                changesets.Add(changeset);
            }
            return changesets;
        }

        internal int RecordChangeset(string owner, string comment, PendingChange[] changes)
        {
            List<string[]> records = DataFolder.Read(root, ChangesetsFile);
            int id = DataFolder.NextId(records);
            string[] items = Array.ConvertAll(changes, delegate(PendingChange change) { return change.ChangeType + " " + change.ServerItem; });
            records.Add(new string[] { id.ToString(), owner, DataFolder.FormatTime(DateTime.Now), comment, string.Join(";", items) });
            DataFolder.Write(root, ChangesetsFile, records);
            return id;
        }
    }

    public class Workspace
    {
        private VersionControlServer server;
        private string name;
        private string ownerName;
        private List<WorkingFolder> folders = new List<WorkingFolder>();
        private List<PendingChange> pendingChanges = new List<PendingChange>();

        internal Workspace(VersionControlServer server, string name, string ownerName)
        {
            this.server = server;
            this.name = name;
            this.ownerName = ownerName;
        }

        public string Name
        {
            get { return name; }
        }

        public void Map(string serverPath, string localPath)
        {
            folders.RemoveAll(delegate(WorkingFolder folder) { return folder.ServerItem == serverPath; });
            WorkingFolder workingFolder = new WorkingFolder();
            workingFolder.ServerItem = serverPath;
            workingFolder.LocalItem = localPath;
            folders.Add(workingFolder);
        }

        public bool IsServerPathMapped(string serverPath)
        {
            return GetWorkingFolderForServerItem(serverPath) != null;
        }

        /// <summary>The mapping that covers the item most closely, or null.</summary>
        public WorkingFolder GetWorkingFolderForServerItem(string serverItem)
        {
            WorkingFolder found = null;
            foreach (WorkingFolder folder in folders)
            {
                if ((serverItem == folder.ServerItem || serverItem.StartsWith(folder.ServerItem + "/"))
                    && (found == null || folder.ServerItem.Length > found.ServerItem.Length))
                    found = folder;
            }
            return found;
        }

        public void DeleteMapping(WorkingFolder workingFolder)
        {
            folders.Remove(workingFolder);
        }

        private string GetLocalItem(string serverItem)
        {
            WorkingFolder folder = GetWorkingFolderForServerItem(serverItem);
            if (folder == null)
                throw new InvalidOperationException(string.Format("{0} is not mapped in workspace {1}.", serverItem, name));
            return folder.LocalItem + serverItem.Substring(folder.ServerItem.Length).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Copies a single file and always overwrites it, because recursion and options are
        /// ignored. The library's Get fetches folders recursively and, without Overwrite, leaves
        /// writable local files alone.
        /// </summary>
        public void Get(GetRequest request, GetOptions options)
        {
            string serverFile = DataFolder.LocalPath(server.Root, request.ServerItem);
            if (!File.Exists(serverFile))
                throw new FileNotFoundException(string.Format("{0} does not exist on the server.", request.ServerItem));
            File.Copy(serverFile, GetLocalItem(request.ServerItem), true);
        }

        private void Pend(string serverPath, ChangeType changeType)
        {
            if (!File.Exists(DataFolder.LocalPath(server.Root, serverPath)))
                throw new FileNotFoundException(string.Format("{0} does not exist on the server.", serverPath));
            pendingChanges.RemoveAll(delegate(PendingChange change) { return change.ServerItem == serverPath; });
            PendingChange pendingChange = new PendingChange();
            pendingChange.ServerItem = serverPath;
            pendingChange.LocalItem = GetLocalItem(serverPath);
            pendingChange.ChangeType = changeType;
            pendingChanges.Add(pendingChange);
        }

        /// <summary>
        /// Only records the change, whereas the library also makes the local file writable. The
        /// result is always 1, where the library returns the number of items pended.
        /// </summary>
        public int PendEdit(string path)
        {
            Pend(path, ChangeType.Edit);
            return 1;
        }

        public int PendDelete(string path)
        {
            Pend(path, ChangeType.Delete);
            File.Delete(GetLocalItem(path));
            return 1;
        }

        /// <summary>The pending changes of the item and of everything under it.</summary>
        public PendingChange[] GetPendingChanges(string serverPath)
        {
            return pendingChanges.FindAll(delegate(PendingChange change)
            {
                return change.ServerItem == serverPath || change.ServerItem.StartsWith(serverPath.TrimEnd('/') + "/");
            }).ToArray();
        }

        /// <summary>Writes the changes to the server tree and returns the new changeset's number.</summary>
        public int CheckIn(PendingChange[] changes, string comment)
        {
            foreach (PendingChange change in changes)
            {
                string serverFile = DataFolder.LocalPath(server.Root, change.ServerItem);
                if (change.ChangeType == ChangeType.Edit)
                    File.Copy(change.LocalItem, serverFile, true);
                else
                    File.Delete(serverFile);
                pendingChanges.Remove(change);
            }
            return server.RecordChangeset(ownerName, comment, changes);
        }

        /// <summary>Drops the changes and puts the server's version back in the local file.</summary>
        public int Undo(PendingChange[] changes)
        {
            foreach (PendingChange change in changes)
            {
                pendingChanges.Remove(change);
                if (IsServerPathMapped(change.ServerItem))
                    Get(new GetRequest(change.ServerItem, RecursionType.None, VersionSpec.Latest), GetOptions.Overwrite);
            }
            return changes.Length;
        }
    }
}
