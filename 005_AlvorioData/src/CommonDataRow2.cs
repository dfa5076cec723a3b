/*
 * Pairs a generic entity object with the row handling of CommonDataRow, so that data can be worked
 * with as a typed object instead of field by field. Each constructor passes its table, key and
 * connection arguments to the base class and starts with a fresh T. Init then rebuilds the entity
 * from the loaded fields. SaveEntity copies the entity's property values back into the fields
 * before writing. Changes made to POCO_Entity reach the database only through SaveEntity.
 */
namespace Alvorio.Data
{
    public class CommonDataRow2<T> : CommonDataRow
    {
        /// <summary>
        /// Holds the typed object. Init replaces it with a new instance, so a reference taken
        /// before Init points to the discarded object.
        /// </summary>
        private T pocoEntity;

        public T POCO_Entity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.pocoEntity;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.pocoEntity = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CommonDataRow2(string strTableName, string KeyFieldName, bool blnIntKeyField, string filePath, string passWord, ProviderType providerType)
            : base(strTableName, KeyFieldName, blnIntKeyField, filePath, passWord, providerType, null, null)
        {
            // Activator.CreateInstance<T> needs a public parameterless constructor on T. Without
            // one, construction fails with MissingMethodException.
            this.POCO_Entity = System.Activator.CreateInstance<T>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CommonDataRow2(string strTableName, string KeyFieldName, int KeyFieldValue, string filePath, string passWord, ProviderType providerType)
            : base(strTableName, KeyFieldName, KeyFieldValue, filePath, passWord, providerType, null, null)
        {
            this.POCO_Entity = System.Activator.CreateInstance<T>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CommonDataRow2(string strTableName, string KeyFieldName, string KeyFieldValue, string filePath, string passWord, ProviderType providerType)
            : base(strTableName, KeyFieldName, KeyFieldValue, filePath, passWord, providerType, null, null)
        {
            this.POCO_Entity = System.Activator.CreateInstance<T>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CommonDataRow2(string strTableName, DataField dfKeyField, string filePath, string passWord, ProviderType providerType)
            : base(strTableName, dfKeyField, filePath, passWord, providerType, null, null)
        {
            this.POCO_Entity = System.Activator.CreateInstance<T>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Init()
        {
            // The base initialisation runs first, so the conversion below reads R_AllFields in the
            // state the base class leaves it.
            base.Init();
            // Properties are matched by each field's FieldName, and fields with no matching
            // property are ignored.
            this.POCO_Entity = EntityHelper.ConvertAllFields_2_Entity<T>(this.R_AllFields);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveEntity()
        {
            try
            {
                object PropertyValue = null;
                foreach (System.Collections.Generic.KeyValuePair<string, DataField> Field in this.R_AllFields)
                {
                    // The property is looked up by the dictionary key, while the value is written
                    // under the field's FieldName. GetPropertyValue returns null both for a null
                    // property and for a missing one.
                    PropertyValue = EntityHelper.GetPropertyValue<T>(this.POCO_Entity, Field.Key);
                    // Null values are skipped, so a null property leaves the field's current value
                    // in place rather than clearing it.
                    if (PropertyValue != null)
                    {
                        this[Field.Value.FieldName] = PropertyValue;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failure while copying is rethrown as a plain Exception carrying only the
                // message, and no Update or Insert is attempted.
                throw new System.Exception(ex.Message);
            }
            try
            {
                // R_HasFilled chooses the write: when it is set the row is updated, otherwise a
                // new row is inserted.
                if (this.R_HasFilled)
                {
                    this.Update();
                }
                else
                {
                    this.Insert();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
        }
    }
}
