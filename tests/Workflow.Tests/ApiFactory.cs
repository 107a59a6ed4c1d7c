/*
 * Hosts the API in memory for every class in the "api" collection, with its main, maintenance and
 * tenant databases, script folder and ERP folder all under a fresh temporary folder. The
 * constructor writes two update scripts before the host starts, so start-up maintenance finds
 * them. NewTenant gives each test a client whose dbName header names its own database, and
 * LogCapture collects every log message for tests to search.
 */
using API.Workflow;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Workflow.Tests
{
    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFactory>
    {
    }

    /// <summary>
    /// The program in Development, its databases, scripts and pictures in a folder of its own.
    /// </summary>
    public class ApiFactory : WebApplicationFactory<Program>
    {
        /// <summary>
        /// The GUID keeps runs apart, and the trailing slash lets the other paths be built by plain
        /// concatenation.
        /// </summary>
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "workflow-tests-" + Guid.NewGuid().ToString("N")) + "/";
        public string Scripts => Root + "scripts/";
        public string Erp => Root + "erp/";
        public string MaintenanceDatabase => Root + "maintenance";
        public LogCapture Logs { get; } = new LogCapture();

        public ApiFactory()
        {
            Directory.CreateDirectory(Scripts);
            File.WriteAllText(Scripts + "Update-1.txt", "CREATE TABLE Employees (Code int PRIMARY KEY); INSERT INTO Employees VALUES (1);");
            // Update-1 is one batch and Update-2 is split by GO lines, so both script forms run.
            File.WriteAllText(Scripts + "Update-2.txt", "CREATE TABLE Sections (Code int)\nGO\nINSERT INTO Sections VALUES (1)\nGO\n");
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseEnvironment("Development")
                .ConfigureAppConfiguration(c => c.AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["ConnectionData:Database"] = Root + "main",
                    ["ConnectionData:DatabaseConnection"] = "Server=localhost;Database=" + MaintenanceDatabase,
                    ["ConnectionData:SqlScriptFolderPath"] = Scripts,
                    ["ConnectionData:ErpPhysicalPath"] = Erp,
                    ["ConnectionData:SyncHRApproval"] = "true",
                }))
                .ConfigureLogging(l => l.AddProvider(Logs));
        }

        /// <summary>A client whose requests go to a new tenant database.</summary>
        public HttpClient NewTenant()
        {
            var client = CreateClient();
            client.DefaultRequestHeaders.Add("dbName", Root + Guid.NewGuid().ToString("N"));
            return client;
        }
    }

    /// <summary>
    /// Every category gets this one instance, so all messages land in one queue that several
    /// threads may add to.
    /// </summary>
    public class LogCapture : ILoggerProvider, ILogger
    {
        public ConcurrentQueue<string> Messages { get; } = new ConcurrentQueue<string>();
        public ILogger CreateLogger(string categoryName) => this;
        public IDisposable BeginScope<TState>(TState state) => null;
        public bool IsEnabled(LogLevel logLevel) => true;
        /// <summary>
        /// Only the formatted text is kept; the level, event id and exception are dropped.
        /// </summary>
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) => Messages.Enqueue(formatter(state, exception));
        public void Dispose()
        {
        }
    }
}
