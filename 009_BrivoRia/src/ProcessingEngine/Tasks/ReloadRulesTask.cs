/*
 * Engine task that asks DMController to reload rules and reports its stage before and after; its
 * data class carries no fields.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{

    [EngineTaskAttribute("Reload rules")]
	public class ReloadRulesTask : BaseTask<ReloadRulesTaskData>
	{
		protected override TaskWorkResult Execute(ReloadRulesTaskData data)
		{
            Data.Stage = "Reloading rules into the system for the project...";

            ReportProgress(0);
			
            DMController.ReloadRules();
            // Set only if ReloadRules returns without throwing.
            Data.Stage = "Successfully finished!";

            return new TaskWorkResult();
		}
	}

    [EngineTaskDataAttribute("Reload rules")]
    public class ReloadRulesTaskData
    {
    }
}
