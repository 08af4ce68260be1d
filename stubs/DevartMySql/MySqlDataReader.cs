// Stand-in for Devart.Data.MySql (Devart dotConnect for MySQL), written for this project as a thin
// layer over the NuGet package MySqlConnector. Only the members the project calls exist here.
// This file: the data reader, a DbDataReader (so DataTable.Load works) over MySqlConnector's reader,
// with typed getters by ordinal and by column name.

using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Mc = MySqlConnector;

namespace Devart.Data.MySql
{
    public sealed class MySqlDataReader : DbDataReader
    {
        private readonly Mc.MySqlDataReader inner;
        private readonly MySqlCommand command;

        internal MySqlDataReader(Mc.MySqlDataReader inner, MySqlCommand command)
        {
            this.inner = inner;
            this.command = command;
        }

        // ---- reading / state ----
        public override bool Read() => Guard.Run(() => inner.Read());
        public override bool NextResult() => Guard.Run(() => inner.NextResult());
        public override bool HasRows => Guard.Run(() => inner.HasRows);
        public override int FieldCount => inner.FieldCount;
        public override int RecordsAffected => inner.RecordsAffected;
        public override int Depth => inner.Depth;
        public override bool IsClosed => inner.IsClosed;
        public override DataTable GetSchemaTable() => Guard.Run(() => inner.GetSchemaTable());

        public override void Close()
        {
            if (inner.IsClosed)
                return;
            try { Guard.Run(() => inner.Close()); }
            finally { command.RememberInsertId(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        public override IEnumerator GetEnumerator() => new DbEnumerator(this, closeReader: false);

        // ---- metadata ----
        public override string GetName(int ordinal) => inner.GetName(ordinal);
        public override int GetOrdinal(string name) => inner.GetOrdinal(name);
        public override Type GetFieldType(int ordinal) => inner.GetFieldType(ordinal);
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);

        // ---- values by ordinal ----
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override object GetValue(int ordinal) => Guard.Run(() => inner.GetValue(ordinal));
        public override int GetValues(object[] values) => Guard.Run(() => inner.GetValues(values));
        public override bool IsDBNull(int ordinal) => Guard.Run(() => inner.IsDBNull(ordinal));

        public override bool GetBoolean(int ordinal) => Guard.Run(() => Convert.ToBoolean(inner.GetValue(ordinal)));
        public override byte GetByte(int ordinal) => Guard.Run(() => inner.GetByte(ordinal));
        public sbyte GetSByte(int ordinal) => Guard.Run(() => inner.GetSByte(ordinal));
        public override short GetInt16(int ordinal) => Guard.Run(() => Convert.ToInt16(inner.GetValue(ordinal)));
        public ushort GetUInt16(int ordinal) => Guard.Run(() => inner.GetUInt16(ordinal));
        public override int GetInt32(int ordinal) => Guard.Run(() => Convert.ToInt32(inner.GetValue(ordinal)));
        public uint GetUInt32(int ordinal) => Guard.Run(() => Convert.ToUInt32(inner.GetValue(ordinal)));
        public override long GetInt64(int ordinal) => Guard.Run(() => inner.GetInt64(ordinal));
        public ulong GetUInt64(int ordinal) => Guard.Run(() => inner.GetUInt64(ordinal));
        public override float GetFloat(int ordinal) => Guard.Run(() => inner.GetFloat(ordinal));
        public override double GetDouble(int ordinal) => Guard.Run(() => inner.GetDouble(ordinal));
        public override decimal GetDecimal(int ordinal) => Guard.Run(() => inner.GetDecimal(ordinal));
        public override DateTime GetDateTime(int ordinal) => Guard.Run(() => inner.GetDateTime(ordinal));
        // Any column reads as text, as the code expects when it formats numbers with GetString.
        public override string GetString(int ordinal) => Guard.Run(() => { object v = inner.GetValue(ordinal); return v is string s ? s : v == DBNull.Value ? throw new InvalidCastException("Column is NULL") : Convert.ToString(v); });
        public override char GetChar(int ordinal) => Guard.Run(() => inner.GetChar(ordinal));

        /// <summary>Reads a GUID from a GUID, text (e.g. VARCHAR(36)) or 16-byte binary column.</summary>
        public override Guid GetGuid(int ordinal)
        {
            object value = GetValue(ordinal);
            switch (value)
            {
                case Guid guid: return guid;
                case string text: return Guid.Parse(text.Trim());
                case byte[] bytes when bytes.Length == 16: return new Guid(bytes);
                case byte[] bytes: return Guid.Parse(System.Text.Encoding.ASCII.GetString(bytes).Trim());
                default: throw new InvalidCastException($"Column {GetName(ordinal)} ({value?.GetType().Name ?? "null"}) is not a GUID.");
            }
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) =>
            Guard.Run(() => inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length));

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) =>
            Guard.Run(() => inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length));

        // ---- values by column name (used by the project) ----
        public bool GetBoolean(string name) => GetBoolean(GetOrdinal(name));
        public short GetInt16(string name) => GetInt16(GetOrdinal(name));
        public int GetInt32(string name) => GetInt32(GetOrdinal(name));
        public double GetDouble(string name) => GetDouble(GetOrdinal(name));
        public DateTime GetDateTime(string name) => GetDateTime(GetOrdinal(name));
        public string GetString(string name) => GetString(GetOrdinal(name));
        public Guid GetGuid(string name) => GetGuid(GetOrdinal(name));
    }
}
