using System;
using System.Data;
using System.Linq;
using System.Reflection;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The open project's bid-section table ZBGL_BiaoDuanInfo (one row).</summary>
    public partial class DB_BiaoDuanInfo
    {
        /// <summary>The columns of the table, one for each field of BiaoDuanInfo of the same name.</summary>
        private static readonly FieldInfo[] Fields = typeof(BiaoDuanInfo).GetFields();

        /// <summary>The rows matching the condition (all for "").</summary>
        public DataView Select(string where)
        {
            return new DBHelper().Query_Table("select * from ZBGL_BiaoDuanInfo" + (string.IsNullOrEmpty(where) ? "" : " where " + where)).DefaultView;
        }

        /// <summary>The project's bid section.</summary>
        public BiaoDuanInfo GetSingleModel()
        {
            DataRow row = new DBHelper().Query_Table("select * from ZBGL_BiaoDuanInfo limit 1").Rows[0];
            BiaoDuanInfo model = new BiaoDuanInfo();
            foreach (FieldInfo field in Fields)
            {
                object value = row[field.Name];
                if (field.FieldType == typeof(DateTime?))
                    field.SetValue(model, value is DBNull || value.ToString() == "" ? (DateTime?)null : Convert.ToDateTime(value));
                else if (field.FieldType == typeof(DateTime))
                    field.SetValue(model, value is DBNull ? DateTime.MinValue : Convert.ToDateTime(value));
                else
                    field.SetValue(model, value.ToString());
            }
            model.Row_ID = Convert.ToInt32(row["Row_ID"]);
            return model;
        }

        /// <summary>Adds the model as the project's bid-section row.</summary>
        public void Add(BiaoDuanInfo model)
        {
            new DBHelper().ExecuteSql("insert into ZBGL_BiaoDuanInfo(" + string.Join(",", Fields.Select(f => f.Name)) + ") values("
                + string.Join(",", Fields.Select((f, i) => "@p" + i)) + ")", Fields.Select(f => f.GetValue(model)).ToArray());
        }

        /// <summary>Writes the model back to the row of its RowGuid.</summary>
        public void Update(BiaoDuanInfo model)
        {
            object[] values = Fields.Select(f => f.GetValue(model)).Concat(new object[] { model.RowGuid }).ToArray();
            new DBHelper().ExecuteSql("update ZBGL_BiaoDuanInfo set " + string.Join(",", Fields.Select((f, i) => f.Name + "=@p" + i))
                + " where RowGuid=@p" + Fields.Length, values);
        }
    }
}
