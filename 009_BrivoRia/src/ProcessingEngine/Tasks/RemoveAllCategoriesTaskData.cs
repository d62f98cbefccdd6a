/*
 * Input of the remove-all-categories task, holding one flag set through the constructor.
 */
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Remove all categories task")]
    public class RemoveAllCategoriesTaskData
    {
        public bool RemoveRules { get; set; }

        public RemoveAllCategoriesTaskData(bool removeRules)
        {
            this.RemoveRules = removeRules;
        }
    }
}
