/*
 * Class that receives a unit of work, a mapper and a template engine when constructed and defines
 * no other members.
 */
using AutoMapper;
using BLL.Workflow.Helper;
using DAL.Workflow;

namespace BLL.Workflow.AppServices
{
    public class WFCommonRequestFunctions
    {
        public WFCommonRequestFunctions(IUnitOfWork unitOfWork, IMapper mapper, IRazorTemplateEngine razorTemplateEngine)
        {
        }
    }
}
