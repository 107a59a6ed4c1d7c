/*
 * Entity Framework Core context for the three workflow tables; Startup chooses its connection per
 * request, and EnsureCreated builds these tables for a new tenant database.
 */
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public class WorkflowContext : DbContext
    {
        public WorkflowContext(DbContextOptions<WorkflowContext> options) : base(options)
        {
        }

        public DbSet<PositionTask> PositionTasks { get; set; }
        public DbSet<AcademicActivityType> AcademicActivityTypes { get; set; }
        public DbSet<FingerAreaLogsModel> FingerAreaLogs { get; set; }
    }
}
