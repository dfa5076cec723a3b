/*
 * Maps between database values and plain objects by reflection, matching field or column names to
 * the public property names of T. ConvertAllFields_2_Entity and ConvertDv_2_EntityList build fresh
 * instances from a field dictionary or from a DataView. GetPropertyValue and SetPropertyValue read
 * and write single properties and swallow failures. Incoming values pass through
 * DataTypeConverter.CheckDBNull, and a long bound for an int property is narrowed.
 * GetTableName_From_PocoName derives a table name from the type name alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Alvorio.Data
{
    public class EntityHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static T ConvertAllFields_2_Entity<T>(Dictionary<string, DataField> AllFields)
        {
            try
            {
                Type type = typeof(T);
                // T needs a public parameterless constructor. Each call returns a new instance,
                // and fields without a matching property are dropped.
                T model = System.Activator.CreateInstance<T>();
                object PropertyValue = null;
                foreach (KeyValuePair<string, DataField> Field in AllFields)
                {
                    // The property is found by the field's FieldName, not the dictionary key.
                    // GetProperty matches public properties only, and case-sensitively.
                    PropertyInfo propInfo = type.GetProperty(Field.Value.FieldName);
                    if (propInfo != null)
                    {
                        PropertyValue = DataTypeConverter.CheckDBNull(Field.Value.FieldValue);

                        if (PropertyValue != null)
                        {
                            // Example: a long 42 becomes "42" and then int 42. A long above
                            // int.MaxValue makes int.Parse throw OverflowException.
                            if (propInfo.PropertyType == typeof(int) && PropertyValue.GetType() == typeof(long))
                                PropertyValue = int.Parse(PropertyValue.ToString());
                        }

                        propInfo.SetValue(model, PropertyValue, null);
                    }
                }
                return model;
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, but its stack trace restarts at
                // this method.
                throw ex;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<T> ConvertDv_2_EntityList<T>(System.Data.DataView dvSource)
        {
            Type type = typeof(T);
            List<T> entitylist = new List<T>();
            // Rows are read through the view's indexer, so the list follows the view's current
            // sort and row filter.
            for (int i = 0; i < dvSource.Count; i++)
            {
                T model = System.Activator.CreateInstance<T>();

                // Columns are matched by name against properties; as in the field conversion, a
                // long is narrowed for int properties.
                for (int j = 0; j < dvSource.Table.Columns.Count; j++)
                {
                    PropertyInfo propertyInfo = type.GetProperty(dvSource.Table.Columns[j].ColumnName);
                    if (propertyInfo != null)
                    {
                        object value = DataTypeConverter.CheckDBNull(dvSource[i][j]);
                        if (value != null && propertyInfo.PropertyType == typeof(int) && value.GetType() == typeof(long))
                            value = int.Parse(value.ToString());
                        propertyInfo.SetValue(model, value, null);
                    }
                }

                entitylist.Add(model);
            }

            return entitylist;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetPropertyValue<T>(T POCO_Entity, string PropertyName)
        {
            try
            {
                // A missing property makes GetProperty return null, so the chained call throws.
                // That, or any getter exception, becomes a null result that cannot be told apart
                // from a property whose value is null.
                return POCO_Entity.GetType().GetProperty(PropertyName).GetValue(POCO_Entity, null);
            }
            catch
            {
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetPropertyValue<T>(T POCO_Entity, string PropertyName, object value)
        {
            try
            {
                // Any failure, from a missing property to a value of the wrong type, is ignored
                // without notice.
                POCO_Entity.GetType().GetProperty(PropertyName).SetValue(POCO_Entity, value, null);
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetTableName_From_PocoName<T>()
        {
            // ToString gives the full type name. For "Shop.Models.Order" the text after the last
            // '.' gives "Order", and a type with no namespace is returned as it is.
            string typeName = typeof(T).ToString();
            if (typeName.LastIndexOf('.') > -1)
            {
                return typeName.Substring(typeName.LastIndexOf('.') + 1);
            }
            else
            {
                return typeName;
            }
        }
    }
}
