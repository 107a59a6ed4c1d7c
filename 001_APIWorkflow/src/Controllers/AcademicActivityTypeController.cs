/*
 * Exposes academic activity type records over HTTP through the injected app service and turns
 * thrown exceptions into responses via DALTATOException.GetException. Before each write, the
 * action sets the service's LogData from request header values held by the base controller. This
 * gives the service the IP address, user and menu code of the request. Create and update also
 * stamp the DTO's Audit block with the acting user and date. Both go through the same Save method,
 * told apart by the id passed.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.Academic;
using DAL.Workflow;
using Models.Workflow;
using Newtonsoft.Json;
using SharedKernel.Global.Exceptions;
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

using DALTATO.ApiCoreBase;
using Microsoft.Extensions.Configuration;
using DALTATO.Integration;

namespace API.Workflow.Controllers
{
    public class AcademicActivityTypeController : DALTATOControllerBaseController
    {
        private readonly IAcademicActivityTypeAppService _appService;
        public AcademicActivityTypeController(IAcademicActivityTypeAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [HttpGet]
        public async Task<IActionResult> GetAcademicActivityType()
        {
            try
            {
                var result = _appService.GetAll();
                return GetOk(result);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var result = _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }

        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, AcademicActivityTypeDto value)
        {
            // ForUpdate asks the factory to fill the modification side of the audit from the
            // acting user and date.
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.ForUpdate);
            try
            {
                // Assigned right before Save so that the call carries this request's IP address,
                // user, menu code, Windows user name and auditing flag.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Save(value, id);
                return GetOk(value);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody] AcademicActivityTypeDto value)
        {
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.ForCreate);
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // An id of 0 is how Save is asked to create rather than update; the posted DTO
                // itself is then echoed back.
                _appService.Save(value, 0);
                return GetOk(value);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Remove(id);
                // The response body is the OK status code value, since Remove returns nothing.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }
    }
}
