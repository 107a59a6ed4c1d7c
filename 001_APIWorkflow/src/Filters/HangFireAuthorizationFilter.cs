/*
 * Answers the Hangfire dashboard's authorization check with true for every request, without
 * reading the context.
 */
using Hangfire.Annotations;
using Hangfire.Dashboard;

namespace API.Workflow.Filters
{
    public class HangFireAuthorizationFilter : IDashboardAuthorizationFilter
    {
        public bool Authorize([NotNull] DashboardContext context)
        {
            return true;
        }
    }
}
