/*
 * Transfer shape for an academic activity type, with optional creation and modification details.
 */
namespace Models.Workflow
{
    public class AcademicActivityTypeDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string NameAr { get; set; }
        public CreateModifyDto Audit { get; set; }
    }
}
