using AutoMapper;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;

namespace API.Workflow.Infrastructure
{
    public class AutoMapperProfile : Profile
    {
        public AutoMapperProfile()
        {
            CreateMap<PositionTask, PositionTasksDto>().ReverseMap();
            CreateMap<FingerAreaLogsModel, FingerAreaLogInProjectDto>();
            // Audit.CreatedBy and the like flatten to AuditCreatedBy; an empty audit value leaves the saved one.
            var academicActivityTypeMap = CreateMap<AcademicActivityTypeDto, AcademicActivityType>();
            academicActivityTypeMap.ReverseMap();
            academicActivityTypeMap.ForAllMembers(o => o.Condition((source, destination, value) => value != null));
        }
    }
}
