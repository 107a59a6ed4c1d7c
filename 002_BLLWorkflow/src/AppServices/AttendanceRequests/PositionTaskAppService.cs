/*
 * Position task service offering a filtered and paged search, plain lists, single lookup, add,
 * edit, delete and bulk insert of uploaded rows. Each write maps the DTO to a PositionTask entity,
 * hands it to the repository, and saves at once through the shared unit of work.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Models;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class PositionTaskAppService : IPositionTaskAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public PositionTaskAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public PagingResult<PositionTasksDto> GetAll(PositionTaskSerchDto search)
        {
            // A blank PositionCode or TaskName filter is skipped; PositionCode must match exactly,
            // while TaskName matches as a substring.
            var query = _unitOfWork.PositionTaskRepo.GetAll()
                .Where(x => (string.IsNullOrEmpty(search.PositionCode) || x.PositionCode == search.PositionCode)
                    && (string.IsNullOrEmpty(search.TaskName) || x.TaskName.Contains(search.TaskName)));
            // TotalCount is counted on the unpaged query so it covers all matches, and items are
            // ordered by Id to keep pages stable. For example, page 3 with size 10 skips 20 rows
            // and takes 10.
            return new PagingResult<PositionTasksDto>
            {
                TotalCount = query.Count(),
                Items = _mapper.Map<List<PositionTasksDto>>(query.OrderBy(x => x.Id).Skip((search.PageNumber - 1) * search.PageSize).Take(search.PageSize).ToList())
            };
        }

        public List<PositionTasksDto> GetAllList()
        {
            return _mapper.Map<List<PositionTasksDto>>(_unitOfWork.PositionTaskRepo.GetAll().ToList());
        }

        public PositionTasksDto GetById(int id)
        {
            return _mapper.Map<PositionTasksDto>(_unitOfWork.PositionTaskRepo.GetById(id));
        }

        public PositionTasksDto Add(PositionTasksDto dto)
        {
            var entity = _mapper.Map<PositionTask>(dto);
            _unitOfWork.PositionTaskRepo.Add(entity);
            _unitOfWork.Save();
            return _mapper.Map<PositionTasksDto>(entity);
        }

        public PositionTasksDto Edit(PositionTasksDto dto, int id)
        {
            // Edit builds a detached entity from the DTO instead of loading the row, so every
            // column takes the DTO's value, and the id argument replaces any Id in the DTO.
            var entity = _mapper.Map<PositionTask>(dto);
            entity.Id = id;
            _unitOfWork.PositionTaskRepo.Update(entity);
            _unitOfWork.Save();
            return _mapper.Map<PositionTasksDto>(entity);
        }

        public void Remove(int id)
        {
            _unitOfWork.PositionTaskRepo.Remove(id);
            _unitOfWork.Save();
        }

        public List<PositionTasksDto> GetAllByPosition(string positionCode)
        {
            return _mapper.Map<List<PositionTasksDto>>(_unitOfWork.PositionTaskRepo.GetAll().Where(x => x.PositionCode == positionCode).ToList());
        }

        public bool SaveListDataFromUploadFile(List<PositionTasksDto> list)
        {
            _unitOfWork.PositionTaskRepo.AddRange(_mapper.Map<List<PositionTask>>(list));
            // Returns true when at least one row was written, so an empty list gives false.
            return _unitOfWork.Save() > 0;
        }
    }
}
