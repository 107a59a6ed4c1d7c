/*
 * Lists finger area logs not marked as in project, narrowed by whichever filters are given and
 * sorted oldest first, and projects them to the point model.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class FingerprintsOutsideProjectRepo : Repository<FingerAreaLogsModel>
    {
        public FingerprintsOutsideProjectRepo(WorkflowContext context) : base(context)
        {
        }

        public List<EmployeeFingerAreaPointgModel> GetEmployeeFingerprintsOutsideProject(int? employeeCode, DateTime? fromDate, DateTime? toDate, int? sectionCode, int? departmentCode)
        {
            // A null filter is skipped. Dates compare by calendar day, so both bounds are
            // inclusive: giving the same day as from and to returns every log on that day,
            // whatever its time.
            return GetAll().Where(x => !x.IsInProject
                    && (employeeCode == null || x.EmployeeCode == employeeCode)
                    && (fromDate == null || x.LogDate.Date >= fromDate.Value.Date)
                    && (toDate == null || x.LogDate.Date <= toDate.Value.Date)
                    && (sectionCode == null || x.SectionCode == sectionCode)
                    && (departmentCode == null || x.DepartmentCode == departmentCode))
                .OrderBy(x => x.LogDate)
                .Select(x => new EmployeeFingerAreaPointgModel { EmployeeCode = x.EmployeeCode, SectionCode = x.SectionCode, DepartmentCode = x.DepartmentCode, LogDate = x.LogDate, Point = x.Point })
                .ToList();
        }
    }
}
