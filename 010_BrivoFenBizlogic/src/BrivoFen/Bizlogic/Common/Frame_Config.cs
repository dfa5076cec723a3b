using System.Collections.Generic;
using System.Data;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>
    /// The program's configuration: the rows (ConfigName, ConfigValue) of the system database's
    /// Frame_Config table.
    /// </summary>
    public static class Frame_Config
    {
        /// <summary>Reads the whole configuration (kept in GlobalCache.Params).</summary>
        public static Dictionary<string, string> InitParam()
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            foreach (DataRow row in new DBHelper(0).Query_Table("select ConfigName, ConfigValue from Frame_Config").Rows)
                param[row["ConfigName"].ToString()] = row["ConfigValue"].ToString();
            return param;
        }

        /// <summary>The value from the configuration read at start, or null when it has no such name.</summary>
        public static string GetConfigValue(string name)
        {
            if (GlobalCache.Instance.Params == null)
                GlobalCache.Instance.Params = InitParam();
            string value;
            return GlobalCache.Instance.Params.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>Stores the value in the database and in the configuration read at start.</summary>
        public static void SetConfigValue(string name, string value)
        {
            DBHelper db = new DBHelper(0);
            if (db.ExecuteSql("update Frame_Config set ConfigValue=@p1 where ConfigName=@p0", name, value) == 0)
                db.ExecuteSql("insert into Frame_Config(ConfigName, ConfigValue) values(@p0, @p1)", name, value);
            if (GlobalCache.Instance.Params != null)
                GlobalCache.Instance.Params[name] = value;
        }

        /// <summary>The value read now from the database, or null when it has no such name.</summary>
        public static string GetConfigValueFromDB(string name)
        {
            DataTable table = new DBHelper(0).Query_Table("select ConfigValue from Frame_Config where ConfigName=@p0", name);
            return table.Rows.Count == 0 ? null : table.Rows[0][0].ToString();
        }
    }
}
