using System.Data.SQLite;
using System.IO;
using System.Text;

namespace BrivoFen.Bizlogic.Utils.File
{
    /// <summary>Makes a SQLite database file from a SQL script shipped as text.</summary>
    public static class SqlScript
    {
        /// <summary>Runs the script into a new database at dbPath (in one transaction).</summary>
        public static void CreateDatabase(string scriptPath, string dbPath)
        {
            string script = System.IO.File.ReadAllText(scriptPath, Encoding.UTF8);
            string tmp = dbPath + ".tmp";
            System.IO.File.Delete(tmp);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + tmp))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                using (SQLiteCommand cmd = new SQLiteCommand(script, conn, tran))
                {
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                }
            }
            SQLiteConnection.ClearAllPools();
            System.IO.File.Move(tmp, dbPath);
        }
    }
}
