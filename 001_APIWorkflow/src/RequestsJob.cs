/*
 * Quartz job that refreshes the static configuration values from the ConnectionData section and
 * then calls UpdateDataBaseWithFile's Update and CopyEmpPicture, in that order.
 */
using BLL.Workflow.AppServices;
using Microsoft.Extensions.Logging;
using Quartz;
using System.Threading.Tasks;

namespace API.Workflow
{
    public class RequestsJob : IJob
    {
        private readonly AppConfigService _appConfigService;
        private readonly ILogger<RequestsJob> _logger;

        public RequestsJob(AppConfigService appConfigService, ILogger<RequestsJob> logger)
        {
            _appConfigService = appConfigService;
            _logger = logger;
        }

        /// <summary>
        /// All work runs synchronously before a completed task is returned, so an exception from
        /// any call reaches Quartz directly.
        /// </summary>
        public Task Execute(IJobExecutionContext context)
        {
            _appConfigService.Load();
            UpdateDataBaseWithFile.Update(_logger);
            UpdateDataBaseWithFile.CopyEmpPicture();
            return Task.CompletedTask;
        }
    }
}
