/*
 * Copies four ConnectionData settings into the static AppConfiguration holder so code without
 * IConfiguration can read them. The static values change only when Load runs, which RequestsJob
 * does on every run, and a missing IsHijri reads as false.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.Extensions.Configuration;

namespace BLL.Workflow.AppServices
{
    public class AppConfigService
    {
        private readonly IConfiguration _configuration;

        public AppConfigService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public void Load()
        {
            var connectionData = _configuration.GetSection("ConnectionData");
            AppConfiguration.IsHijri = connectionData.GetValue<bool>("IsHijri");
            AppConfiguration.SqlScriptFolderPath = connectionData["SqlScriptFolderPath"];
            AppConfiguration.ErpPhysicalPath = connectionData["ErpPhysicalPath"];
            AppConfiguration.DatabaseConnection = connectionData["DatabaseConnection"];
        }
    }
}
