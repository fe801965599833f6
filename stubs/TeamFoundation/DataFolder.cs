// Stand-in for the TFS client API: the server's state lives in the folder named by the
// environment variable TFS_STANDIN_DATA. Top-level folders (not starting with '.') are the team
// projects and hold the version-control tree; builds.txt, qualities.txt, subscriptions.txt and
// changesets.txt are tab-separated plain files, one record a line, '#' lines are comments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Microsoft.TeamFoundation
{
    internal static class DataFolder
    {
        public const string Variable = "TFS_STANDIN_DATA";

        public static string Root
        {
            get { return Environment.GetEnvironmentVariable(Variable) ?? string.Empty; }
        }

        /// <summary>Maps "$/Proj/a/b" to the folder tree under the data folder.</summary>
        public static string LocalPath(string root, string serverPath)
        {
            string relative = serverPath.TrimStart('$').Trim('/');
            return relative.Length == 0 ? root : Path.Combine(root, relative.Replace('/', Path.DirectorySeparatorChar));
        }

        public static List<string[]> Read(string root, string fileName)
        {
            List<string[]> records = new List<string[]>();
            string path = Path.Combine(root, fileName);
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.Trim().Length > 0 && !line.StartsWith("#"))
                        records.Add(line.Split('\t'));
                }
            }
            return records;
        }

        /// <summary>Rewrites the file, keeping its comment lines at the top.</summary>
        public static void Write(string root, string fileName, IEnumerable<string[]> records)
        {
            string path = Path.Combine(root, fileName);
            List<string> lines = new List<string>();
            if (File.Exists(path))
                lines.AddRange(Array.FindAll(File.ReadAllLines(path), delegate(string line) { return line.StartsWith("#"); }));
            foreach (string[] record in records)
                lines.Add(string.Join("\t", Array.ConvertAll(record, Clean)));
            File.WriteAllLines(path, lines.ToArray());
        }

        public static string Clean(string field)
        {
            return (field ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        public static int Field(string[] record, int index, int fallback)
        {
            int value;
            return record.Length > index && int.TryParse(record[index], out value) ? value : fallback;
        }

        /// <summary>One more than the highest id in the records' first column.</summary>
        public static int NextId(List<string[]> records)
        {
            int id = 1;
            foreach (string[] record in records)
                id = Math.Max(id, Field(record, 0, 0) + 1);
            return id;
        }

        public static DateTime ParseTime(string text)
        {
            return text.Length == 0 ? DateTime.MinValue : DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        public static string FormatTime(DateTime time)
        {
            return time.ToString("o", CultureInfo.InvariantCulture);
        }

        public static string Field(string[] record, int index)
        {
            return record.Length > index ? record[index] : string.Empty;
        }
    }
}
