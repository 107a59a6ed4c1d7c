/*
 * Finger area log entity whose IsInProject flag the outside-project query filters on and whose
 * SavedBy holds the acting user. The point model is the shape that query returns, without the Id,
 * IsInProject or SavedBy.
 */
using System;

namespace DAL.Workflow.Models
{
    public class FingerAreaLogsModel : BaseEntity
    {
        public int EmployeeCode { get; set; }
        public int SectionCode { get; set; }
        public int DepartmentCode { get; set; }
        public DateTime LogDate { get; set; }
        public string Point { get; set; }
        public bool IsInProject { get; set; }
        public int SavedBy { get; set; }
    }

    public class EmployeeFingerAreaPointgModel
    {
        public int EmployeeCode { get; set; }
        public int SectionCode { get; set; }
        public int DepartmentCode { get; set; }
        public DateTime LogDate { get; set; }
        public string Point { get; set; }
    }
}
