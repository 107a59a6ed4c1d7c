/*
 * Checks the database maintenance in UpdateDataBaseWithFile: numbered script files applied at
 * start-up and on demand, and thumbnails of employee pictures. Row counts are read straight from
 * the SQLite file named by each database setting. The maintenance code goes through static
 * AppConfiguration values. So the constructor starts the host and loads them, and a test that
 * points them elsewhere loads them again when done.
 */
using API.Workflow;
using BLL.Workflow.AppServices;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Repositories;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Workflow.Tests
{
    [Collection("api")]
    public class MaintenanceTests
    {
        private readonly ApiFactory _factory;

        public MaintenanceTests(ApiFactory factory)
        {
            _factory = factory;
            // Creating a client starts the shared host, and with it the start-up updates, if no
            // earlier test has done so.
            _factory.CreateClient();
            LoadConfiguration();
        }

        /// <summary>
        /// AppConfigService fills the static configuration from the host's settings, undoing any
        /// values a test changed.
        /// </summary>
        private void LoadConfiguration()
        {
            using var scope = _factory.Services.CreateScope();
            scope.ServiceProvider.GetRequiredService<AppConfigService>().Load();
        }

        private static long Count(string database, string table)
        {
            using var connection = new SqliteConnection($"Data Source={database}.db");
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "SELECT COUNT(*) FROM " + table;
            return (long)command.ExecuteScalar();
        }

        /// <summary>
        /// Start-up updates may still be running, so this polls every 100 ms for up to 101 tries.
        /// Errors are ignored until the last try, which returns what it reads or lets its error
        /// through.
        /// </summary>
        private static async Task<short[]> WaitForUpdates(int count)
        {
            for (var tries = 0; ; tries++)
            {
                try
                {
                    var updates = new DatabaseConfigurationRepo().GetConfigurationUpdateNumbers().OrderBy(x => x).ToArray();
                    if (updates.Length >= count || tries == 100)
                        return updates;
                }
                catch when (tries < 100)
                {
                }
                await Task.Delay(100);
            }
        }

        [Fact]
        public async Task AtStart_TheScriptsRunOnceAndTheirNumbersAreRecorded()
        {
            Assert.Equal(new short[] { 1, 2 }, await WaitForUpdates(2));
            Assert.Equal((1, 1), (Count(_factory.MaintenanceDatabase, "Employees"), Count(_factory.MaintenanceDatabase, "Sections")));
        }

        [Fact]
        public void Update_RunsEachNewScriptOnceInNumberOrderAndRecordsNoFailedOne()
        {
            var folder = _factory.Root + "more-scripts/";
            var database = _factory.Root + "more";
            Directory.CreateDirectory(folder);
            // Update-10 sorts before Update-9 as text, so the run must order the scripts by
            // number: script 9 creates the table that script 10 inserts into.
            File.WriteAllText(folder + "Update-10.txt", "INSERT INTO Employees VALUES (2)\nGO\nINSERT INTO Employees VALUES (3)\nGO\n");
            File.WriteAllText(folder + "Update-9.txt", "CREATE TABLE Employees (Code int); INSERT INTO Employees VALUES (1);");
            // Update-11 inserts into a table that does not exist, so it fails and is not recorded.
            File.WriteAllText(folder + "Update-11.txt", "INSERT INTO Nowhere VALUES (1)\nGO\n");
            var logger = _factory.Services.GetRequiredService<ILogger<MaintenanceTests>>();
            AppConfiguration.SqlScriptFolderPath = folder;
            AppConfiguration.DatabaseConnection = "Server=localhost;Database=" + database;
            try
            {
                UpdateDataBaseWithFile.Update(logger);
                // The second run must skip recorded scripts; otherwise Employees would end with
                // more than 3 rows.
                UpdateDataBaseWithFile.Update(logger);
                Assert.Equal(new short[] { 9, 10 }, new DatabaseConfigurationRepo().GetConfigurationUpdateNumbers().OrderBy(x => x));
            }
            finally
            {
                LoadConfiguration();
            }
            Assert.Equal(3, Count(database, "Employees"));
            // The failure is logged, not thrown, since Update returned normally.
            Assert.Contains("Updating the database from the script files failed", _factory.Logs.Messages);
        }

        [Fact]
        public void CopyEmpPicture_MakesOneThumbnailPerEmployeeFolder()
        {
            var client = _factory.NewTenant();
            // This request registers the tenant's branch, whose folder name is the dbName header
            // value.
            client.GetAsync("api/PositionTasks/GetPositionTasksList").Wait();
            var branch = client.DefaultRequestHeaders.GetValues("dbName").Single();
            Assert.Contains(ConnectionManager.BranchLst, x => x.DCenterFolderName == branch);
            var images = _factory.Erp + "_DC/" + branch + "/EmployeesImage/";
            var folders = new[] { "101", Guid.NewGuid().ToString(), "abc" };
            foreach (var folder in folders)
            {
                Directory.CreateDirectory(images + folder);
                using var picture = new Bitmap(200, 300);
                picture.Save(images + folder + "/0.png");
            }

            UpdateDataBaseWithFile.CopyEmpPicture();
            // The second run must leave an existing 1.png as it is.
            File.WriteAllText(images + "101/1.png", "kept");
            UpdateDataBaseWithFile.CopyEmpPicture();

            Assert.Equal("kept", File.ReadAllText(images + "101/1.png"));
            // The GUID folder gets a 40 by 55 thumbnail of its 200 by 300 picture, while the
            // folder named abc gets none.
            using (var thumbnail = Image.FromFile(images + folders[1] + "/1.png"))
                Assert.Equal(new Size(40, 55), thumbnail.Size);
            Assert.False(File.Exists(images + "abc/1.png"));
        }
    }
}
