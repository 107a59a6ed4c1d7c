/*
 * BaseEntity supplies the integer Id key that the generic repository needs; a position task links
 * a task name to a position code.
 */
namespace DAL.Workflow.Models
{
    public abstract class BaseEntity
    {
        public int Id { get; set; }
    }

    public class PositionTask : BaseEntity
    {
        public string PositionCode { get; set; }
        public string TaskName { get; set; }
    }
}
