/*
 * Registers the API's services and builds its request pipeline. Each request first passes through
 * inline middleware that copies culture and tenant headers into the scoped TenantContext, then
 * makes sure that tenant's database exists. The WorkflowContext registration reads the same
 * TenantContext when it builds its connection string, so the tenant must be filled before anything
 * resolves the context. Quartz runs RequestsJob in the background. Hangfire storage, server and
 * dashboard are added only when ConnectionData:SyncHRApproval is true.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.Academic;
using BLL.Workflow._IAppServices.AttendanceRequests;
using BLL.Workflow.AppServices;
using BLL.Workflow.AppServices.Academic;
using BLL.Workflow.AppServices.AttendanceRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using Hangfire;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Quartz;
using Quartz.Impl;
using Quartz.Spi;
using SharedKernel.Global;
using SharedKernel.Global.Middleware;
using DALTATO.Integration;
using Swashbuckle.AspNetCore.SwaggerUI;
using System;
using System.Globalization;
using System.Linq;

namespace API.Workflow
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }
        public IConfiguration Configuration { get; }
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddMemoryCache();
            services.AddHttpContextAccessor();
            // There is one TenantContext per request scope, so the middleware that fills it and
            // the DbContext options that read it share the same instance.
            services.AddScoped<TenantContext>();
            services.AddScoped<ConnectionServiceAppService>();
            services.AddScoped<AppConfigService>();
            services.AddScoped<TenantMigrationService>();
            // The connection is chosen per scope, using the tenant's server and database when they
            // are set and otherwise the configured ServerName and Database. For example, a request
            // without a dbName header leaves DbName null and uses the configured database. Outside
            // a request the tenant fields stay null, so the configured values are used.
            services.AddDbContext<WorkflowContext>((sp, options) =>
            {
                var tenant = sp.GetRequiredService<TenantContext>();
                var connectionString = ConnectionStringData.GetConnectionString(null,
                         tenant.DbServer ?? Configuration["ConnectionData:ServerName"], tenant.DbName ?? Configuration["ConnectionData:Database"]);
                // Migrations are looked up in the Migrations.Workflow assembly and not in this
                // one.
                options.UseSqlServer(connectionString, x => x.MigrationsAssembly("Migrations.Workflow"));
            }, ServiceLifetime.Scoped, ServiceLifetime.Scoped);
            services.AddControllersWithViews().AddNewtonsoftJson(opt =>
            {
                // Ignoring reference loops lets entity graphs with back-references serialize
                // instead of throwing.
                opt.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            });
            services.AddControllers();
            services.AddAutoMapper(typeof(Startup));
            services.AddScoped<IUnitOfWork, UnitOfWork>();
            services.AddScoped<IIntegrationManagerForCore, IntegrationManagerForCore>();
            services.AddScoped<IRazorTemplateEngine, RazorTemplateEngine>();
            services.AddScoped<IPositionTaskAppService, PositionTaskAppService>();
            services.AddScoped<IAcademicActivityTypeAppService, AcademicActivityTypeAppService>();
            services.AddScoped<IFingerprintsOutsideProjectAppService, FingerprintsOutsideProjectAppService>();
            services.AddResponseCompression();
            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new Microsoft.OpenApi.Models.OpenApiInfo { Title = "Workflow API", Version = "v1" });
            });

            // Hangfire stores its jobs in the DatabaseConnection setting's database, not the
            // per-tenant connection, so all tenants share one job store.
            if (Configuration.GetValue<bool>("ConnectionData:SyncHRApproval"))
            {
                services.AddHangfire(cfg => cfg
                    .SetDataCompatibilityLevel(CompatibilityLevel.Version_170)
                    .UseSimpleAssemblyNameTypeSerializer()
                    .UseRecommendedSerializerSettings()
                    .UseSqlServerStorage(Configuration["ConnectionData:DatabaseConnection"], new Hangfire.SqlServer.SqlServerStorageOptions
                    {
                        CommandBatchMaxTimeout = TimeSpan.FromMinutes(5),
                        SlidingInvisibilityTimeout = TimeSpan.FromMinutes(5),
                        QueuePollInterval = TimeSpan.FromSeconds(15),
                        UseRecommendedIsolationLevel = true,
                        DisableGlobalLocks = true
                    }));
                services.AddHangfireServer(opt =>
                {
                    // Four workers per processor, capped at 16: 2 cores give 8 workers, and 8 or
                    // more cores give 16.
                    opt.WorkerCount = Math.Min(Environment.ProcessorCount * 4, 16);
                    opt.Queues = new[] { "default", "critical" };
                    opt.ServerTimeout = TimeSpan.FromMinutes(5);
                    opt.ShutdownTimeout = TimeSpan.FromMinutes(5);
                });
            }

            
            // Quartz parts come from the container, and RequestsJob is registered so the container
            // can build it with its AppConfigService and logger.
            services.AddTransient<IJobFactory, JobFactory>();
            services.AddTransient<ISchedulerFactory, StdSchedulerFactory>();
            services.AddTransient<RequestsJob>();
            services.AddHostedService<QuartzHostedService>();


            // Binds the same ConnectionData section that the rest of this class reads directly to
            // AppSettings options.
            services.Configure<AppSettings>(Configuration.GetSection("ConnectionData"));

        }
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
                app.UseSwagger();
                // An empty RoutePrefix serves the Swagger UI at the site root in development.
                app.UseSwaggerUI(c =>
                {
                    c.SwaggerEndpoint("/swagger/v1/swagger.json", "Workflow API");
                    c.RoutePrefix = string.Empty;
                });
            }

            app.UseHttpsRedirection();
            app.UseRouting();
            // Placed after routing but before authentication and the JWT middleware, so tenant and
            // culture are set for every request that reaches it.
            app.Use(async (context, next) =>
            {
                TenantContext tenant = context.RequestServices.GetRequiredService<TenantContext>();
                ConnectionServiceAppService connectionService = context.RequestServices.GetRequiredService<ConnectionServiceAppService>();
                var language = context.Request.Headers["Culture"].FirstOrDefault();
                // A Culture header of "ar" selects ar-EG and any other non-blank value selects
                // en-US; a missing header leaves the current culture unchanged.
                if (!string.IsNullOrWhiteSpace(language))
                {
                    CultureInfo ci = (language == "ar") ?
                        new CultureInfo("ar-EG")
                        : new CultureInfo("en-US");
                    CultureInfo.CurrentCulture = ci;
                    CultureInfo.CurrentUICulture = ci;
                }

                var fileBaseDbServer = Configuration["ConnectionData:ServerName"];
                // A configured ServerName always wins, and the dbServer header is used only when
                // that setting is blank.
                tenant.DbServer = string.IsNullOrWhiteSpace(fileBaseDbServer) ? context.Request.Headers["dbServer"].FirstOrDefault() : fileBaseDbServer;
                tenant.DbName = context.Request.Headers["dbName"].FirstOrDefault();
                tenant.LogDbName = context.Request.Headers["logDbName"].FirstOrDefault();
                // Missing or non-numeric ClientCode, BranchId and actionBy headers become 0; for
                // example, "abc" gives 0.
                tenant.ClientCode = int.TryParse(context.Request.Headers["ClientCode"], out int iClientCode) ? iClientCode : 0;
                tenant.BranchId = int.TryParse(context.Request.Headers["BranchId"], out int iBranchId) ? iBranchId : 0;
                tenant.ActionBy = int.TryParse(context.Request.Headers["actionBy"], out int iActionBy) ? iActionBy : 0;
                tenant.CountryCode = context.Request.Headers["countryCode"];
                // Only a header that parses as true turns the service on; a missing or invalid
                // value gives false.
                tenant.HasWhatsAppService = bool.TryParse(context.Request.Headers["HasWhatsAppService"], out bool HasWhatsAppService) && HasWhatsAppService;
                var filebaseDbClientServer = Configuration["ConnectionData:dbClientServer"];
                // When the dbClientServer setting is blank, it falls back to the DbServer just
                // resolved above.
                tenant.dbClientServer = string.IsNullOrWhiteSpace(filebaseDbClientServer) ? tenant.DbServer : filebaseDbClientServer;
                

                // Must come after the tenant fields are set, because it builds its connection
                // string from them and may create the database.
                connectionService.GetBranchConnection();
                await next.Invoke();
            });
            app.UseAuthentication();
            app.UseAuthorization();

            if (!env.IsDevelopment())
            {
                // JWT checking is left out entirely in development.
                app.UseMiddleware<JWTMiddleware>();
            }
            app.UseResponseCompression();

            if (Configuration.GetValue<bool>("ConnectionData:SyncHRApproval"))
            {
                // The dashboard is mounted under the same flag that registers the Hangfire
                // services it depends on.
                app.UseHangfireDashboard("/dashboard", new DashboardOptions { Authorization = new[] { new Filters.HangFireAuthorizationFilter() } });
            }
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllers();
            });
        }
    }



}
