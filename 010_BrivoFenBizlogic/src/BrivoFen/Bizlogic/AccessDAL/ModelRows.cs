using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>
    /// Rows of a project table as models whose public fields are the table's columns of the same
    /// name (Row_ID the table's own key, given by the database).
    /// </summary>
    internal static class ModelRows
    {
        /// <summary>The model of the row: each field from its column (an empty value leaves the field's default).</summary>
        public static T Read<T>(DataRow row) where T : new()
        {
            T model = new T();
            foreach (FieldInfo field in typeof(T).GetFields())
            {
                if (!row.Table.Columns.Contains(field.Name) || row[field.Name] is DBNull || Convert.ToString(row[field.Name]) == "")
                    continue;
                Type type = Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType;
                object value = row[field.Name];
                field.SetValue(model, type == typeof(string) ? Convert.ToString(value, CultureInfo.InvariantCulture) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            }
            return model;
        }

        /// <summary>Adds the model as a row of the table.</summary>
        public static void Insert(string table, object model)
        {
            FieldInfo[] fields = Columns(model, "Row_ID");
            new DBHelper().ExecuteSql("insert into " + table + "(" + string.Join(",", fields.Select(f => f.Name)) + ") values("
                + string.Join(",", fields.Select((f, i) => "@p" + i)) + ")", fields.Select(f => f.GetValue(model) ?? DBNull.Value).ToArray());
        }

        /// <summary>Writes the model's values (all but its Row_ID and RowGuid) to the rows whose key column has the model's key.</summary>
        public static void Update(string table, object model, string key)
        {
            FieldInfo[] fields = Columns(model, "Row_ID", "RowGuid", key);
            object[] values = fields.Select(f => f.GetValue(model) ?? DBNull.Value).Concat(new[] { model.GetType().GetField(key).GetValue(model) }).ToArray();
            new DBHelper().ExecuteSql("update " + table + " set " + string.Join(",", fields.Select((f, i) => f.Name + "=@p" + i))
                + " where " + key + "=@p" + fields.Length, values);
        }

        private static FieldInfo[] Columns(object model, params string[] except)
        {
            return model.GetType().GetFields().Where(f => !except.Contains(f.Name)).ToArray();
        }
    }
}
