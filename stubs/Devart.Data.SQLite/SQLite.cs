// Stand-in for the Devart.Data.SQLite library: only the members ixvinix uses, handing on to Mono.Data.Sqlite.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Devart.Data.SQLite
{
    /// <summary>A connection; the connection string is "Data Source=path" (a Windows path's '\' becomes '/').</summary>
    public class SQLiteConnection : DbConnection
    {
        internal SqliteConnection Inner;

        public SQLiteConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            // Unlike Devart, this stub turns every backslash into a slash, and the getter returns
            // that changed string rather than the one that was set.
            set { Inner = new SqliteConnection(value.Replace('\\', '/')); }
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;

        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        public new SQLiteTransaction BeginTransaction() => new SQLiteTransaction(this, Inner.BeginTransaction());
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new SQLiteTransaction(this, Inner.BeginTransaction(isolationLevel));
        protected override DbCommand CreateDbCommand() => new SQLiteCommand("", this);

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class SQLiteTransaction : DbTransaction
    {
        internal readonly SqliteTransaction Inner;
        private readonly SQLiteConnection connection;

        internal SQLiteTransaction(SQLiteConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A command whose text may hold several statements and :name or @name placeholders. A parameter
    /// matches its placeholder whether its name is given with ':', with '@' or without a prefix.
    /// An empty text does nothing.
    /// </summary>
    public class SQLiteCommand : DbCommand
    {
        private SQLiteConnection connection;

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SQLiteParameterCollection Parameters { get; } = new SQLiteParameterCollection();
        public new SQLiteTransaction Transaction { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SQLiteConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection => Parameters;

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (SQLiteTransaction)value; }
        }

        private bool IsEmpty => string.IsNullOrWhiteSpace(CommandText);

        // Mono.Data.Sqlite matches a name without prefix to ":name", "@name" and "$name" alike.
        private SqliteCommand Build()
        {
            var command = new SqliteCommand(CommandText, connection.Inner, Transaction?.Inner);
            foreach (SQLiteParameter p in Parameters)
                command.Parameters.Add(new SqliteParameter(p.ParameterName.TrimStart(':', '@'), p.Value));
            return command;
        }

        public override int ExecuteNonQuery()
        {
            if (IsEmpty) return 0;
            using (var command = Build()) return command.ExecuteNonQuery();
        }

        public new SQLiteDataReader ExecuteReader() => (SQLiteDataReader)ExecuteDbDataReader(CommandBehavior.Default);

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new SQLiteDataReader(IsEmpty ? null : Build().ExecuteReader(behavior));
        }

        public override object ExecuteScalar()
        {
            if (IsEmpty) return null;
            using (var command = Build()) return command.ExecuteScalar();
        }
        /// <summary>
        /// Prepare does nothing in this stub, and each execution builds a new Mono command; Devart
        /// compiles the statement ahead of execution.
        /// </summary>
        public override void Prepare() { }
        public override void Cancel() { }
        protected override DbParameter CreateDbParameter() => new SQLiteParameter();
    }

    public class SQLiteParameter : DbParameter
    {
        public SQLiteParameter() { }

        public SQLiteParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public override string ParameterName { get; set; } = "";
        public override object Value { get; set; }
        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override void ResetDbType() => DbType = DbType.Object;
    }

    public class SQLiteParameterCollection : DbParameterCollection
    {
        private readonly List<SQLiteParameter> items = new List<SQLiteParameter>();

        public SQLiteParameter Add(SQLiteParameter parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public SQLiteParameter AddWithValue(string parameterName, object value) => Add(new SQLiteParameter(parameterName, value));

        public override int Add(object value)
        {
            items.Add((SQLiteParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override int Count => items.Count;
        public override object SyncRoot => items;
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains((SQLiteParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf((SQLiteParameter)value);
        public override int IndexOf(string parameterName) => items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => items.Insert(index, (SQLiteParameter)value);
        public override void Remove(object value) => items.Remove((SQLiteParameter)value);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (SQLiteParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = (SQLiteParameter)value;
    }

    /// <summary>
    /// A reader giving each value as SQLite stores it (Int64, Double, String, byte[] or DBNull), whatever
    /// the declared column type. Reading a column without a current row throws InvalidOperationException.
    /// </summary>
    public class SQLiteDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner; // null for an empty command text
        private bool onRow;

        internal SQLiteDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public override bool Read() => onRow = inner != null && inner.Read();

        public override bool NextResult()
        {
            onRow = false;
            return inner != null && inner.NextResult();
        }

        public override void Close()
        {
            onRow = false;
            inner?.Close();
        }

        public override bool HasRows => inner != null && inner.HasRows;
        public override bool IsClosed => inner == null || inner.IsClosed;
        public override int RecordsAffected => inner?.RecordsAffected ?? 0;
        public override int FieldCount => inner?.FieldCount ?? 0;
        public override int Depth => 0;

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));

        public override string GetName(int ordinal) => inner.GetName(ordinal);
        public override int GetOrdinal(string name)
        {
            int ordinal = inner.GetOrdinal(name); // case-insensitive, -1 when missing
            if (ordinal < 0) throw new IndexOutOfRangeException(name);
            return ordinal;
        }
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);

        // Mono maps the declared type: REAL -> Single, INT -> Int32, DATETIME -> DateTime, NUMERIC -> Decimal.
        // Here the declared type only says which storage class to try first.
        public override Type GetFieldType(int ordinal) => Getters[FirstGetter(ordinal)].Item1;

        private static readonly Tuple<Type, Func<SqliteDataReader, int, object>>[] Getters =
        {
            Tuple.Create<Type, Func<SqliteDataReader, int, object>>(typeof(long), (r, i) => r.GetInt64(i)),
            Tuple.Create<Type, Func<SqliteDataReader, int, object>>(typeof(double), (r, i) => r.GetDouble(i)),
            Tuple.Create<Type, Func<SqliteDataReader, int, object>>(typeof(string), (r, i) => r.GetString(i)),
        };

        private int FirstGetter(int ordinal)
        {
            Type declared = inner.GetFieldType(ordinal);
            if (declared == typeof(float) || declared == typeof(double)) return 1;
            if (declared == typeof(string) || declared == typeof(DateTime)) return 2;
            return 0;
        }

        public override object GetValue(int ordinal)
        {
            if (!onRow) throw new InvalidOperationException("No current row.");
            if (inner.IsDBNull(ordinal)) return DBNull.Value;
            // Mono's typed getters accept only a matching storage class.
            int first = FirstGetter(ordinal);
            for (int k = 0; k < Getters.Length; k++)
            {
                try { return Getters[(first + k) % Getters.Length].Item2(inner, ordinal); }
                catch (InvalidCastException) { }
            }
            return inner.GetValue(ordinal);
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override bool IsDBNull(int ordinal) => GetValue(ordinal) == DBNull.Value;

        // Any value as text (numbers in invariant culture), NULL as "".
        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal));
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal));
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override Guid GetGuid(int ordinal) => new Guid(GetString(ordinal));
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
    }

    public class SQLiteDataAdapter : DbDataAdapter
    {
        public SQLiteDataAdapter(SQLiteCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
