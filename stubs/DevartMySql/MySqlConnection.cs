// Stand-in for Devart.Data.MySql (Devart dotConnect for MySQL), written for this project as a thin
// layer over the NuGet package MySqlConnector. Only the members the project calls exist here.
// This file: connection (with connection-string translation), transaction, exception and the
// helper that turns MySqlConnector failures into this library's MySqlException.

using System;
using System.Data.Common;
using System.IO;
using System.Net.Sockets;
using Mc = MySqlConnector;

namespace Devart.Data
{
    /// <summary>The project imports <c>Devart.Data</c> (ChartTemplateDialog.cs) but uses nothing from it;
    /// this type only makes the namespace exist.</summary>
    internal static class StandInInfo
    {
    }
}

namespace Devart.Data.MySql
{
    /// <summary>Error raised by every call that reaches the server; wraps the MySqlConnector error.</summary>
    [Serializable]
    public class MySqlException : Exception
    {
        public MySqlException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Runs MySqlConnector calls and translates their failures into <see cref="MySqlException"/>.</summary>
    internal static class Guard
    {
        internal static bool IsDriverFailure(Exception ex) =>
            ex is Mc.MySqlException || ex is SocketException || ex is IOException || ex is TimeoutException;

        internal static MySqlException Translate(Exception ex) => new MySqlException(ex.Message, ex);

        internal static T Run<T>(Func<T> call)
        {
            try { return call(); }
            catch (Exception ex) when (IsDriverFailure(ex)) { throw Translate(ex); }
        }

        internal static void Run(Action call)
        {
            try { call(); }
            catch (Exception ex) when (IsDriverFailure(ex)) { throw Translate(ex); }
        }
    }

    public sealed class MySqlConnection : IDisposable
    {
        private string connectionString;

        internal readonly Mc.MySqlConnection Inner = new Mc.MySqlConnection();

        /// <summary>The transaction started by <see cref="BeginTransaction"/> and not yet finished.</summary>
        internal MySqlTransaction ActiveTransaction;

        public MySqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>The string as given; MySqlConnector receives a translated copy.</summary>
        public string ConnectionString
        {
            get => connectionString;
            set
            {
                Inner.ConnectionString = Translate(value);
                connectionString = value;
            }
        }

        public void Open() => Guard.Run(() => Inner.Open());

        public void Close()
        {
            ActiveTransaction = null;
            Guard.Run(() => Inner.Close());
        }

        public void Dispose() => Close();

        public MySqlCommand CreateCommand() => new MySqlCommand(null, this);

        public MySqlTransaction BeginTransaction()
        {
            var tx = new MySqlTransaction(this, Guard.Run(() => Inner.BeginTransaction()));
            ActiveTransaction = tx;
            return tx;
        }

        /// <summary>
        /// Turns a Devart-style connection string into one MySqlConnector accepts: every key/value
        /// MySqlConnector's builder accepts is kept (it knows USERID, PROTOCOL=tcp, POOLING, SERVER,
        /// PORT, DATABASE, Connection Timeout), keys or values it rejects (Devart-only options) are
        /// dropped. User variables are allowed, CHAR(36) columns stay strings, zero dates read
        /// as DateTime.MinValue and TINYINT(1) reads as a number.
        /// </summary>
        internal static string Translate(string devartConnectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = devartConnectionString ?? "" };
            var target = new Mc.MySqlConnectionStringBuilder();
            foreach (string key in source.Keys)
            {
                try { target[key] = source[key]; }
                catch (Exception ex) when (ex is ArgumentException || ex is FormatException
                                           || ex is InvalidCastException || ex is OverflowException) { }
            }

            target.AllowUserVariables = true;
            target.GuidFormat = Mc.MySqlGuidFormat.None;
            target.ConvertZeroDateTime = true;
            // TINYINT(1) columns read as numbers, not as Boolean.
            target.TreatTinyAsBoolean = false;
            return target.ConnectionString;
        }
    }

    public sealed class MySqlTransaction : IDisposable
    {
        private readonly MySqlConnection connection;
        internal readonly Mc.MySqlTransaction Inner;

        internal MySqlTransaction(MySqlConnection connection, Mc.MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public void Commit()
        {
            Guard.Run(() => Inner.Commit());
            Finish();
        }

        public void Dispose()
        {
            Inner.Dispose();
            Finish();
        }

        private void Finish()
        {
            if (connection.ActiveTransaction == this)
                connection.ActiveTransaction = null;
        }
    }
}
