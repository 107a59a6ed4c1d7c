/*
 * Calls the fingerprint app service directly, without HTTP, in a scope whose tenant context names
 * a fresh database. It then checks who saved a log, lookup by id, and which filters the
 * outside-project query applies.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using BLL.Workflow.AppServices;
using DAL.Workflow.Models;
using Microsoft.Extensions.DependencyInjection;
using SharedKernel.Global;
using System;
using System.Linq;

namespace Workflow.Tests
{
    [Collection("api")]
    public class FingerprintsOutsideProjectTests
    {
        private readonly IFingerprintsOutsideProjectAppService _service;

        public FingerprintsOutsideProjectTests(ApiFactory factory)
        {
            var services = factory.Services.CreateScope().ServiceProvider;
            // The tenant context is scoped, so GetBranchConnection and the service resolved from
            // this same scope all use the new DbName.
            services.GetRequiredService<TenantContext>().DbName = factory.Root + Guid.NewGuid().ToString("N");
            services.GetRequiredService<ConnectionServiceAppService>().GetBranchConnection();
            _service = services.GetRequiredService<IFingerprintsOutsideProjectAppService>();
        }

        private void Save(int employee, int section, int department, int day, bool inProject)
        {
            // Each log is at 08:30 on the given day and saved by user 7, and the call must report
            // success.
            Assert.True(_service.SaveFingerAreaLogInProjects(new FingerAreaLogsModel
            {
                EmployeeCode = employee, SectionCode = section, DepartmentCode = department,
                LogDate = new DateTime(2026, 3, day, 8, 30, 0), Point = "24.71,46.67", IsInProject = inProject
            }, 7));
        }

        [Fact]
        public void Save_RecordsWhoSavedTheLog()
        {
            Save(1, 10, 100, 1, true);

            var log = _service.GetById(1);
            Assert.Equal((1, 10, 100, true, 7), (log.EmployeeCode, log.SectionCode, log.DepartmentCode, log.IsInProject, log.SavedBy));
            Assert.Null(_service.GetById(2));
        }

        [Fact]
        public void OutsideProject_AppliesOnlyTheGivenFilters()
        {
            Save(1, 10, 100, 1, false);
            Save(1, 10, 100, 2, true);
            Save(1, 10, 100, 3, false);
            Save(2, 20, 200, 2, false);
            Save(2, 20, 100, 3, false);

            // Null means no filter. Four of the five logs are outside a project, and the
            // in-project log of day 2 is never counted.
            Assert.Equal(4, _service.GetEmployeeFingerprintsOutsideProject(null, null, null, null, null).Count);
            Assert.Equal(2, _service.GetEmployeeFingerprintsOutsideProject(1, null, null, null, null).Count);
            // On day 2 only employee 2's log is outside a project.
            Assert.Equal(2, _service.GetEmployeeFingerprintsOutsideProject(null, new DateTime(2026, 3, 2), new DateTime(2026, 3, 2), null, null).Single().EmployeeCode);
            // The fourth argument is the section, and both of employee 2's logs are in section 20.
            Assert.Equal(2, _service.GetEmployeeFingerprintsOutsideProject(null, null, null, 20, null).Count);
            // Department 100 holds employee 1's logs of days 1 and 3 and employee 2's log of day
            // 3, in that order.
            Assert.Equal(new[] { 1, 1, 2 }, _service.GetEmployeeFingerprintsOutsideProject(null, null, null, null, 100).ConvertAll(x => x.EmployeeCode));
        }
    }
}
