// Stand-in for System.Data.SqlClient's SqlClientFactory, SqlConnection and SqlTransaction (SQL Server), for this
// project's tests and start on MariaDB: a connection that takes a SQL Server connection string and opens a
// MySqlConnector connection to the MariaDB on this machine.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// Only these two creators are overridden, so the others, such as CreateCommand, keep
    /// DbProviderFactory's null, where SqlClientFactory returns its SqlClient objects.
    /// </summary>
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        public override DbParameter CreateParameter()
        {
            return new MySqlParameter();
        }
    }

    public sealed class StandInConnection : DbConnection
    {
        // MariaDB's socket on Debian; integrated security logs in over it as the current OS user.
        private const string DefaultSocket = "/run/mysqld/mysqld.sock";

        private string connectionString = "";

        public StandInConnection()
        {
            Inner = new MySqlConnection();
            Inner.StateChange += (sender, e) => OnStateChange(e);
        }

        internal MySqlConnection Inner { get; private set; }

        public override string ConnectionString
        {
            // Returns the string as it was set, password included even after Open, unlike
            // SqlConnection, which drops the password then unless Persist Security Info is true.
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                Inner.ConnectionString = ToMariaDb(connectionString);
            }
        }

        /// <summary>Maps SQL Server connection-string keys to MySqlConnector's; the others (MARS, App, ...) are dropped.</summary>
        internal static string ToMariaDb(string sqlServerConnectionString)
        {
            DbConnectionStringBuilder source = new DbConnectionStringBuilder { ConnectionString = sqlServerConnectionString };
            // IgnoreCommandTransaction lets commands run inside an open transaction without their
            // Transaction set. SqlCommand refuses that with InvalidOperationException, and
            // StandInCommand never passes its transaction on.
            MySqlConnectionStringBuilder target = new MySqlConnectionStringBuilder { AllowUserVariables = true, IgnoreCommandTransaction = true };
            bool integrated = false;
            foreach (string key in source.Keys)
            {
                string value = Convert.ToString(source[key]);
                switch (key.ToLowerInvariant())
                {
                    case "data source": case "server":
                        // A named instance (host\SQLEXPRESS) is the host's one MariaDB.
                        string host = value.Split('\\')[0];
                        target.Server = host == "." || host == "(local)" ? "localhost" : host;
                        break;
                    case "initial catalog": case "database":
                        target.Database = value;
                        break;
                    case "user id": case "uid":
                        target.UserID = value;
                        break;
                    case "password": case "pwd":
                        target.Password = value;
                        break;
                    case "connect timeout": case "connection timeout":
                        target.ConnectionTimeout = uint.Parse(value);
                        break;
                    case "integrated security": case "trusted_connection":
                        integrated = Array.IndexOf(new[] { "true", "sspi", "yes" }, value.ToLowerInvariant()) >= 0;
                        break;
                }
            }
            if (integrated)
            {
                // A data source that is a socket path names the socket; any other name means this machine's MariaDB.
                target.Server = target.Server.StartsWith("/") ? target.Server : DefaultSocket;
                target.ConnectionProtocol = MySqlConnectionProtocol.UnixSocket;
                target.UserID = Environment.UserName;
            }
            return target.ConnectionString;
        }

        public override string Database
        {
            get { return Inner.Database; }
        }

        public override string DataSource
        {
            get { return Inner.DataSource; }
        }

        public override string ServerVersion
        {
            get { return Inner.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return Inner.State; }
        }

        protected override DbProviderFactory DbProviderFactory
        {
            get { return StandInFactory.Instance; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            Inner.Open();
        }

        public override void Close()
        {
            Inner.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new StandInTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection connection;
        private readonly MySqlTransaction inner;

        internal StandInTransaction(StandInConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return inner.IsolationLevel; }
        }

        public override void Commit()
        {
            inner.Commit();
        }

        public override void Rollback()
        {
            inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
