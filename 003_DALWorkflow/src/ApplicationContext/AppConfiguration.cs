/*
 * Process-wide static state: the configuration values that AppConfigService copies in, and the
 * list of branch databases already created, which ConnectionServiceAppService reads and appends to
 * under a lock on the list itself.
 */
using System.Collections.Generic;

namespace DAL.Workflow.ApplicationContext
{
    public static class AppConfiguration
    {
        public static bool IsHijri { get; set; }
        public static string SqlScriptFolderPath { get; set; }
        public static string ErpPhysicalPath { get; set; }
        public static string DatabaseConnection { get; set; }
    }

    public static class ConnectionManager
    {
        public static List<BranchConnection> BranchLst { get; } = new List<BranchConnection>();
    }

    public class BranchConnection
    {
        public string ConnectionString { get; set; }
        public string DCenterFolderName { get; set; }
    }
}
