/*
 * Repository for academic activity types that adds nothing to the base operations; the unit of
 * work builds it on the shared context.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Models;
using DAL.Workflow.Repositories;

namespace DAL.Workflow.BasicData
{
    public class AcademicActivityTypeRepo : Repository<AcademicActivityType>
    {
        public AcademicActivityTypeRepo(WorkflowContext context) : base(context)
        {
        }
    }
}
