using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TorveRex.Bizlogic.Profile
{
    /// <summary>
    /// The tender files a new project was last made from, newest first (at most MaxCount), kept
    /// one path a line in ZBFileHistory.txt of the user's application data folder (TorveRex).
    /// </summary>
    public class ProZBFileHistory
    {
        private const int MaxCount = 10;

        private static string HistoryFile
        {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorveRex"), "ZBFileHistory.txt"); }
        }

        /// <summary>The paths, newest first; null when there is no history yet.</summary>
        public string[] ShowHistory()
        {
            return File.Exists(HistoryFile) ? File.ReadAllLines(HistoryFile).Where(l => l.Length > 0).ToArray() : null;
        }

        /// <summary>Puts the path first (once).</summary>
        public void InsertHistory(string path)
        {
            List<string> list = new List<string> { path };
            list.AddRange((ShowHistory() ?? new string[0]).Where(p => p != path));
            Write(list.Take(MaxCount));
        }

        public void RemoveHistory(string path)
        {
            Write((ShowHistory() ?? new string[0]).Where(p => p != path));
        }

        private static void Write(IEnumerable<string> list)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(HistoryFile));
            File.WriteAllLines(HistoryFile, list.ToArray());
        }
    }
}
