/*
 * Translates column type names between Oracle and SQL Server spellings, maps CLR types to provider
 * parameter types, and turns raw column values read from a data source into plain .NET values.
 * Every member is static and stateless, so the methods can be called in any order. The name
 * mappings match case-insensitively and give an empty string for unknown names. The type mappings
 * fall back to a string type for anything they do not list.
 */
using System;
using System.Data.OracleClient;
using System.Data;

namespace Alvorio.Data
{
    public class DataTypeConverter
    {
        /// <summary>
        /// Lower-cases the name before matching, so "NUMBER" and "Number" both give "decimal".
        /// Oracle integer and text names collapse onto fewer SQL Server names, with int and number
        /// both giving decimal.
        /// </summary>
        public static string ConvertOracleToSql(string typeName)
        {
            // Only reached for names with no case below, which get an empty string back.
            string result = "";
            switch (typeName.ToLower())
            {
                case "raw":
                    return "binary";
                case "number":
                    return "decimal";
                case "int":
                    return "decimal";
                case "char":
                    return "nchar";
                case "nvarchar2":
                    return "nvarchar";
                case "varchar2":
                    return "varchar";
                case "varchar":
                    return "varchar";
                case "clob":
                    return "ntext";
                case "nclob":
                    return "ntext";
                case "date":
                    return "datetime";
                case "timestamp":
                    return "datetime";
            }
            return result;
        }

        /// <summary>
        /// Not the inverse of ConvertOracleToSql: varchar2 goes to varchar, but varchar has no case
        /// here and gives an empty string, while nvarchar does come back as NVARCHAR2.
        /// </summary>
        public static string ConvertSqlToOracle(string typeName)
        {
            string result = "";
            switch (typeName.ToLower())
            {
                case "char":
                    return "NCHAR";
                case "nchar":
                    return "NCHAR";

                case "binary":
                    return "RAW";
                case "image":
                    return "RAW";

                case "varbinary":
                    return "RAW";

                case "int":
                    return "NUMBER";
                case "numeric":
                    return "NUMBER";
                case "decimal":
                    return "NUMBER";

                case "nvarchar":
                    return "NVARCHAR2";

                case "datetime2":
                    return "DATE";
                case "datetime":
                    return "DATE";
            }
            return result;
        }

        /// <summary>
        /// Compares against exact runtime types, so a Nullable&lt;int&gt; or a null Type matches
        /// nothing and falls through to DbType.String.
        /// </summary>
        public static DbType GetDbType(Type dataType)
        {
            if (dataType == Type.GetType("System.Byte[]"))
            {
                return DbType.Binary;
            }
            else if (dataType == Type.GetType("System.Int16"))
            {
                return DbType.Int16;
            }
            else if (dataType == Type.GetType("System.Int32"))
            {
                return DbType.Int32;
            }
            else if (dataType == Type.GetType("System.Int64"))
            {
                return DbType.Int64;
            }
            else if (dataType == Type.GetType("System.DateTime"))
            {
                return DbType.DateTime;
            }
            else if (dataType == Type.GetType("System.Boolean"))
            {
                return DbType.Boolean;
            }
            else if (dataType == Type.GetType("System.Decimal"))
            {
                return DbType.Decimal;
            }
            else
                return DbType.String;
        }

        /// <summary>
        /// Follows the same branch order as GetDbType. Boolean is carried as Int16, Decimal as
        /// Double, and byte arrays as Blob.
        /// </summary>
        public static OracleType GetDBType_Oracle(Type dataType)
        {
            if (dataType == Type.GetType("System.Byte[]"))
            {
                return OracleType.Blob;
            }
            else if (dataType == Type.GetType("System.Int16"))
            {
                return OracleType.Int16;
            }
            else if (dataType == Type.GetType("System.Int32"))
            {
                return OracleType.Int32;
            }
            else if (dataType == Type.GetType("System.Int64"))
            {
                return OracleType.Int32;
            }
            else if (dataType == Type.GetType("System.DateTime"))
            {
                return OracleType.DateTime;
            }
            else if (dataType == Type.GetType("System.Boolean"))
            {
                return OracleType.Int16;
            }
            else if (dataType == Type.GetType("System.Decimal"))
            {
                return OracleType.Double;
            }
            else
                return OracleType.VarChar;

        }

        /// <summary>
        /// Int16, Int32, Int64 and Boolean all map to SqlDbType.Int. Byte arrays map to Image, and
        /// unlisted types map to NVarChar.
        /// </summary>
        public static SqlDbType GetDBType_Sql(Type dataType)
        {
            if (dataType == Type.GetType("System.Byte[]"))
            {
                return SqlDbType.Image;
            }
            else if (dataType == Type.GetType("System.Int16"))
            {
                return SqlDbType.Int;
            }
            else if (dataType == Type.GetType("System.Int32"))
            {
                return SqlDbType.Int;
            }
            else if (dataType == Type.GetType("System.Int64"))
            {
                return SqlDbType.Int;
            }
            else if (dataType == Type.GetType("System.DateTime"))
            {
                return SqlDbType.DateTime;
            }
            else if (dataType == Type.GetType("System.Boolean"))
            {
                return SqlDbType.Int;
            }
            else if (dataType == Type.GetType("System.Decimal"))
            {
                return SqlDbType.Decimal;
            }
            else
                return SqlDbType.NVarChar;
        }

        /// <summary>
        /// Compares the lower-cased name with two resource strings fetched by number. A match gives
        /// DateTime or Decimal, and any other name gives NVarChar.
        /// </summary>
        internal static SqlDbType ParseSqlDbType(string typeName)
        {
            string name = typeName.ToLower();
            if (name == StringResources.ResourceLookup.GetString(5370))
            {
                return SqlDbType.DateTime;
            }
            else if (name == StringResources.ResourceLookup.GetString(5390))
            {
                return SqlDbType.Decimal;
            }
            else
                return SqlDbType.NVarChar;
        }

        /// <summary>
        /// Works like ParseSqlDbType but uses its own resource entries and returns Oracle types,
        /// falling back to VarChar.
        /// </summary>
        internal static OracleType ParseOracleType(string typeName)
        {
            string name = typeName.ToLower();
            if (name == StringResources.ResourceLookup.GetString(5446))
            {
                return OracleType.DateTime;
            }
            else if (name == StringResources.ResourceLookup.GetString(5466))
            {
                return OracleType.Double;
            }
            else
                return OracleType.VarChar;
        }

        /// <summary>
        /// Normalises a value read from a record: DBNull and null both become null.
        /// </summary>
        public static object CheckDBNull(object obj)
        {
            if (Convert.IsDBNull(obj))
            {
                return null;
            }
            else
            {
                if (obj == null)
                {
                    return null;
                }
                // A boxed long becomes an int. Convert.ToInt32 throws OverflowException for values
                // outside the Int32 range, for example 3000000000.
                if (obj.GetType() == typeof(long))
                {
                    return System.Convert.ToInt32(obj);
                }
                return obj;
            }

        }

        /// <summary>
        /// DBNull gives 0.
        /// </summary>
        public static decimal ToDecimal(object obj)
        {
            if (Convert.IsDBNull(obj))
            {
                return 0;
            }
            decimal result;
            // TryParse uses the current culture and leaves result at 0 when parsing fails. For
            // example, "12.5" gives 12.5 under a culture that uses a point for decimals, and "abc"
            // gives 0.
            decimal.TryParse(obj.ToString(), out result);
            return result;
        }

        public static int ToInt(object obj)
        {
            if (Convert.IsDBNull(obj))
            {
                return 0;
            }
            int result = 0;
            // Only whole-number text parses. For example, "42" gives 42, while "3.7" or a value
            // beyond the Int32 range leaves 0.
            int.TryParse(obj.ToString(), out result);
            return result;
        }

        public static string ToString(object obj)
        { 
        
            // DBNull gives an empty string, and anything else gives its ToString text.
            return Convert.IsDBNull(obj)?"":obj.ToString();
           
        }

        public static DateTime ToDateTime(object obj)
        {
            // Round-trips the value through its string form, so a boxed DateTime and date text are
            // both handled.
            try
            {
                return Convert.ToDateTime(obj.ToString());
            }
            catch (Exception)
            {
                // Any parse failure, such as "not a date", gives DateTime.MinValue instead of an
                // exception.
                return DateTime.MinValue;
            }
        }

        public static byte[] ToByteArray(object obj)
        {
            try
            {
                // Encodes the value's text as UTF-8. For example, "é" becomes two bytes.
                return System.Text.Encoding.UTF8.GetBytes(obj.ToString());
            }
            catch
            {

                // Any exception thrown while encoding is swallowed, and the caller gets null.
                return null;
            }
        }

        public static string ToByteArrayString(byte[] bytContent)
        {
            // Decodes the whole array as UTF-8, reversing ToByteArray for text values. For
            // example, the two bytes from "é" give "é" again.
            return System.Text.UTF8Encoding.UTF8.GetString(bytContent, 0, bytContent.Length);
        }
    }
}
