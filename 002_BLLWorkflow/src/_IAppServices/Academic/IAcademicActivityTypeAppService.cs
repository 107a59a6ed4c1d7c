/*
 * Contract for the academic activity type service; a caller sets LogData before Save or Remove so
 * that those actions get audit-logged.
 */
using DAL.Workflow;
using Models.Workflow;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices.Academic
{
    public interface IAcademicActivityTypeAppService
    {
        LogData LogData { get; set; }
        List<AcademicActivityTypeDto> GetAll();
        AcademicActivityTypeDto GetById(int id);
        void Save(AcademicActivityTypeDto dto, int id);
        void Remove(int id);
    }
}
