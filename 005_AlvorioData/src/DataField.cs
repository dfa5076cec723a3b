/*
 * Describes one column of a row: its name, its .NET type, the value it currently holds, and flags
 * for auto-increment and CLOB storage. It is a plain mutable holder, stored in string-keyed field
 * dictionaries and read by FieldName. It does no validation or conversion of its own, so
 * FieldValue may hold any object whatever FieldType says. Being Serializable, all five fields go
 * along when an instance is serialized.
 */
using System;

namespace Alvorio.Data
{
    [Serializable]
    public class DataField
    {
        private string fieldName;

        private System.Type fieldType;

        /// <summary>
        /// Left null by the first two constructors. Only the value constructor or the setter fills
        /// it.
        /// </summary>
        private object fieldValue;

        private bool autoIncrement;

        /// <summary>
        /// No constructor sets this, so it stays false until assigned through ClobField.
        /// </summary>
        private bool clobField;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataField(string strFieldName, System.Type tFieldType)
        {
            this.fieldName = strFieldName;
            this.fieldType = tFieldType;
            // The explicit false is kept by the name/type and value constructors. The bool
            // overload overwrites it afterwards.
            this.autoIncrement = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataField(string strFieldName, System.Type tFieldType, bool blnAutoIncrement)
            : this(strFieldName, tFieldType)
        {
            this.autoIncrement = blnAutoIncrement;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataField(string strFieldName, System.Type tFieldType, object oFieldValue)
            : this(strFieldName, tFieldType)
        {
            // AutoIncrement stays false on this path, because the chained constructor set it.
            this.fieldValue = oFieldValue;
        }

        public string FieldName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.fieldName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.fieldName = value;
            }
        }

        public System.Type FieldType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.fieldType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.fieldType = value;
            }
        }

        public object FieldValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.fieldValue;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.fieldValue = value;
            }
        }

        public bool AutoIncrement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.autoIncrement;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.autoIncrement = value;
            }
        }

        public bool ClobField
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.clobField;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.clobField = value;
            }
        }
    }
}
