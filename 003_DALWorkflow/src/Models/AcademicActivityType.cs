/*
 * Academic activity type entity with Name and NameAr, plus nullable audit columns for who created
 * or last modified it and when.
 */
using System;

namespace DAL.Workflow.Models
{
    public class AcademicActivityType : BaseEntity
    {
        public string Name { get; set; }
        public string NameAr { get; set; }
        public int? AuditCreatedBy { get; set; }
        public DateTime? AuditCreatedDate { get; set; }
        public int? AuditModifiedBy { get; set; }
        public DateTime? AuditModifiedDate { get; set; }
    }
}
