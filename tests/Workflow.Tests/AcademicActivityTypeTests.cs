/*
 * Drives the academic activity type endpoints over HTTP on the shared host, with each test on a
 * new tenant so ids start at 1. The actionBy header names the acting user. The tests check that
 * the creator and the editor land in the audit fields, and that change log lines appear only while
 * auditing is enabled.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Models.Workflow;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace Workflow.Tests
{
    /// <summary>
    /// The "api" collection shares one ApiFactory, and so one host, with the other HTTP test
    /// classes.
    /// </summary>
    [Collection("api")]
    public class AcademicActivityTypeTests
    {
        private const string Url = "api/AcademicActivityType";
        private readonly ApiFactory _factory;

        public AcademicActivityTypeTests(ApiFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// HttpClient header Add appends a value instead of replacing it, so the old actionBy is
        /// removed first; this lets one client switch from user 7 to user 9.
        /// </summary>
        private static HttpClient ActingAs(HttpClient client, string actionBy)
        {
            client.DefaultRequestHeaders.Remove("actionBy");
            client.DefaultRequestHeaders.Add("actionBy", actionBy);
            return client;
        }

        private static async Task<AcademicActivityTypeDto> Add(HttpClient client, string name)
        {
            return await (await client.PostAsJsonAsync(Url, new AcademicActivityTypeDto { Name = name })).Content.ReadFromJsonAsync<AcademicActivityTypeDto>();
        }

        [Fact]
        public async Task Add_SavesTheCreatorAndAnswersTheNewId()
        {
            var client = ActingAs(_factory.NewTenant(), "7");
            await Add(client, "Lecture");
            var added = await Add(client, "Workshop");

            // A fresh tenant gives the two adds ids 1 and 2.
            Assert.Equal(2, added.Id);
            var saved = await client.GetFromJsonAsync<AcademicActivityTypeDto>($"{Url}/{added.Id}");
            Assert.Equal(("Workshop", 7), (saved.Name, saved.Audit.CreatedBy));
            Assert.NotNull(saved.Audit.CreatedDate);
        }

        [Fact]
        public async Task Edit_SavesTheEditorAndKeepsTheCreator()
        {
            var client = ActingAs(_factory.NewTenant(), "7");
            var added = await Add(client, "Lecture");

            await ActingAs(client, "9").PutAsJsonAsync($"{Url}/{added.Id}", new AcademicActivityTypeDto { Name = "Lab" });
            var saved = await client.GetFromJsonAsync<AcademicActivityTypeDto>($"{Url}/{added.Id}");
            Assert.Equal(("Lab", 7, 9), (saved.Name, saved.Audit.CreatedBy, saved.Audit.ModifiedBy));
            Assert.NotNull(saved.Audit.ModifiedDate);
        }

        [Fact]
        public async Task Delete_LeavesTheOthersInTheList()
        {
            var client = _factory.NewTenant();
            var lecture = await Add(client, "Lecture");
            await Add(client, "Seminar");

            await client.DeleteAsync($"{Url}/{lecture.Id}");
            Assert.Equal("Seminar", (await client.GetFromJsonAsync<List<AcademicActivityTypeDto>>(Url)).Single().Name);
            // A missing id answers 204 No Content, not 404.
            Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"{Url}/{lecture.Id}")).StatusCode);
        }

        [Fact]
        public async Task Changes_AreRecordedOnlyWhileAuditingIsEnabled()
        {
            // The test relies on the setting being read on every request, so changing it here
            // affects the next call.
            var configuration = _factory.Services.GetRequiredService<IConfiguration>();
            var client = ActingAs(_factory.NewTenant(), "7");
            client.DefaultRequestHeaders.Add("MenuCode", "M12");
            client.DefaultRequestHeaders.Add("WinUserName", "jdoe");
            try
            {
                configuration["ConnectionData:IsAuditingDataEnabled"] = "false";
                await Add(client, "Unrecorded");
                configuration["ConnectionData:IsAuditingDataEnabled"] = "true";
                await client.DeleteAsync($"{Url}/{(await Add(client, "Recorded")).Id}");
            }
            finally
            {
                // Restored in finally so that a failure cannot leave auditing off for later tests
                // on the shared host.
                configuration["ConnectionData:IsAuditingDataEnabled"] = "true";
            }

            // Both lines name id 2 because the unrecorded add still took id 1. The in-memory
            // server has no remote address, so the IP renders as (null). Filtering on menu M12
            // keeps other tests' lines out of the shared log.
            Assert.Equal(new[]
            {
                "Academic activity type 2 added by 7 from (null), menu M12, user jdoe",
                "Academic activity type 2 deleted by 7 from (null), menu M12, user jdoe"
            }, _factory.Logs.Messages.Where(m => m.Contains("menu M12")));
        }
    }
}
