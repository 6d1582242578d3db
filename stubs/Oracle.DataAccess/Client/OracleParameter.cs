// Stand-in for Oracle.DataAccess.Client.OracleParameter, OracleParameterCollection and OracleDbType
// (Oracle ODP.NET): plain holders that OracleCommand hands on to MySqlConnector.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Oracle.DataAccess.Client
{
    /// <summary>
    /// It holds only these members, a small part of ODP.NET's OracleDbType.
    /// </summary>
    public enum OracleDbType
    {
        Char,
        Date,
        Decimal,
        Int16,
        Int32,
        Raw,
        RefCursor,
        TimeStamp,
        Varchar2
    }

    public sealed class OracleParameter : DbParameter
    {
        public OracleParameter()
        {
        }

        public OracleParameter(string parameterName, OracleDbType type)
        {
            ParameterName = parameterName;
            OracleDbType = type;
        }

        public OracleParameter(string parameterName, OracleDbType type, int size) : this(parameterName, type)
        {
            Size = size;
        }

        public OracleDbType OracleDbType { get; set; }
        /// <summary>
        /// DbType is kept apart from OracleDbType here, whereas in ODP.NET setting either one sets
        /// the other.
        /// </summary>
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }

        /// <summary>
        /// This does nothing here, whereas ODP.NET makes the type be inferred again from Value.
        /// </summary>
        public override void ResetDbType()
        {
        }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> _items = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter parameter)
        {
            _items.Add(parameter);
            return parameter;
        }

        public OracleParameter Add(string name, OracleDbType type, object value, ParameterDirection direction) =>
            Add(new OracleParameter(name, type) { Value = value, Direction = direction });

        public OracleParameter Add(string name, OracleDbType type, ParameterDirection direction) =>
            Add(new OracleParameter(name, type) { Direction = direction });

        public OracleParameter Add(string name, OracleDbType type, int size, object value, ParameterDirection direction) =>
            Add(new OracleParameter(name, type, size) { Value = value, Direction = direction });

        // Oracle names are not case-sensitive.
        public new OracleParameter this[string parameterName] => _items[IndexOf(parameterName)];
        public new OracleParameter this[int index] => _items[index];

        public override int Count => _items.Count;
        public override object SyncRoot => ((ICollection)_items).SyncRoot;
        public override int Add(object value)
        {
            Add((OracleParameter)value);
            return _items.Count - 1;
        }
        public override void AddRange(Array values)
        {
            foreach (OracleParameter parameter in values)
            {
                Add(parameter);
            }
        }
        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => _items.Contains((OracleParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf((OracleParameter)value);
        public override int IndexOf(string parameterName) =>
            _items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => _items.Insert(index, (OracleParameter)value);
        public override void Remove(object value) => _items.Remove((OracleParameter)value);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => _items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = (OracleParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => _items[IndexOf(parameterName)] = (OracleParameter)value;

        internal OracleParameter FirstOrDefault(Func<OracleParameter, bool> predicate) => _items.FirstOrDefault(predicate);
    }
}
