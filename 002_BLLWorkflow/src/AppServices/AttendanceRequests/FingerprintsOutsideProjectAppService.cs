/*
 * Reads fingerprint records taken outside a project and saves area log entries, handing each read
 * or write to a repository on the shared unit of work and using AutoMapper to shape data. Lookups
 * by id return a mapped DTO, filtered searches pass every criterion to the repository unchanged,
 * and saves return the repository's boolean result.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Models;
using Models.Workflow;
using System;
using System.Collections.Generic;



namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class FingerprintsOutsideProjectAppService : WFCommonRequestFunctions, IFingerprintsOutsideProjectAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public FingerprintsOutsideProjectAppService(IUnitOfWork unitOfWork, IMapper mapper, IRazorTemplateEngine razorTemplateEngine)
            : base(unitOfWork, mapper, razorTemplateEngine)
        {
            // The same unit of work and mapper also go to the base class; these fields keep them
            // for this class's own calls.
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }


        public FingerAreaLogInProjectDto GetById(int id)
        {
            var obj = _unitOfWork.FingerprintsOutsideProjectRepo.GetById(id);
            return _mapper.Map<FingerAreaLogInProjectDto>(obj);
        }

        public List<EmployeeFingerAreaPointgModel> GetEmployeeFingerprintsOutsideProject(int? employeeCode, DateTime? srchFromDate, DateTime? SrchToDate, int? SrchSectionCode, int? SrchDepartmentCode)
        {
            // Null filters are passed on as they are, so the repository decides how an absent
            // criterion narrows the search.
            return _unitOfWork.FingerprintsOutsideProjectRepo.GetEmployeeFingerprintsOutsideProject(employeeCode, srchFromDate, SrchToDate, SrchSectionCode, SrchDepartmentCode);
        }
        public bool SaveFingerAreaLogInProjects(FingerAreaLogsModel dto, int actionBy)
        {
            var model = _mapper.Map<FingerAreaLogsModel>(dto);
            // The save goes through FingerAreaRepo, not the repository used for reads, with
            // actionBy passed alongside the mapped model.
            return _unitOfWork.FingerAreaRepo.SaveFingerAreaLogInProjects(model, actionBy);
        }



    }
}
