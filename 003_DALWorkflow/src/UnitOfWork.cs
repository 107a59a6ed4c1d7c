/*
 * Groups the repositories over one WorkflowContext so changes staged through any of them are
 * committed together by a single Save, which returns the number of rows written.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.BasicData;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public interface IUnitOfWork
    {
        PositionTaskRepo PositionTaskRepo { get; }
        AcademicActivityTypeRepo AcademicActivityTypeRepo { get; }
        FingerprintsOutsideProjectRepo FingerprintsOutsideProjectRepo { get; }
        FingerAreaRepo FingerAreaRepo { get; }
        int Save();
    }

    public class UnitOfWork : IUnitOfWork
    {
        private readonly WorkflowContext _context;

        /// <summary>
        /// Every repository is built on this same injected context, so one Save commits whatever
        /// any of them staged.
        /// </summary>
        public UnitOfWork(WorkflowContext context)
        {
            _context = context;
            PositionTaskRepo = new PositionTaskRepo(context);
            AcademicActivityTypeRepo = new AcademicActivityTypeRepo(context);
            FingerprintsOutsideProjectRepo = new FingerprintsOutsideProjectRepo(context);
            FingerAreaRepo = new FingerAreaRepo(context);
        }

        public PositionTaskRepo PositionTaskRepo { get; }
        public AcademicActivityTypeRepo AcademicActivityTypeRepo { get; }
        public FingerprintsOutsideProjectRepo FingerprintsOutsideProjectRepo { get; }
        public FingerAreaRepo FingerAreaRepo { get; }

        public int Save() => _context.SaveChanges();
    }
}
