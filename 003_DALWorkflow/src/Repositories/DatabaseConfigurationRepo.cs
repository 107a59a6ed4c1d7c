/*
 * Runs raw SQL through a plain DbContext against the single database named by
 * AppConfiguration.DatabaseConnection, not against a tenant database.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class DatabaseConfigurationRepo : IDatabaseConfigurationRepo
    {
        /// <summary>
        /// The connection string is read when the object is built, so AppConfigService.Load must
        /// already have run for the configured value to be used.
        /// </summary>
        private readonly DbContext _context = new DbContext(new DbContextOptionsBuilder().UseSqlServer(AppConfiguration.DatabaseConnection).Options);

        public void CreateConfigurationUpdatesTable()
        {
            // Any failure of the probe query is taken to mean the table is missing, and CREATE
            // TABLE runs instead.
            try
            {
                UpdateDatabase("SELECT COUNT(*) FROM ConfigurationUpdates");
            }
            catch
            {
                UpdateDatabase("CREATE TABLE ConfigurationUpdates (UpdateNo smallint PRIMARY KEY, UpdateDate datetime NOT NULL)");
            }
        }

        public List<short> GetConfigurationUpdateNumbers()
        {
            // The column is aliased Value because SqlQueryRaw for a scalar type reads a column of
            // that name.
            return _context.Database.SqlQueryRaw<short>("SELECT UpdateNo AS Value FROM ConfigurationUpdates").ToList();
        }

        public void ExecuteFile(string script) => UpdateDatabase(script);

        public void UpdateDatabase(string command) => _context.Database.ExecuteSqlRaw(command);

        public void SaveConfigurationUpdate(short updateNo, DateTime updateDate)
        {
            _context.Database.ExecuteSqlRaw("INSERT INTO ConfigurationUpdates (UpdateNo, UpdateDate) VALUES ({0}, {1})", updateNo, updateDate);
        }
    }
}
