/*
 * Makes sure each tenant database is created at most once per process. It builds the connection
 * string the same way the DbContext registration does. Under a lock on the static branch list, it
 * returns if that connection string is already listed, and otherwise creates the database and
 * records it.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SharedKernel.Global;
using System;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    public class ConnectionServiceAppService
    {
        private readonly TenantContext _tenant;
        private readonly IConfiguration _configuration;
        private readonly IServiceProvider _serviceProvider;

        public ConnectionServiceAppService(TenantContext tenant, IConfiguration configuration, IServiceProvider serviceProvider)
        {
            _tenant = tenant;
            _configuration = configuration;
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// The first time a branch database is seen it is created with its tables and listed in ConnectionManager.
        /// </summary>
        public void GetBranchConnection()
        {
            var database = _tenant.DbName ?? _configuration["ConnectionData:Database"];
            var connectionString = ConnectionStringData.GetConnectionString(null, _tenant.DbServer ?? _configuration["ConnectionData:ServerName"], database);
            // Locking the shared list stops two concurrent first requests for one database from
            // both running creation; the others wait while creation runs inside the lock.
            lock (ConnectionManager.BranchLst)
            {
                if (ConnectionManager.BranchLst.Any(x => x.ConnectionString == connectionString))
                    return;
                // Resolved only now, after the tenant is filled, so its WorkflowContext uses this
                // tenant's connection. If creation throws, nothing is listed and the next request
                // tries again.
                _serviceProvider.GetRequiredService<TenantMigrationService>().Migrate();
                ConnectionManager.BranchLst.Add(new BranchConnection { ConnectionString = connectionString, DCenterFolderName = database });
            }
        }
    }
}
