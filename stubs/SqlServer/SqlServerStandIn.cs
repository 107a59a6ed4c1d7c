// SQL Server stand-in: SQL Server can't run here. UseSqlServer hands on to SQLite, one file per database
// named in the connection string; UseSqlServerStorage hands on to Hangfire's in-memory storage.
using Hangfire.InMemory;
using Hangfire.SqlServer;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using System.Data.Common;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString, Action<SqliteDbContextOptionsBuilder> sqlServerOptionsAction = null)
        {
            var database = new DbConnectionStringBuilder { ConnectionString = connectionString }["Database"];
            return optionsBuilder.UseSqlite($"Data Source={database}.db", sqlServerOptionsAction);
        }
    }
}

namespace Hangfire.SqlServer
{
    public class SqlServerStorageOptions
    {
        public TimeSpan? CommandBatchMaxTimeout { get; set; }
        public TimeSpan? SlidingInvisibilityTimeout { get; set; }
        public TimeSpan QueuePollInterval { get; set; }
        public bool UseRecommendedIsolationLevel { get; set; }
        public bool DisableGlobalLocks { get; set; }
    }
}

namespace Hangfire
{
    public static class SqlServerStorageExtensions
    {
        /// <summary>
        /// Hangfire's version connects with the name or connection string and applies these
        /// options, but this stub ignores both.
        /// </summary>
        public static IGlobalConfiguration<InMemoryStorage> UseSqlServerStorage(this IGlobalConfiguration configuration, string nameOrConnectionString, SqlServerStorageOptions options)
        {
            return configuration.UseInMemoryStorage();
        }
    }
}
