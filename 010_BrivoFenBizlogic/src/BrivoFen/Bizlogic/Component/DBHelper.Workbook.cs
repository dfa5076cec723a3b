using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using NPOI.SS.UserModel;

namespace BrivoFen.Bizlogic.Component
{
    public partial class DBHelper
    {
        /// <summary>
        /// A row of the project's table, not yet loaded, on which a page sets values and calls
        /// Insert (its key is the table's Row_ID, which the database numbers). Init, Update and
        /// Delete go through the connection that the hidden provider name builds (Alvorio.Data).
        /// </summary>
        public CommonDataRow GetCommonDataRow(string tableName)
        {
            string connectionString = "Data Source=" + dbFile + ";FailIfMissing=True";
            Database database = DatabaseFactory.CreateDatabase(connectionString, "System.Data.SQLite");
            CommonDataRow row = new CommonDataRow(tableName, new DataField("Row_ID", typeof(int), true), "", "", ProviderType.Sqlite, database, database.CreateConnection());
            row.ConnectionString = connectionString;
            return row;
        }

        /// <summary>The tables (of a workbook: the sheets) of that name, as GetTables lists them.</summary>
        public DataTable GetTables(string tableName)
        {
            DataTable tables = IsWorkbook ? WorkbookSheets() : GetTables();
            tables.DefaultView.RowFilter = "TABLE_NAME='" + tableName.Replace("'", "''") + "'";
            return tables.DefaultView.ToTable();
        }

        /// <summary>An Excel workbook (.xls, .xlsx), read as the OleDb Excel provider reads one: a sheet is a table.</summary>
        private bool IsWorkbook
        {
            get { return Regex.IsMatch(dbFile ?? "", @"\.xlsx?$", RegexOptions.IgnoreCase); }
        }

        private IWorkbook OpenWorkbook()
        {
            using (FileStream fs = new FileStream(dbFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return WorkbookFactory.Create(fs);
        }

        internal DataTable WorkbookSheets()
        {
            DataTable tables = new DataTable();
            tables.Columns.Add("TABLE_NAME");
            tables.Columns.Add("TYPE");
            IWorkbook book = OpenWorkbook();
            for (int i = 0; i < book.NumberOfSheets; i++)
                tables.Rows.Add(book.GetSheetName(i), "TABLE");
            return tables;
        }

        /// <summary>
        /// The rows of a sheet, named alone or as "select * from [name$]": the first row names the
        /// columns, every cell is its shown text.
        /// </summary>
        private DataTable QueryWorkbook(string sql)
        {
            Match from = Regex.Match(sql, @"\bfrom\s+\[?([^\]\$]+)\$?\]?", RegexOptions.IgnoreCase);
            string name = (from.Success ? from.Groups[1].Value : sql).Trim();
            ISheet sheet = OpenWorkbook().GetSheet(name);
            if (sheet == null)
                throw new ArgumentException("工作簿中没有工作表“" + name + "”：" + Path.GetFileName(dbFile));
            DataFormatter format = new DataFormatter();
            DataTable table = new DataTable(name);
            IRow head = sheet.GetRow(sheet.FirstRowNum);
            if (head == null)
                return table;
            for (int c = 0; c < head.LastCellNum; c++)
            {
                string title = head.GetCell(c) == null ? "" : format.FormatCellValue(head.GetCell(c)).Trim();
                table.Columns.Add(title == "" || table.Columns.Contains(title) ? "F" + (c + 1) : title);
            }
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                DataRow values = table.NewRow();
                for (int c = 0; c < table.Columns.Count; c++)
                    values[c] = row.GetCell(c) == null ? "" : format.FormatCellValue(row.GetCell(c));
                table.Rows.Add(values);
            }
            return table;
        }
    }
}
