using System.Data;
using Newtonsoft.Json;

namespace Alvorio.ZTB.QingBiao.Common
{
    public static class JSONHelper
    {
        /// <summary>The table as a JSON array with one object per row, keyed by column name.</summary>
        public static string JsonSerializer(DataTable table)
        {
            return JsonConvert.SerializeObject(table);
        }
    }
}
