/*
 * Code and paired names for one entry in a lookup list.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class LookupDto
    {
        public int LookupCode { get; set; }
        public string LookupName { get; set; }
        public string LookupNameAr { get; set; }
    }
}
