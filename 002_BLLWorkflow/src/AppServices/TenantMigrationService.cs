/*
 * Creates the current tenant's database and tables from the WorkflowContext model when the
 * database does not exist; it applies no migrations.
 */
using DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.AppServices
{
    public class TenantMigrationService
    {
        private readonly WorkflowContext _context;

        public TenantMigrationService(WorkflowContext context)
        {
            _context = context;
        }

        public void Migrate() => _context.Database.EnsureCreated();
    }
}
