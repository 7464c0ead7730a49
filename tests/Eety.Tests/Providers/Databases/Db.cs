using System;
using System.Collections.Generic;
using System.Data.Common;
using Eety.Tests.Application;
using Framework.Application.Data;

namespace Eety.Tests.Providers.Databases
{
    /// <summary>
    /// The model elements the providers read, as fakes answering by member name.
    /// </summary>
    internal static class Db
    {
        /// <summary>
        /// The server's connection string that .ci/run exports; under CI a missing one fails the test,
        /// elsewhere the test is passed over (null).
        /// </summary>
        public static DbConnectionStringBuilder Settings(string variable)
        {
            var value = Environment.GetEnvironmentVariable(variable);
            if (!string.IsNullOrEmpty(value))
                return new DbConnectionStringBuilder { ConnectionString = value };
            if (Environment.GetEnvironmentVariable("CI") == "true")
                throw new InvalidOperationException(variable + " is not set: .ci/run starts the server and exports it.");
            return null;
        }

        public static IConnection Connection(string invariant, string host, string user = null, string password = null, string name = "test")
        {
            var provider = Fake<IProvider>.Of(m => m == "get_Invariant" ? invariant : null);
            return Fake<IConnection>.Of(m => m == "GetProvider" ? provider : m == "get_HostName" ? host
                : m == "get_UserName" ? user : m == "get_Password" ? password : m == "get_Name" ? name : null);
        }

        public static IDataSource Source(IConnection connection, string name)
        {
            IDataSource source = null;
            source = Fake<IDataSource>.Of(m => m == "GetConnection" ? connection : m == "GetDataSource" ? source
                : m == "get_Name" || m == "get_Identifier" ? name : null);
            return source;
        }

        public static IDataEntity Entity(IDataSource source, string name, string schema, params IDataProperty[] properties)
        {
            var uid = Guid.NewGuid();
            return Fake<IDataEntity>.Of(m => m == "GetDataSource" ? source : m == "get_Name" || m == "get_Identifier" ? name
                : m == "get_Schema" ? schema : m == "get_EntityUid" ? uid : m == "GetProperties" ? new List<IDataProperty>(properties)
                : m == "GetAssociations" ? new List<IDataAssociation>() : m.StartsWith("get_Can") ? (object)true : null);
        }

        public static IDataProperty Property(string name, Type type, bool key = false, bool identity = false)
        {
            var uid = Guid.NewGuid();
            return Fake<IDataProperty>.Of(m => m == "get_Name" || m == "get_Identifier" ? name : m == "get_PropertyUid" ? uid
                : m == "get_PropertyType" ? type : m == "get_IsPrimaryKey" ? key : m == "get_IsIdentity" ? (object)identity : null);
        }

        public static void Execute(DbConnection connection, params string[] statements)
        {
            foreach (var statement in statements)
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = statement;
                    command.ExecuteNonQuery();
                }
        }
    }
}
