/*
 * Audit stamp holder. The factory fills only the created pair for ForCreate and only the modified
 * pair otherwise; for example, ForUpdate with user 7 sets ModifiedBy to 7 and leaves CreatedBy
 * null.
 */
using System;

namespace Models.Workflow
{
    public class CreateModifyDto
    {
        public enum FillOptions { ForCreate, ForUpdate }

        public int? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }

        public static CreateModifyDto CreateFactory(int actionBy, DateTime actionDate, FillOptions fillOptions)
        {
            return fillOptions == FillOptions.ForCreate
                ? new CreateModifyDto { CreatedBy = actionBy, CreatedDate = actionDate }
                : new CreateModifyDto { ModifiedBy = actionBy, ModifiedDate = actionDate };
        }
    }
}
