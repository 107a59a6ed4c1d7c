/*
 * Saves one finger area log, stamping SavedBy with the acting user and saving the shared context
 * straight away; it returns true when any row was written.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Models;

namespace DAL.Workflow.Repositories
{
    public class FingerAreaRepo : Repository<FingerAreaLogsModel>
    {
        public FingerAreaRepo(WorkflowContext context) : base(context)
        {
        }

        public bool SaveFingerAreaLogInProjects(FingerAreaLogsModel model, int actionBy)
        {
            model.SavedBy = actionBy;
            Add(model);
            return _context.SaveChanges() > 0;
        }
    }
}
