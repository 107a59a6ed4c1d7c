/*
 * Contract for the position task service: paged search, full and per-position lists, lookup, add,
 * edit, delete, and bulk saving of uploaded rows. Add and Edit return the saved task.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IPositionTaskAppService
    {
        PagingResult<PositionTasksDto> GetAll(PositionTaskSerchDto search);
        List<PositionTasksDto> GetAllList();
        PositionTasksDto GetById(int id);
        PositionTasksDto Add(PositionTasksDto dto);
        PositionTasksDto Edit(PositionTasksDto dto, int id);
        void Remove(int id);
        List<PositionTasksDto> GetAllByPosition(string positionCode);
        bool SaveListDataFromUploadFile(List<PositionTasksDto> list);
    }
}
