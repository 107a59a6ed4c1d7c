/*
 * Exposes position-task records over HTTP. Each action passes its input to the injected
 * position-task app service and wraps the service's result with GetOk. Any thrown exception is
 * turned into a response by DALTATOException.GetException. The service is the only state the
 * controller keeps, and it is set once in the constructor. Search returns a paging result, and the
 * other reads return whatever the service yields. Every action except GetAllByPosition carries the
 * DALTATOAuthorizationAction filter.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Newtonsoft.Json;
using SharedKernel.Global.Exceptions;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using API.Workflow.Controllers;
using DALTATO.ExtensionMethods.Paging;
using API.Workflow.Infrastructure;
using Microsoft.Extensions.Configuration;
using DALTATO.Integration;

namespace API.Workflow.Attendance.Controllers
{
    public class PositionTasksController : WorkflowBaseController
    {
        #region Property
        /// <summary>
        /// Injected once and used by every action; all data access and rules for position tasks sit
        /// behind this service.
        /// </summary>
        private readonly IPositionTaskAppService _appService;
        #endregion

        #region Constructors
        /// <summary>
        /// Configuration and the integration manager go straight to the WorkflowBaseController
        /// constructor; only the app service is kept here.
        /// </summary>
        public PositionTasksController(IPositionTaskAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }
        #endregion


        #region CRUD
        [HttpPost]
        [Route("SearchPositionTasks")]
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        public async Task<IActionResult> SearchPositionTasks([FromBody] PositionTaskSerchDto searchModel)
        {
            try
            {
                // The search DTO goes to the service whole, and the service returns one page of
                // results together with its paging data.
                PagingResult<PositionTasksDto> positionTasksResult = _appService.GetAll(searchModel);
                return GetOk(positionTasksResult);
            }
            catch (Exception exp)
            {
                // The service calls are synchronous, so this is the only awaited step in the
                // action; an empty string is passed as the second argument.
                return await DALTATOException.GetException(exp, "");
            }
        }

        [HttpGet]
        [Route("GetPositionTasksList")]
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        public async Task<IActionResult> GetPositionTasksList()
        {
            try
            {
                var positionTasksResult = _appService.GetAllList();
                return GetOk(positionTasksResult);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }

        [HttpGet("{id}")]
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var positionTask = _appService.GetById(id);
                return GetOk(positionTask);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }

        }

        [HttpPut("{id}")]
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        public async Task<IActionResult> Put(int id, PositionTasksDto value)
        {
            try
            {
                // Edit receives the body and the route id as separate arguments; any check that
                // they refer to the same record is left to the service.
                var positionTask = _appService.Edit(value, id);
                return GetOk(positionTask);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }

        [HttpPost]
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        public async Task<IActionResult> Post([FromBody] PositionTasksDto value)
        {
            try
            {
                // Returns what Add gives back rather than echoing the posted DTO.
                var positionTask = _appService.Add(value);
                return GetOk(positionTask);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }

        [HttpDelete("{id}")]
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.Remove(id);
                // Remove returns nothing, so the response body is the OK status code value itself;
                // a failed removal goes to the catch instead.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }
        #endregion //CRUD

        [HttpGet]
        [Route("GetAllByPosition/{positionCode}")]
        public async Task<IActionResult> GetAllByPosition(string positionCode)
        {
            try
            {
                // The position code comes from the URL path as a string and is passed through
                // unchanged.
                var positionTasksResult = _appService.GetAllByPosition(positionCode);
                return GetOk(positionTasksResult);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }

        }

        [HttpPost]
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [Route("SaveListDataFromUploadFile")]
        public async Task<IActionResult> SaveListDataFromUploadFile([FromBody] List<PositionTasksDto> value)
        {
            try
            {
                // The whole uploaded list goes to the service in one call, and whatever result the
                // service reports is returned as it is.
                var saveResult = _appService.SaveListDataFromUploadFile(value);
                return GetOk(saveResult);
            }
            catch (Exception exp)
            {
                return await DALTATOException.GetException(exp, "");
            }
        }
    }
}
