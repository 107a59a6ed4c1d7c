/*
 * Academic activity type service that maps between DTOs and entities with AutoMapper, works
 * through the unit of work's repository, and saves straight away. After each save or delete it
 * writes an audit log entry, but only when the caller has set LogData with auditing enabled.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.Academic;
using DAL.Workflow;
using DAL.Workflow.Models;
using Microsoft.Extensions.Logging;
using Models.Workflow;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.Academic
{
    public class AcademicActivityTypeAppService : IAcademicActivityTypeAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<AcademicActivityTypeAppService> _logger;

        public AcademicActivityTypeAppService(IUnitOfWork unitOfWork, IMapper mapper, ILogger<AcademicActivityTypeAppService> logger)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _logger = logger;
        }

        /// <summary>
        /// The caller sets this before Save or Remove; leaving it null or with auditing disabled
        /// skips the audit log.
        /// </summary>
        public LogData LogData { get; set; }

        public List<AcademicActivityTypeDto> GetAll()
        {
            return _mapper.Map<List<AcademicActivityTypeDto>>(_unitOfWork.AcademicActivityTypeRepo.GetAll().ToList());
        }

        public AcademicActivityTypeDto GetById(int id)
        {
            return _mapper.Map<AcademicActivityTypeDto>(_unitOfWork.AcademicActivityTypeRepo.GetById(id));
        }

        public void Save(AcademicActivityTypeDto dto, int id)
        {
            var repo = _unitOfWork.AcademicActivityTypeRepo;
            // An id of 0 maps into a new entity. Any other id maps the DTO onto the loaded entity,
            // so mapped fields overwrite the stored ones.
            dto.Id = id;
            var entity = _mapper.Map(dto, id == 0 ? new AcademicActivityType() : repo.GetById(id));
            if (id == 0)
                repo.Add(entity);
            else
                repo.Update(entity);
            _unitOfWork.Save();
            // The generated key is written back so a caller that created with id 0 can read the
            // new Id from its DTO.
            dto.Id = entity.Id;
            // The action word comes from the original id argument, because entity.Id already holds
            // the key at this point.
            RecordAudit(id == 0 ? "added" : "edited", entity.Id);
        }

        public void Remove(int id)
        {
            // Deletes through a stub holding only the Id, without loading the row first.
            _unitOfWork.AcademicActivityTypeRepo.Remove(id);
            _unitOfWork.Save();
            RecordAudit("deleted", id);
        }

        private void RecordAudit(string action, int id)
        {
            if (LogData != null && LogData.IsAuditingDataEnabled)
                _logger.LogInformation("Academic activity type {Id} {Action} by {ActionBy} from {IPAddress}, menu {MenuCode}, user {WinUserName}",
                    id, action, LogData.ActionBy, LogData.IPAddress, LogData.MenuCode, LogData.WinUserName);
        }
    }
}
