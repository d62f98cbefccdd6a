/*
 * Carries the inputs for saving or loading rules: the storage, the file path and the direction.
 * All three are fixed at construction.
 */
using BrivoRia.Data.DataStorage;
using log4net;
using BrivoRia.Engine.Tasks;
using BrivoRia.Core.Collections;
using BrivoRia.Core.Entities;
using BrivoRia.Engine.Attributes;


namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskDataAttribute("Save load rules task")]
    public class SaveLoadRulesTaskData
    {
        public DataStorage Storage { get; private set; }
        public string File { get; private set; }
        public Mode WorkMode { get; private set; }

        public SaveLoadRulesTaskData(DataStorage storage, string file, Mode mode)
        {
            WorkMode = mode;
            Storage = storage;
            File = file;
        }

        /// <summary>
        /// Selects whether the task saves or loads.
        /// </summary>
        public enum Mode
        {
            Save, Load
        };
    }
}
