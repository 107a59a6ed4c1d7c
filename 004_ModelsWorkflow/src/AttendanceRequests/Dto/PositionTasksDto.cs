/*
 * Transfer shape for a position task, plus search criteria that ignore blank codes and default to
 * the first page of ten.
 */
namespace Models.Workflow.AttendanceRequests.Dto
{
    public class PositionTasksDto
    {
        public int Id { get; set; }
        public string PositionCode { get; set; }
        public string TaskName { get; set; }
    }

    public class PositionTaskSerchDto
    {
        public int PageNumber { get; set; } = 1;
        public int PageSize { get; set; } = 10;
        public string PositionCode { get; set; }
        public string TaskName { get; set; }
    }
}
