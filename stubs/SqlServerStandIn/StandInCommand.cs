// Stand-in for System.Data.SqlClient's SqlCommand and SqlParameterCollection (SQL Server), for this project's tests
// and start on MariaDB: holds T-SQL and parameters of any DbParameter type (SqlParameter, EF's, MySqlParameter) and,
// when it runs, executes the translated SQL with the parameters copied into a MySqlConnector command.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInCommand : DbCommand
    {
        private static readonly ConcurrentDictionary<string, int> ParameterCounts = new ConcurrentDictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private readonly StandInParameterCollection parameters = new StandInParameterCollection();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override bool DesignTimeVisible { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        /// <summary>
        /// Gives a MySqlParameter, where SqlCommand gives a SqlParameter.
        /// </summary>
        protected override DbParameter CreateDbParameter()
        {
            return new MySqlParameter();
        }

        /// <summary>The MySqlConnector command that runs this one: translated text, parameters copied by name.</summary>
        private MySqlCommand ToMySql()
        {
            StandInConnection connection = Connection as StandInConnection;
            if (connection == null) throw new InvalidOperationException("The command has no open StandInConnection.");
            string sql = CommandType == CommandType.StoredProcedure
                ? SqlTranslator.Call(CommandText, parameters.Items.Where(p => p.Direction != ParameterDirection.ReturnValue).Select(p => "@" + p.ParameterName.TrimStart('@')))
                : SqlTranslator.Translate(CommandText, name => ParameterCount(connection.Inner, name));
            MySqlCommand command = new MySqlCommand(sql, connection.Inner) { CommandTimeout = CommandTimeout };
            foreach (DbParameter parameter in parameters.Items)
            {
                // Only the name and value are copied, so output and return-value parameters get
                // nothing back after the command runs, unlike SqlCommand, which fills them in.
                command.Parameters.Add(new MySqlParameter(parameter.ParameterName.TrimStart('@'), parameter.Value ?? DBNull.Value));
            }
            return command;
        }

        /// <summary>The number of parameters of a stored procedure of the connection's database (0 if there is none).</summary>
        private static int ParameterCount(MySqlConnection connection, string procedure)
        {
            string key = connection.Database + "." + procedure;
            int count;
            if (ParameterCounts.TryGetValue(key, out count)) return count;
            using (MySqlCommand command = new MySqlCommand("SELECT COUNT(*) FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE'", connection))
            {
                command.Parameters.AddWithValue("@name", procedure);
                count = Convert.ToInt32(command.ExecuteScalar());
            }
            if (count > 0) ParameterCounts[key] = count;
            return count;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ToMySql().ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            using (MySqlCommand command = ToMySql()) return command.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (MySqlCommand command = ToMySql()) return command.ExecuteScalar();
        }

        /// <summary>
        /// Does nothing, unlike SqlCommand, which prepares the command on the server.
        /// </summary>
        public override void Prepare()
        {
        }

        /// <summary>
        /// Does nothing, unlike SqlCommand, which tries to cancel a running command.
        /// </summary>
        public override void Cancel()
        {
        }
    }

    /// <summary>A parameter list that takes any DbParameter; names match case-insensitively with or without '@'.</summary>
    public sealed class StandInParameterCollection : DbParameterCollection
    {
        internal readonly List<DbParameter> Items = new List<DbParameter>();

        public override int Count
        {
            get { return Items.Count; }
        }

        public override object SyncRoot
        {
            get { return Items; }
        }

        public override int Add(object value)
        {
            Items.Add((DbParameter)value);
            return Items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear()
        {
            Items.Clear();
        }

        public override bool Contains(object value)
        {
            return Items.Contains(value);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)Items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return Items.IndexOf((DbParameter)value);
        }

        public override int IndexOf(string parameterName)
        {
            return Items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), parameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            Items.Insert(index, (DbParameter)value);
        }

        public override void Remove(object value)
        {
            Items.Remove((DbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            Items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            Items.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return Items[index];
        }

        /// <summary>
        /// An unknown name gives index -1, so List throws ArgumentOutOfRangeException here, where
        /// SqlParameterCollection throws IndexOutOfRangeException.
        /// </summary>
        protected override DbParameter GetParameter(string parameterName)
        {
            return Items[IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            Items[index] = value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            Items[IndexOf(parameterName)] = value;
        }
    }
}
