/*
 * Lets a list of objects feed code that expects an IDataReader: the set of columns is fixed once
 * from T's public properties, each Read moves the list's enumerator, and every value is read by
 * reflection from the current item. There is a single result set, schema and byte or char
 * streaming are not supported, and Close disposes the enumerator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace RENBERIO.LannoZo.Core
{
    /// <summary>
    /// Чтение списка объектов как таблицы: строка на элемент, столбец на открытое читаемое свойство
    /// </summary>
    public class GenericListDataReader<T> : IDataReader
    {
        private readonly IEnumerator<T> _enumerator;
        private readonly PropertyInfo[] _properties;
        private bool _isClosed;

        public GenericListDataReader(IEnumerable<T> list)
        {
            _enumerator = list.GetEnumerator();
            // Indexers are left out because they take arguments; sorting by MetadataToken gives a
            // fixed column order, since GetProperties promises none.
            _properties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).OrderBy(p => p.MetadataToken).ToArray();
        }

        /// <summary>
        /// Current is only valid after Read has returned true, so every getter must follow such a
        /// call.
        /// </summary>
        public bool Read() => _enumerator.MoveNext();

        public int FieldCount => _properties.Length;

        public string GetName(int i) => _properties[i].Name;

        /// <summary>
        /// Matching is exact and case-sensitive; an unknown name gives -1, which makes the string
        /// indexer below throw IndexOutOfRangeException.
        /// </summary>
        public int GetOrdinal(string name) => Array.FindIndex(_properties, p => p.Name == name);

        public Type GetFieldType(int i) => _properties[i].PropertyType;

        public string GetDataTypeName(int i) => GetFieldType(i).Name;

        /// <summary>
        /// A null property value becomes DBNull.Value, so IsDBNull is true for it and the typed
        /// getters below throw InvalidCastException on it.
        /// </summary>
        public object GetValue(int i) => _properties[i].GetValue(_enumerator.Current, null) ?? DBNull.Value;

        public int GetValues(object[] values)
        {
            // Fills at most the shorter of the array and the column list: an array of 5 against 3
            // properties gets 3 values and returns 3.
            var count = Math.Min(values.Length, FieldCount);
            for (var i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        public bool IsDBNull(int i) => GetValue(i) == DBNull.Value;

        public object this[int i] => GetValue(i);

        public object this[string name] => GetValue(GetOrdinal(name));

        /// <summary>
        /// Each typed getter unboxes, so the property type must match exactly: an int property read
        /// with GetInt64 throws InvalidCastException.
        /// </summary>
        public bool GetBoolean(int i) => (bool)GetValue(i);

        public byte GetByte(int i) => (byte)GetValue(i);

        public char GetChar(int i) => (char)GetValue(i);

        public Guid GetGuid(int i) => (Guid)GetValue(i);

        public short GetInt16(int i) => (short)GetValue(i);

        public int GetInt32(int i) => (int)GetValue(i);

        public long GetInt64(int i) => (long)GetValue(i);

        public float GetFloat(int i) => (float)GetValue(i);

        public double GetDouble(int i) => (double)GetValue(i);

        public string GetString(int i) => (string)GetValue(i);

        public decimal GetDecimal(int i) => (decimal)GetValue(i);

        public DateTime GetDateTime(int i) => (DateTime)GetValue(i);

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) => throw new NotSupportedException();

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) => throw new NotSupportedException();

        public IDataReader GetData(int i) => throw new NotSupportedException();

        public DataTable GetSchemaTable() => throw new NotSupportedException();

        public bool NextResult() => false;

        public int Depth => 0;

        public bool IsClosed => _isClosed;

        /// <summary>
        /// -1, the usual value when rows are only read.
        /// </summary>
        public int RecordsAffected => -1;

        public void Close()
        {
            _isClosed = true;
            _enumerator.Dispose();
        }

        public void Dispose() => Close();
    }
}
