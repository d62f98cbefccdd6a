/*
 * Standardizes the selected raw data page by page in parallel, while a background task saves the
 * results in batches. Execute starts SaveStandards on its own Task and then runs Standardize on
 * the calling thread. Standardize loads the rules, regexp trees and word variations once, splits
 * each page into chunks and hands them to parallel StandardizationData workers. The workers push
 * results into the shared StandardSaveData queue. SaveStandards waits on that queue's
 * NewDataAddedEvent and ProcessingCompletedEvent and writes rows in packets, and it only leaves
 * its loop once ProcessingCompletedEvent is set or cancellation is pending.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrivoRia.Engine.Tasks;
using System.Data;
using System.Windows.Forms;
using BrivoRia.Engine.Attributes;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Trees;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Settings;
using BrivoRia.Analysis.Categorization;
using BrivoRia.Analysis.Objects;
using BrivoRia.BusinessLayer.Services;
using System.Threading.Tasks;
using BrivoRia.ErrorHandler;
using log4net;
using BrivoRia.Analysis;
using System.Reflection;


namespace BrivoRia.ProcessingEngine.Tasks
{
	[EngineTask("Processing output")]
	public class ProcessingOutputTask : BaseTask<ProcessingOutputTaskData>
	{
		static readonly ILog log =
		LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Rows are collected until this many are queued, then SaveData writes them; any smaller
		/// remainder is written once the loop ends.
		/// </summary>
		private const int StandardPacketSize = 300;
		/// <summary>
		/// Shared by Execute, the parallel workers and the SaveStandards thread.
		/// </summary>
		private ProcessingOutputTaskData OutputData;

		protected override TaskWorkResult Execute(ProcessingOutputTaskData data)
		{
			// Must be assigned before saveTask starts, because SaveStandards reads OutputData
			// right away.
			OutputData = data;
			bool generated = false;
			// The task is started only when there is work, and Execute waits on it only when
			// generated is true, so an unstarted task is never waited on.
			Task saveTask = new Task(SaveStandards);

			try
			{
				var ids = data.Storage.AssignOutputControl.GetSelectedDefinitionIds();

				// Work proceeds when at least one definition is selected or a current format is
				// set; a null id list skips it even if a format is set.
				if (ids != null && (ids.Count > 0 || data.Storage.CurrentFormatID != Guid.Empty))
				{

					generated = true;

					// The saver starts first so it can consume results while they are being
					// produced.
					saveTask.Start();

					Standardize(data.Storage.Options.ConversionAccuracy);
				}

				
			}
			catch (Exception e)
			{
				// Clearing generated skips the wait on the save task, and setting the completion
				// event lets the saver leave its wait loop.
				generated = false;
				this.Cancel();

				data.StandardSaveData.ProcessingCompletedEvent.Set();

				log.Error(e);
				using (ErrorHandlerForm form = new ErrorHandlerForm())
				{
					form.SetException(e, null);
					// Choosing Abort in the error dialog exits the whole application.
					if (form.ShowDialog() == DialogResult.Abort)
					{
						Application.Exit();
					}
				}
			}

			// Covers a cancelled Standardize that returned before reaching its own Set call.
			if (this.CancelationPending)
				data.StandardSaveData.ProcessingCompletedEvent.Set();

			// Blocks until the saver has written every remaining packet.
			if (generated)
				saveTask.Wait();
				
			return new TaskWorkResult();
		}

		protected override void Prepare(ProcessingOutputTaskData data)
		{
			this.Data.Stage = "Preparing..";
		}

		private void Standardize(int conversionAccuracy)
		{
			using (IDataSourceService dataSource = ServiceFactory.CreateDataSourceService(false))
			{
				// Sizes the progress bar; DoProgressStep is called once for each non-empty row.
				int rawDataCount = dataSource.GetSelectedRawDataCount();

				InitProgress(rawDataCount);

				Data.Stage = "Preparing..";

				Guid usedFormatForCategorization = DMController.Storage.CurrentFormatID;

				// The filter is on when the setting is off.
				bool useFormatFilter = !OutputSettings.Current.UseOnlyFormatCategoriesForStandardization;

				DMController.ReloadDefinitionInfo();

				Dictionary<string, List<string>> wordVariations = null;

				// Word variations are loaded only in this mode; otherwise null is passed to the
				// categorizer.
				if (OutputSettings.Current.GenerateVocabularyWords && (ExportWordVariationsMode)OutputSettings.Current.ExportWordVariationsMode == ExportWordVariationsMode.IncludeOnlyMatchedWord)
				{
					using (IVocabularyService vocService = ServiceFactory.CreateVocabularyService(false))
						wordVariations = vocService.GetAllWordsWithVariations(usedFormatForCategorization);
				}
				

				
				Dictionary<string, RulesElementForDictionary> analyzeRules = null;
				Dictionary<Guid, RegexpTree> regexpTreeForParent = null;

				// Rules and regexp trees are loaded only for a FullCategorizer; otherwise both
				// dictionaries stay null.
				if (BaseCategorizer.CreateCategorizer() is FullCategorizer)
				{
					List<StandardizationRule> regexpRules;

					using (IRulesService rulesService = ServiceFactory.CreateRulesService(true))
					{
						// The combined list holds exact rules, then special rules, then regexp
						// rules, before it becomes the lookup dictionary.
						List<StandardizationRule> rules = rulesService.GetExactRulesForStandardization(usedFormatForCategorization, useFormatFilter);
						rules.AddRange(rulesService.GetSpecialRulesForFormat(usedFormatForCategorization));

						regexpRules = rulesService.GetRegexpRulesForStandardization(usedFormatForCategorization, useFormatFilter);
						rules.AddRange(regexpRules);

						analyzeRules = rulesService.GetRulesDictionary(rules, DMController.DefinitionsInfo, true);
						DMController.UpdateHashForRules();
					}

					using (IRegexpService regService = ServiceFactory.CreateRegexpService(true))
					{
						// The tree is built from the regexp rules alone.
						regexpTreeForParent = regService.GetRegexpTreeForParentRegexp(regexpRules);
					}
				}
				

				this.Data.Stage = "Standardization..";

				// One settings instance is shared by every parallel worker.
				StandardizationSettings standardizationSettings = new StandardizationSettings();
				CategorizationSettings analyseSettings = new CategorizationSettings();

				if (CancelationPending)
				{
					return;
				}

                int page = 1;
                // The post-increment fetches page 1 and leaves page at 2 for the next fetch.
                List<RawData> rawDatas = dataSource.GetRawDataPage(page++);

                do
                {
                    if (CancelationPending)
                    {
                        break;
                    }

                    if (rawDatas.Count > 0)
                    {
                        // A page of more than 25 rows gets one chunk per processor; a smaller page
                        // is handled as a single chunk.
                        int taskCount = rawDatas.Count > 25 ? Environment.ProcessorCount : 1;
                        // Example: 100 rows and 8 processors give 12.5, which Math.Round's default
                        // to-even rounding makes 12.
                        int taskSize = (int)Math.Round(1d * rawDatas.Count / taskCount, 0);

                        int remainder = 0;
                        List<RawData>[] taskForAnalysis = new List<RawData>[taskCount];
                         List<Column2RawData>[] column2Arr = new List<Column2RawData>[taskCount];

                        List<RawData> allRawDataForStandardization = new List<RawData>();

                        allRawDataForStandardization.AddRange(rawDatas);

                        for (int i = 0; i < taskCount; i++)
                        {
                            taskForAnalysis[i] = new List<RawData>();
                            column2Arr[i] = new List<Column2RawData>();

                            if (rawDatas.Count > remainder)
                            {
                                // Continuing the example, chunks 0 to 6 take 12 rows each (84),
                                // and the last chunk takes the remaining 16. If the rows run out
                                // early, a chunk takes what is left and later chunks stay empty.
                                taskSize = rawDatas.Count - remainder - taskSize > 0 ? (i == taskCount - 1 ? rawDatas.Count - remainder : taskSize) : rawDatas.Count - remainder;

                                taskForAnalysis[i] = rawDatas.GetRange(remainder, taskSize);
                                remainder += taskSize;
                            }
                        }


                        // Each worker gets its own chunk and its own column2Arr list; only the
                        // save queue is shared.
                        Parallel.For(0, taskCount, ctr =>
                        {
                            StandardizationData(taskForAnalysis[ctr], analyzeRules, conversionAccuracy, DMController.DefinitionsInfo, wordVariations, standardizationSettings, analyseSettings, column2Arr[ctr], regexpTreeForParent, usedFormatForCategorization);
                        });


                        if (CancelationPending)
                        {
                            break;
                        }

                        // Frees the finished page before the next one is fetched.
                        rawDatas.Clear();
                        column2Arr = null;
                        GC.Collect();

                        // The loop ends when a fetched page is empty.
                        rawDatas = dataSource.GetRawDataPage(page++);
                    }
                }
                while (rawDatas.Count > 0);
 
				// Tells the saver no more rows will come; this is also reached after a
				// cancellation break.
				OutputData.StandardSaveData.ProcessingCompletedEvent.Set();
			}
		}

		private void StandardizationData(List<RawData> rawDatas, Dictionary<string, RulesElementForDictionary> rules, int conversionAccuracy, Dictionary<Guid, CategoryInfo> definitionsInfo, Dictionary<string, List<string>> wordWithVariations,
			StandardizationSettings standardizeSettings, CategorizationSettings analyseSettings, List<Column2RawData> column2Values, Dictionary<Guid, RegexpTree> regexpTreeForParent, Guid formatId)
		{
			// Each worker creates its own categorizer and service instances.
			BaseCategorizer categorizer = BaseCategorizer.CreateCategorizer();

			using (IRegexpService regService = ServiceFactory.CreateRegexpService(true))
			{
				using (IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true))
				{
					List<OutputColumnForDescription> outputColumnForDescription = null;

					if (standardizeSettings.GenerateDescriptionColumn)
					{
						using (IOutputColumnService outputColumnService = ServiceFactory.CreateOutputColumnService(true))
						{
							// Description columns are loaded per worker: category columns first,
							// then attribute columns.
							outputColumnForDescription = outputColumnService.GetOutputColumnsForDescription(formatId, true, OutputColumnType.CategoryColumn);
							outputColumnForDescription.AddRange(outputColumnService.GetOutputColumnsForDescription(formatId, true, OutputColumnType.AttributeColumn));
						}
					}

					foreach (var raw in rawDatas)
					{
						if (CancelationPending)
						{
							return;
						}
						else if (!String.IsNullOrEmpty(raw.Data))
						{
							Column2RawData colValue = new Column2RawData(categorizer.Standardize(raw, rules, conversionAccuracy, definitionsInfo, wordWithVariations, definitionService,
								regService, standardizeSettings, analyseSettings, regexpTreeForParent, formatId, outputColumnForDescription, true), raw);

							column2Values.Add(colValue);
							OutputData.StandardSaveData.Enqueue(colValue);
							DoProgressStep();
						}
					}
				}
			}
		}

		private void SaveStandards()
		{
			// The order matters: WaitAny returns the lowest signaled index, so completion wins
			// over new data, and case 0 drains whatever is left.
			ManualResetEvent[] waitHandles = { OutputData.StandardSaveData.ProcessingCompletedEvent, OutputData.StandardSaveData.NewDataAddedEvent };
			
			using (IOutputColumnService outputColumnService = ServiceFactory.CreateOutputColumnService(false))
			{
				// The returned id is stored for later use and passed to every SaveData call.
				var standardId = outputColumnService.BeginStandardization(OutputData.StandardSaveData.FormatId);

				OutputData.Storage.CurrentStandardId = standardId;
				BaseCategorizer categorizer = BaseCategorizer.CreateCategorizer();

				List<Column2RawData> allColumns = new List<Column2RawData>();

				bool processingCompleted = false;
				
				do
				{
					switch (WaitHandle.WaitAny(waitHandles))
					{
						case 0:
							{//processing completed
								processingCompleted = true;

								while (OutputData.StandardSaveData.Count > 0 && !CancelationPending)
								{
									allColumns.Add(OutputData.StandardSaveData.Dequeue());
									if (allColumns.Count >= StandardPacketSize)
									{
										SaveData(standardId, categorizer, allColumns, outputColumnService);
									}
								}
								break;
							}
						case 1:
							{//new data added
								// Resetting before draining means items enqueued during the drain
								// signal the event again and trigger another pass.
								OutputData.StandardSaveData.NewDataAddedEvent.Reset();

								while (OutputData.StandardSaveData.Count > 0)
								{
									allColumns.Add(OutputData.StandardSaveData.Dequeue());
									if (allColumns.Count >= StandardPacketSize)
									{
										// On cancellation, the current packet is left unsaved.
										if (CancelationPending)
										{
											break;
										}

										SaveData(standardId, categorizer, allColumns, outputColumnService);
									}
								}
								break;
							}
					}
				}
				while (!processingCompleted && !CancelationPending);

				// Writes the final packet of fewer than StandardPacketSize rows.
				if (!CancelationPending && allColumns.Count > 0)
				{
					SaveData(standardId, categorizer, allColumns, outputColumnService);
				}
			}
		}

		private void SaveData(Guid standardId, BaseCategorizer categorizer, List<Column2RawData> column2Values, IOutputColumnService outputColumnService)
		{
			DataTable dataTable = categorizer.CreateStandardedView(column2Values, null, OutputSettings.Current.AttributeSeparator, true);
			outputColumnService.SaveStandards(standardId, dataTable);
			// Clearing lets the caller reuse the same list for the next packet.
			column2Values.Clear();
		}
	}
}
