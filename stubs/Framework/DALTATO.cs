// Stands in for the maker's DALTATO libraries (controller base, integration manager, paging), which can't be had.
using DALTATO.Integration;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;

namespace DALTATO.ApiCoreBase
{
    [ApiController]
    [Route("api/[controller]")]
    public abstract class DALTATOControllerBaseController : ControllerBase
    {
        private readonly IConfiguration _configuration;

        protected DALTATOControllerBaseController(IConfiguration configuration, IIntegrationManagerForCore integrationManager)
        {
            _configuration = configuration;
        }

        protected int ActionBy => int.TryParse(Request.Headers["actionBy"], out int actionBy) ? actionBy : 0;
        protected DateTime ActionDate => DateTime.Now;
        protected string IPAddress => HttpContext.Connection.RemoteIpAddress?.ToString();
        protected string MenuCode => Request.Headers["MenuCode"];
        protected string WinUserName => Request.Headers["WinUserName"];
        protected bool IsAuditingDataEnabled => _configuration.GetValue<bool>("ConnectionData:IsAuditingDataEnabled");

        protected IActionResult GetOk(object value) => Ok(value);
    }
}

namespace DALTATO.Integration
{
    public interface IIntegrationManagerForCore
    {
    }

    public class IntegrationManagerForCore : IIntegrationManagerForCore
    {
    }
}

namespace DALTATO.ExtensionMethods.Paging
{
    public class PagingResult<T>
    {
        public List<T> Items { get; set; }
        public int TotalCount { get; set; }
    }
}
