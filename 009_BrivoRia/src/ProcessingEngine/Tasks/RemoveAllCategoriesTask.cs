/*
 * Deletes every category definition of the session's current project through the definition
 * service, reporting zero progress before the single delete call and returning an empty result.
 */
using BrivoRia.Core.Entities.Security;
using BrivoRia.BusinessLayer.Interfaces;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Remove all categories task")]
    internal class RemoveAllCategoriesTask : BaseTask<RemoveAllCategoriesTaskData>
    {
        protected override TaskWorkResult Execute(RemoveAllCategoriesTaskData data)
        {
            this.Data.Stage = "Remove All Categories..";

            this.ReportProgress(0);

            using (IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true))
            {
                definitionService.DeleteAllDefinitions(Session.Current.CurrentProject.Id);
            }

            return TaskWorkResult.Empty;

        }
    }
}
