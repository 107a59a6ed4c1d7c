/*
 * Repository for position tasks with no extra operations, built by the unit of work.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Models;

namespace DAL.Workflow.Repositories
{
    public class PositionTaskRepo : Repository<PositionTask>
    {
        public PositionTaskRepo(WorkflowContext context) : base(context)
        {
        }
    }
}
