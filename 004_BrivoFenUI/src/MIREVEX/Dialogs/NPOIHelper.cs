using System.Data;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>Excel files (the evaluation-method page's import of scoring points).</summary>
    public class NPOIHelper
    {
        /// <summary>
        /// The sheet's rows as a table, as the program reads a workbook (DBHelper over NPOI): the first
        /// row gives the column names, each later row a row of the cells' shown text.
        /// </summary>
        public DataTable ImportExcel(string path, string sheetName)
        {
            return new DBHelper(path).Query_Table(sheetName);
        }
    }
}
