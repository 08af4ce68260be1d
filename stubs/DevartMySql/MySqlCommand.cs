// Stand-in for Devart.Data.MySql (Devart dotConnect for MySQL), written for this project as a thin
// layer over the NuGet package MySqlConnector. Only the members the project calls exist here.
// This file: command (with ":name" placeholder rewriting and InsertId), parameters.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Mc = MySqlConnector;

namespace Devart.Data.MySql
{
    public sealed class MySqlCommand : IDisposable
    {
        private Mc.MySqlCommand lastInner;
        private long insertId;

        public MySqlCommand() { }

        public MySqlCommand(string commandText, MySqlConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public MySqlConnection Connection { get; set; }

        public string CommandText { get; set; }

        public MySqlTransaction Transaction { get; set; }

        public MySqlParameterCollection Parameters { get; } = new MySqlParameterCollection();

        /// <summary>Auto-increment id of the last INSERT run by this command (0 if none yet).
        /// Valid right after ExecuteNonQuery, and after ExecuteReader even before the reader is closed.</summary>
        public long InsertId
        {
            get
            {
                long live = lastInner?.LastInsertedId ?? -1;
                return live > 0 ? live : insertId;
            }
        }

        public int ExecuteNonQuery()
        {
            var inner = Prepare();
            try { return Guard.Run(() => inner.ExecuteNonQuery()); }
            finally { RememberInsertId(); }
        }

        public MySqlDataReader ExecuteReader()
        {
            var inner = Prepare();
            try { return new MySqlDataReader(Guard.Run(() => inner.ExecuteReader()), this); }
            finally { RememberInsertId(); }
        }

        public void Dispose() => lastInner?.Dispose();

        internal void RememberInsertId()
        {
            long live = lastInner?.LastInsertedId ?? -1;
            if (live > 0)
                insertId = live;
        }

        private Mc.MySqlCommand Prepare()
        {
            if (Connection == null)
                throw new InvalidOperationException("MySqlCommand.Connection is not set.");

            var tx = Transaction ?? Connection.ActiveTransaction;
            var inner = new Mc.MySqlCommand(RewritePlaceholders(CommandText ?? ""), Connection.Inner, tx?.Inner);

            // Bind every parameter as "@bareName"; a name given twice keeps the last value.
            var byName = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (MySqlParameter p in Parameters)
                byName[MySqlParameterCollection.BareName(p.ParameterName)] = p.Value ?? DBNull.Value;
            foreach (var pair in byName)
                inner.Parameters.AddWithValue("@" + pair.Key, pair.Value);

            lastInner?.Dispose();
            lastInner = inner;
            return inner;
        }

        /// <summary>
        /// Rewrites ":name" placeholders to "@name". Text inside '...', "..." and `...`, and inside
        /// comments, is copied untouched, so literals like '12:30:00' stay as they are.
        /// </summary>
        internal static string RewritePlaceholders(string sql)
        {
            var sb = new StringBuilder(sql.Length);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '`')
                {
                    int end = i + 1;
                    while (end < sql.Length)
                    {
                        if (sql[end] == '\\' && c != '`') { end += 2; continue; }
                        if (sql[end] == c)
                        {
                            if (end + 1 < sql.Length && sql[end + 1] == c) { end += 2; continue; } // doubled quote
                            break;
                        }
                        end++;
                    }
                    end = Math.Min(end + 1, sql.Length);
                    sb.Append(sql, i, end - i);
                    i = end;
                }
                else if (c == '#' || (c == '-' && i + 2 < sql.Length && sql[i + 1] == '-' && char.IsWhiteSpace(sql[i + 2])))
                {
                    int end = sql.IndexOf('\n', i);
                    end = end < 0 ? sql.Length : end;
                    sb.Append(sql, i, end - i);
                    i = end;
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? sql.Length : end + 2;
                    sb.Append(sql, i, end - i);
                    i = end;
                }
                else if (c == ':' && i + 1 < sql.Length && IsNameStart(sql[i + 1])
                         && (i == 0 || !IsNamePart(sql[i - 1])))
                {
                    sb.Append('@');
                    i++;
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            return sb.ToString();
        }

        private static bool IsNameStart(char c) => char.IsLetter(c) || c == '_';

        private static bool IsNamePart(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == ':';
    }

    public sealed class MySqlParameter
    {
        public MySqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }

        /// <summary>Same as <see cref="Value"/>; the project reads it after the connection is closed.</summary>
        public object MySqlValue
        {
            get => Value;
            set => Value = value;
        }

        public override string ToString() => ParameterName;
    }

    public sealed class MySqlParameterCollection : IEnumerable<MySqlParameter>
    {
        private readonly List<MySqlParameter> items = new List<MySqlParameter>();

        /// <summary>Looks a parameter up by name, with or without a ':', '@' or '?' prefix.</summary>
        public MySqlParameter this[string name]
        {
            get
            {
                int index = IndexOf(name);
                if (index < 0)
                    throw new ArgumentException($"Parameter '{name}' not found in the collection.", nameof(name));
                return items[index];
            }
        }

        public MySqlParameter Add(MySqlParameter parameter)
        {
            items.Add(parameter ?? throw new ArgumentNullException(nameof(parameter)));
            return parameter;
        }

        public MySqlParameter AddWithValue(string parameterName, object value) =>
            Add(new MySqlParameter(parameterName, value));

        public void Clear() => items.Clear();

        public int IndexOf(string name)
        {
            string bare = BareName(name);
            return items.FindIndex(p => string.Equals(BareName(p.ParameterName), bare, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<MySqlParameter> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();

        internal static string BareName(string name) => (name ?? "").TrimStart(':', '@', '?');
    }
}
