using BLL.Workflow.AppServices;
using Quartz;
using System.Threading.Tasks;

namespace API.Workflow
{
    public class RequestsJob : IJob
    {
        private readonly AppConfigService _appConfigService;

        public RequestsJob(AppConfigService appConfigService)
        {
            _appConfigService = appConfigService;
        }

        public Task Execute(IJobExecutionContext context)
        {
            _appConfigService.Load();
            UpdateDataBaseWithFile.Update();
            UpdateDataBaseWithFile.CopyEmpPicture();
            return Task.CompletedTask;
        }
    }
}
