/*
 * Contract for applying SQL updates: make sure the ConfigurationUpdates table exists, read which
 * update numbers are recorded, run scripts or commands, and record an applied update.
 */
using System;
using System.Collections.Generic;

namespace DAL.Workflow.IRepositories
{
    public interface IDatabaseConfigurationRepo
    {
        void CreateConfigurationUpdatesTable();
        List<short> GetConfigurationUpdateNumbers();
        void ExecuteFile(string script);
        void UpdateDatabase(string command);
        void SaveConfigurationUpdate(short updateNo, DateTime updateDate);
    }
}
