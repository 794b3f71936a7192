// Stand-in for SQL Server's EF6 provider (System.Data.Entity.SqlServer.SqlProviderServices registered for
// System.Data.SqlClient), for this project's tests and start on MariaDB. EF's own SQL Server manifest and SQL
// generation are used as they are; the commands they build run through StandInCommand, which translates the T-SQL.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.SqlServer;

namespace SqlServerStandIn
{
    /// <summary>
    /// Registered in App.config's &lt;entityFramework&gt;&lt;providers&gt; for invariant name System.Data.SqlClient.
    /// It also hands EF the stand-in's DbProviderFactory for that name and the name for that factory, since the
    /// machine's DbProviderFactories rows for System.Data.SqlClient can't be replaced.
    /// </summary>
    public sealed class StandInProviderServices : DbProviderServices
    {
        public const string InvariantName = "System.Data.SqlClient";

        // EF looks this member up by name on the provider type registered in the config.
        public static readonly StandInProviderServices Instance = new StandInProviderServices();

        private StandInProviderServices()
        {
            AddDependencyResolver(new SingletonDependencyResolver<DbProviderFactory>(StandInFactory.Instance, InvariantName));
            AddDependencyResolver(new SingletonDependencyResolver<IProviderInvariantName>(new ProviderName(), StandInFactory.Instance));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2012";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new StandInCommandDefinition(SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree));
        }

        private sealed class ProviderName : IProviderInvariantName
        {
            public string Name
            {
                get { return InvariantName; }
            }
        }

        /// <summary>Each command EF asks for is the SQL Server command moved into a StandInCommand.</summary>
        private sealed class StandInCommandDefinition : DbCommandDefinition
        {
            private readonly DbCommandDefinition sqlDefinition;

            public StandInCommandDefinition(DbCommandDefinition sqlDefinition)
            {
                this.sqlDefinition = sqlDefinition;
            }

            public override DbCommand CreateCommand()
            {
                DbCommand sqlCommand = sqlDefinition.CreateCommand();
                StandInCommand command = new StandInCommand();
                command.CommandText = sqlCommand.CommandText;
                command.CommandType = sqlCommand.CommandType;
                command.CommandTimeout = sqlCommand.CommandTimeout;
                foreach (DbParameter parameter in sqlCommand.Parameters)
                {
                    command.Parameters.Add(parameter);
                }
                return command;
            }
        }
    }
}
