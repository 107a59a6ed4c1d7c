/*
 * Contract for reading one finger area log, listing an employee's fingerprints outside the project
 * with optional employee, date range, section and department filters, and saving a finger area log
 * for an acting user.
 */
using DAL.Workflow.Models;
using Models.Workflow;
using System;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IFingerprintsOutsideProjectAppService
    {
        FingerAreaLogInProjectDto GetById(int id);
        List<EmployeeFingerAreaPointgModel> GetEmployeeFingerprintsOutsideProject(int? employeeCode, DateTime? srchFromDate, DateTime? SrchToDate, int? SrchSectionCode, int? SrchDepartmentCode);
        bool SaveFingerAreaLogInProjects(FingerAreaLogsModel dto, int actionBy);
    }
}
