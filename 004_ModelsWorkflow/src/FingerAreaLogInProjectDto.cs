/*
 * Carries one employee's fingerprint log entry, with its place, time and whether it fell inside a
 * project, plus the user who saved it.
 */
using System;

namespace Models.Workflow
{
    public class FingerAreaLogInProjectDto
    {
        public int Id { get; set; }
        public int EmployeeCode { get; set; }
        public int SectionCode { get; set; }
        public int DepartmentCode { get; set; }
        public DateTime LogDate { get; set; }
        public string Point { get; set; }
        public bool IsInProject { get; set; }
        public int SavedBy { get; set; }
    }
}
