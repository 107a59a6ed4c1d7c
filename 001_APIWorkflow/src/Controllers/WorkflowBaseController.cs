/*
 * Abstract base for the workflow API's controllers; it passes the configuration and integration
 * manager to its base controller unchanged.
 */
using DALTATO.ApiCoreBase;
using DALTATO.Integration;
using Microsoft.Extensions.Configuration;

namespace API.Workflow.Controllers
{
    public abstract class WorkflowBaseController : DALTATOControllerBaseController
    {
        protected WorkflowBaseController(IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
        }
    }
}
