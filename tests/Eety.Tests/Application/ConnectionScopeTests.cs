using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Framework.Application.Data;
using Framework.Integration.Data;
using Xunit;

namespace Eety.Tests.Application
{
    public class ConnectionScopeTests : IDisposable
    {
        private const string Invariant = "System.Data.SQLite";
        private readonly string _Path = Path.GetTempFileName();
        private readonly string _ConnectionString;
        private readonly IDataSource _Source;
        private readonly IConnectionStringBuilder _Builder;

        private class Execution : DbCommandExecution
        {
            public Execution(IDataSource source, IConnectionStringBuilder builder) : base(source, builder, null)
            {
            }
        }

        public ConnectionScopeTests()
        {
            _ConnectionString = "Data Source=" + _Path;
            var provider = Fake<IProvider>.Of(m => m == "get_Invariant" ? Invariant : null);
            var connection = Fake<IConnection>.Of(m => m == "GetProvider" ? provider : null);
            _Source = null;
            _Source = Fake<IDataSource>.Of(m => m == "GetConnection" ? connection : m == "GetDataSource" ? (object)_Source : m == "get_Name" ? "db" : null);
            _Builder = Fake<IConnectionStringBuilder>.Of(m => m == "Build" ? _ConnectionString : null);
            Execute("CREATE TABLE t (v INTEGER)");
        }

        public void Dispose()
        {
            File.Delete(_Path);
        }

        private object Execute(string query)
        {
            using (var connection = DbProviderFactories.GetFactory(Invariant).CreateConnection())
            {
                connection.ConnectionString = _ConnectionString;
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = query;
                    return command.ExecuteScalar();
                }
            }
        }

        private long Count()
        {
            return Convert.ToInt64(Execute("SELECT COUNT(*) FROM t"));
        }

        private void InsertInScopes(bool complete)
        {
            using (var transaction = new DbTransactionScopeFactory().Create(null))
            {
                using (new DbConnectionWithTransactionScopeFactory().Create(null))
                {
                    new Execution(_Source, _Builder).ExecuteNonQuery(new[] { "INSERT INTO t VALUES (1)", "INSERT INTO t VALUES (2)" }, "insert {0}");
                    Assert.Equal(0, Count());
                    if (complete)
                        transaction.Complete();
                }
            }
        }

        [Fact]
        public void ScopedWorkIsCommittedOnlyWhenTheTransactionScopeCompletes()
        {
            InsertInScopes(false);
            Assert.Equal(0, Count());

            InsertInScopes(true);
            Assert.Equal(2, Count());
        }

        [Fact]
        public void NestedScopesKeepTheirOwnConnectionsAndUnwindInOrder()
        {
            var factory = new DbConnectionFactory(Invariant, _ConnectionString);
            var outer = new DbConnectionScope();
            var shared = factory.Create().Connection;
            var inner = new DbConnectionScope();

            Assert.NotSame(shared, factory.Create().Connection);
            outer.Dispose();
            Assert.Same(inner, DbConnectionScope.Current);
            inner.Dispose();
            Assert.Null(DbConnectionScope.Current);

            using (new DbConnectionScope())
                Assert.Same(factory.Create().Connection, factory.Create().Connection);
        }

        /// <summary>
        /// SQLite's factory, keeping the last connection it made.
        /// </summary>
        private sealed class Recording : DbProviderFactory
        {
            public DbConnection Last;

            public override DbConnection CreateConnection()
            {
                return Last = DbProviderFactories.GetFactory(Invariant).CreateConnection();
            }

            public override System.Data.Common.DbDataAdapter CreateDataAdapter()
            {
                return DbProviderFactories.GetFactory(Invariant).CreateDataAdapter();
            }
        }

        [Fact]
        public void ATableReadOutsideAScopeClosesTheConnectionItOpened()
        {
            var factory = DbProviderFactoryLocator.Instance.ResolveOrRegister("Eety.Tests.Recording", () => new Recording());
            Execute("INSERT INTO t VALUES (1)");

            var table = new DataTableAdapter("Eety.Tests.Recording", _ConnectionString).Execute("SELECT v FROM t");

            Assert.Equal(1L, Convert.ToInt64(table.Rows[0][0]));
            Assert.Equal(ConnectionState.Closed, factory.Last.State);
        }

        [Fact]
        public void OnlyTheOutermostTransactionLevelCommitsOrRollsBack()
        {
            var execution = new Execution(_Source, _Builder);

            execution.StartTransaction();
            execution.ExecuteNonQuery("INSERT INTO t VALUES (1)", "insert {0}");
            execution.RollbackTransaction();
            Assert.Equal(0, Count());

            execution.StartTransaction();
            execution.StartTransaction();
            execution.ExecuteNonQuery("INSERT INTO t VALUES (1)", "insert {0}");
            execution.CommitTransaction();
            Assert.Equal(0, Count());
            execution.CommitTransaction();
            Assert.Equal(1, Count());
        }
    }
}
