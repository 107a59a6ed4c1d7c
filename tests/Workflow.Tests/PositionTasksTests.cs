/*
 * Drives the position task endpoints through the shared in-memory host, giving most tests a new
 * tenant so that ids, lists and counts hold only that test's rows. Tasks are always created with
 * POST and then read back through the get, list, by-position and search routes, so each check also
 * depends on Add working. Separate checks cover what a missing row answers and where a tenant that
 * sends dbServer stores its data.
 */
using DAL.Workflow.ApplicationContext;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace Workflow.Tests
{
    [Collection("api")]
    public class PositionTasksTests
    {
        private const string Url = "api/PositionTasks";
        private readonly ApiFactory _factory;

        public PositionTasksTests(ApiFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// The answer is read as the stored task, so its Id comes from the server.
        /// </summary>
        private static async Task<PositionTasksDto> Add(HttpClient client, string positionCode, string taskName)
        {
            var response = await client.PostAsJsonAsync(Url, new PositionTasksDto { PositionCode = positionCode, TaskName = taskName });
            return await response.Content.ReadFromJsonAsync<PositionTasksDto>();
        }

        [Fact]
        public async Task Start_AnswersThePositionTasksList()
        {
            // This client sends no dbName header, and only the status is checked.
            var response = await _factory.CreateClient().GetAsync(Url + "/GetPositionTasksList");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        }

        [Fact]
        public async Task Add_GivesANewIdThatGetFinds()
        {
            var client = _factory.NewTenant();
            var first = await Add(client, "P1", "Review");
            var second = await Add(client, "P1", "Approve");

            // The ids only have to differ; no particular value is expected.
            Assert.NotEqual(first.Id, second.Id);
            var found = await client.GetFromJsonAsync<PositionTasksDto>($"{Url}/{second.Id}");
            Assert.Equal("Approve", found.TaskName);
        }

        [Fact]
        public async Task List_AndByPosition_ReturnTheTenantsTasks()
        {
            var client = _factory.NewTenant();
            await Add(client, "P1", "Review");
            await Add(client, "P2", "Audit");
            await Add(client, "P1", "Approve");

            Assert.Equal(3, (await client.GetFromJsonAsync<List<PositionTasksDto>>(Url + "/GetPositionTasksList")).Count);
            var byPosition = await client.GetFromJsonAsync<List<PositionTasksDto>>(Url + "/GetAllByPosition/P1");
            // P1's tasks come back in the order they were added, without P2's.
            Assert.Equal(new[] { "Review", "Approve" }, byPosition.Select(x => x.TaskName));
        }

        [Fact]
        public async Task Edit_AndDelete_ChangeTheStoredTask()
        {
            var client = _factory.NewTenant();
            var task = await Add(client, "P1", "Review");

            // PUT replaces both fields, which also moves the task to another position.
            await client.PutAsJsonAsync($"{Url}/{task.Id}", new PositionTasksDto { PositionCode = "P2", TaskName = "Audit" });
            var edited = await client.GetFromJsonAsync<PositionTasksDto>($"{Url}/{task.Id}");
            Assert.Equal(("P2", "Audit"), (edited.PositionCode, edited.TaskName));

            Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"{Url}/{task.Id}")).StatusCode);
            // After the delete, the same id answers 204 No Content.
            Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"{Url}/{task.Id}")).StatusCode);
        }

        [Fact]
        public async Task EditOrDeleteOfAMissingTask_AnswersAnErrorWithItsMessage()
        {
            var client = _factory.NewTenant();
            // Id 99 does not exist on a fresh tenant, so both calls fail.
            var put = await client.PutAsJsonAsync(Url + "/99", new PositionTasksDto { PositionCode = "P1", TaskName = "x" });
            var delete = await client.DeleteAsync(Url + "/99");

            foreach (var response in new[] { put, delete })
            {
                Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
                // The error's own message reaches the caller in the 400 body.
                Assert.Contains("expected to affect 1 row", await response.Content.ReadAsStringAsync());
            }
        }

        [Fact]
        public async Task Search_PagesAndFilters()
        {
            var client = _factory.NewTenant();
            foreach (var name in new[] { "Review", "Approve", "Audit", "Archive" })
                await Add(client, name.StartsWith("A") ? "P1" : "P2", name);

            // Page 2 of size 3 holds only the fourth task added. TotalCount counts all four
            // matches, not the single item on the page.
            var page = await (await client.PostAsJsonAsync(Url + "/SearchPositionTasks", new PositionTaskSerchDto { PageNumber = 2, PageSize = 3 })).Content.ReadFromJsonAsync<PagingResult>();
            Assert.Equal((4, "Archive"), (page.TotalCount, page.Items.Single().TaskName));

            // P1 with "Ar" leaves Archive alone, and TotalCount counts only the filtered rows.
            var filtered = await (await client.PostAsJsonAsync(Url + "/SearchPositionTasks", new PositionTaskSerchDto { PositionCode = "P1", TaskName = "Ar" })).Content.ReadFromJsonAsync<PagingResult>();
            Assert.Equal((1, "Archive"), (filtered.TotalCount, filtered.Items.Single().TaskName));
        }

        /// <summary>
        /// Only the two properties that are read are declared, and their names must match the
        /// answer's JSON.
        /// </summary>
        private class PagingResult
        {
            public List<PositionTasksDto> Items { get; set; }
            public int TotalCount { get; set; }
        }

        [Fact]
        public async Task SaveListDataFromUploadFile_SavesEveryRow()
        {
            var client = _factory.NewTenant();
            var rows = new[] { new PositionTasksDto { PositionCode = "P3", TaskName = "a" }, new PositionTasksDto { PositionCode = "P3", TaskName = "b" } };

            // The endpoint answers true, and both rows are then found under P3.
            Assert.True(await (await client.PostAsJsonAsync(Url + "/SaveListDataFromUploadFile", rows)).Content.ReadFromJsonAsync<bool>());
            Assert.Equal(2, (await client.GetFromJsonAsync<List<PositionTasksDto>>(Url + "/GetAllByPosition/P3")).Count);
        }

        [Fact]
        public async Task ATenantsTasks_StayInItsOwnDatabaseOnTheConfiguredServer()
        {
            var a = _factory.NewTenant();
            var b = _factory.NewTenant();
            b.DefaultRequestHeaders.Add("dbServer", "elsewhere");
            await Add(a, "P1", "Review");
            await Add(b, "P1", "Filing");
            // Although b names another server, no branch connection string contains it, so that
            // tenant stays on the configured server.
            Assert.DoesNotContain(ConnectionManager.BranchLst, x => x.ConnectionString.Contains("elsewhere"));

            // Each tenant lists only its own task.
            Assert.Equal("Review", (await a.GetFromJsonAsync<List<PositionTasksDto>>(Url + "/GetPositionTasksList")).Single().TaskName);
            Assert.Equal("Filing", (await b.GetFromJsonAsync<List<PositionTasksDto>>(Url + "/GetPositionTasksList")).Single().TaskName);
        }
    }
}
