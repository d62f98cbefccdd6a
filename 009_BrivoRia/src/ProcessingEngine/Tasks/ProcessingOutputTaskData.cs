/*
 * Carries the inputs of the processing output task: a data storage and the data for a standard
 * save. Both are given to the constructor and read-only from outside the class.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Data.DataStorage;
using BrivoRia.Core.Helpers;
using BrivoRia.Converter;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.Storage.MsSqlStorage;
using Definition = BrivoRia.Storage.MsSqlStorage.Definition;
using Property = BrivoRia.Storage.MsSqlStorage.Property;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Trees;
using BrivoRia.BusinessLayer.RegularExpression;

namespace BrivoRia.ProcessingEngine.Tasks
{
	/// <summary>
	/// Data for the processing output task
	/// </summary>
	[EngineTaskData("Processing output")]
	public class ProcessingOutputTaskData 
	{
		public BrivoRia.Data.DataStorage.DataStorage Storage { get; private set; }
		public StandardSaveTaskData StandardSaveData { get; private set; }

        /// <summary>
        /// Both values are stored as given, with no null check here.
        /// </summary>
        public ProcessingOutputTaskData(Data.DataStorage.DataStorage storage, StandardSaveTaskData standardSaveData)
		{
			Storage = storage;
            StandardSaveData = standardSaveData;
		}
	}
}
