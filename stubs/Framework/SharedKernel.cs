// Stands in for the maker's SharedKernel.Global library, which can't be had. Tokens are issued by the
// maker's sign-in, which is not rebuilt; here they are only checked.
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Data.Common;
using System.Text;
using System.Threading.Tasks;

namespace SharedKernel.Global
{
    public class TenantContext
    {
        public string DbServer { get; set; }
        public string DbName { get; set; }
        public string LogDbName { get; set; }
        public int ClientCode { get; set; }
        public int BranchId { get; set; }
        public int ActionBy { get; set; }
        public string CountryCode { get; set; }
        public bool HasWhatsAppService { get; set; }
        public string dbClientServer { get; set; }
    }

    public class AppSettings
    {
        public string Secret { get; set; }
    }

    public static class ConnectionStringData
    {
        public static string GetConnectionString(string baseConnectionString, string server, string database)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = baseConnectionString ?? "Integrated Security=True;TrustServerCertificate=True" };
            builder["Server"] = server;
            builder["Database"] = database;
            return builder.ConnectionString;
        }
    }
}

namespace SharedKernel.Global.Exceptions
{
    public static class DALTATOException
    {
        public static Task<IActionResult> GetException(Exception exception, string message)
        {
            IActionResult result = new BadRequestObjectResult(new { Message = string.IsNullOrEmpty(message) ? exception.Message : message });
            return Task.FromResult(result);
        }
    }
}

namespace SharedKernel.Global.Middleware
{
    public class JWTMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly AppSettings _appSettings;

        public JWTMiddleware(RequestDelegate next, IOptions<AppSettings> appSettings)
        {
            _next = next;
            _appSettings = appSettings.Value;
        }

        public async Task Invoke(HttpContext context)
        {
            string authorization = context.Request.Headers.Authorization;
            if (authorization != null && authorization.StartsWith("Bearer "))
            {
                var result = await new JsonWebTokenHandler().ValidateTokenAsync(authorization.Substring(7), new TokenValidationParameters
                {
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_appSettings.Secret)),
                    ValidAlgorithms = new[] { SecurityAlgorithms.HmacSha256 },
                    ValidateIssuer = false,
                    ValidateAudience = false,
                    ClockSkew = TimeSpan.Zero
                });
                if (result.IsValid)
                    context.Items["User"] = result.ClaimsIdentity;
            }
            await _next(context);
        }
    }
}

namespace SharedKernel.Global.Filters
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class DALTATOAuthorizationAction : Attribute, IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationFilterContext context)
        {
            if (!context.HttpContext.RequestServices.GetRequiredService<IHostEnvironment>().IsDevelopment() && context.HttpContext.Items["User"] == null)
                context.Result = new UnauthorizedResult();
        }
    }
}
