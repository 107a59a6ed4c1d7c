/*
 * Ties a Quartz scheduler to the host's lifetime. On start it gets a scheduler from the injected
 * factory, makes it build jobs through the injected job factory, registers RequestsJob with an
 * open-ended repeating trigger, and then starts it. On stop it shuts the scheduler down.
 */
using Microsoft.Extensions.Hosting;
using Quartz;
using Quartz.Spi;
using System.Threading;
using System.Threading.Tasks;

namespace API.Workflow
{
    /// <summary>
    /// Runs RequestsJob at start and then every minute.
    /// </summary>
    public class QuartzHostedService : IHostedService
    {
        private readonly ISchedulerFactory _schedulerFactory;
        private readonly IJobFactory _jobFactory;
        private IScheduler _scheduler;

        public QuartzHostedService(ISchedulerFactory schedulerFactory, IJobFactory jobFactory)
        {
            _schedulerFactory = schedulerFactory;
            _jobFactory = jobFactory;
        }

        public async Task StartAsync(CancellationToken cancellationToken)
        {
            _scheduler = await _schedulerFactory.GetScheduler(cancellationToken);
            // Jobs are built through the injected factory because RequestsJob takes constructor
            // arguments instead of having a parameterless constructor.
            _scheduler.JobFactory = _jobFactory;
            var job = JobBuilder.Create<RequestsJob>().Build();
            var trigger = TriggerBuilder.Create().StartNow().WithSimpleSchedule(x => x.WithIntervalInMinutes(1).RepeatForever()).Build();
            await _scheduler.ScheduleJob(job, trigger, cancellationToken);
            await _scheduler.Start(cancellationToken);
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            // StopAsync can run when StartAsync never got a scheduler, so a null scheduler is
            // skipped.
            if (_scheduler != null)
                await _scheduler.Shutdown(cancellationToken);
        }
    }
}
