/*
 * Empty template engine interface and class, registered in Startup and injected as
 * IRazorTemplateEngine.
 */
namespace BLL.Workflow.Helper
{
    public interface IRazorTemplateEngine
    {
    }

    public class RazorTemplateEngine : IRazorTemplateEngine
    {
    }
}
