using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>Excel files through NPOI (the evaluation-method page's import of scoring points).</summary>
    public class NPOIHelper
    {
        /// <summary>
        /// The sheet's rows as a table (the first sheet when there is none of that name): the first
        /// row gives the column names, each later row a row of text.
        /// </summary>
        public DataTable ImportExcel(string path, string sheetName)
        {
            IWorkbook book;
            using (FileStream stream = File.OpenRead(path))
                book = WorkbookFactory.Create(stream);
            ISheet sheet = book.GetSheet(sheetName) ?? book.GetSheetAt(0);
            DataTable table = new DataTable(sheet.SheetName);
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            if (header == null)
                return table;
            DataFormatter format = new DataFormatter();
            for (int c = 0; c < header.LastCellNum; c++)
            {
                string name = format.FormatCellValue(header.GetCell(c));
                table.Columns.Add(name == "" || table.Columns.Contains(name) ? "Column" + c : name);
            }
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                DataRow values = table.NewRow();
                for (int c = 0; c < table.Columns.Count; c++)
                    values[c] = format.FormatCellValue(row.GetCell(c));
                table.Rows.Add(values);
            }
            return table;
        }
    }
}
