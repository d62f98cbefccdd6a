/*
 * Rebuilds the storage's standards list from the master data. Every standard not marked custom is
 * dropped first. Then each master field column is scanned row by row, and each non-blank cell text
 * is recorded together with an item definition taken from the definition columns of the same row.
 * A repeated text and definition pair raises the Count of the existing standard instead of adding
 * a new one. The public Execute puts the storage and its standards into fields before the private
 * Execute reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BrivoRia.Data.DataStorage;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Collections;
using BrivoRia.Core.Entities;
using BrivoRia.Engine.Tasks;
using BrivoRia.Engine.Attributes;
using BrivoRia.BusinessLayer;
using log4net;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskAttribute("Processing standards")]
    public class ProcessingStandardsTask : BaseTask<ProcessingStandardsTaskData>
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ProcessingStandardsTask));
        private DataStorage storage=null;
        private StandardCollection standards=null;       
     
        protected override TaskWorkResult Execute(ProcessingStandardsTaskData data)
        {
            // Both fields are set here on each run, and the private Execute reads them and nothing
            // else.
            storage = data.Storage;
            standards = data.Storage.Standarts;
            Execute();            
            return new TaskWorkResult();
        }

        private void Execute()
        {
            // Clearing standards...
            Data.Stage = "Clearing standards..";
            // Custom standards survive this step and can later be matched and counted like rebuilt
            // ones. The removal loop runs over the result of FindAll.
            standards.FindAll(s => s.IsCustom == false).ForEach(s => standards.Remove(s));
            
           
            // Creating standards
             Data.Stage = "Reading standards..";                  
             // Cancelling here or later returns without ReportProgress or the progress step, and
             // the standards already removed stay removed.
             if (CancelationPending)
                 return;
             InitProgress(1);
             // Definition columns are ordered highest FieldIndex first. The query is deferred, so
             // it is evaluated again each time it is enumerated below.
             var definitions=storage.MasterData.Fields.FindAll(f => f.ItemDefinition).OrderByDescending(f => f.FieldIndex);
             foreach (var field in storage.MasterData.Fields.FindAll(f => f.IsMasterField))
             {
                 if (CancelationPending) return;
                 // A master field that is also a definition column is turned into standards only
                 // when UseDefinitionNamesForRules is set.
                 if (!field.ItemDefinition || storage.Options.UseDefinitionNamesForRules)
                 {
                     for (var i = 0; i < storage.MasterData.Data.Rows.Count; i++)
                     {
                         if (CancelationPending) return;

                         var text = storage.MasterData.Data.Rows[i][field.FieldIndex].ToString();
                         text = text.Trim();
                         if (!string.IsNullOrEmpty(text))
                         {
                             
                             var itemDefinition = new StringBuilder();
                             // Example: if definition columns at FieldIndex 3 and 5 hold "Pump"
                             // and "Valve", joining gives "Valve Pump" and the other branch gives
                             // just "Valve". Blank cells are skipped either way, and a row with
                             // none gives an empty definition.
                             if (storage.Options.JoinDefinitionNames)
                             {
                                 foreach (var idefField in definitions)
                                 {
                                     var curDef = GetCurDef(storage.MasterData, i, idefField);
                                     if (curDef != null)
                                     {
                                         if (itemDefinition.Length > 0)
                                             itemDefinition.Append(" ");
                                         itemDefinition.Append(curDef);
                                     }
                                 }
                             }
                             else
                             {
                                 foreach (var idefField in definitions.OrderByDescending(f => f.FieldIndex))
                                 {
                                     var curDef = GetCurDef(storage.MasterData, i, idefField);
                                     if (curDef != null)
                                     {
                                         itemDefinition.Append(curDef);
                                         break;
                                     }
                                 }
                             }
                             // A standard is identified by both text and definition, so the same
                             // text under two definitions becomes two separately counted
                             // standards.
                             var standart = standards.Find(s => s.Text == text && s.ItemDefinition == itemDefinition.ToString());
                             if (standart != null)
                                 standart.Count += 1;
                             else
                                 standards.Add(new Core.Entities.Standard(text, itemDefinition.ToString(), field));
                         }
                     }
                 }
             }
            ReportProgress();
            DoProgressStep();
        }

        /// <summary>
        /// Returns the trimmed cell at the given row and definition column, or null when it is
        /// blank so callers can skip it.
        /// </summary>
        private string GetCurDef(DataSource source, int recurdIndex, ImportField itemDefinitionField)
        {
            var itemDefinition = source.Data.Rows[recurdIndex][itemDefinitionField.FieldIndex].ToString().Trim();
            if (string.IsNullOrEmpty(itemDefinition))
                return null;
            return itemDefinition;
        }
        
    }

    [EngineTaskDataAttribute("Processing standards")]
    public class ProcessingStandardsTaskData
    {
        public DataStorage Storage
        {
            get;
            private set;
        }

        public ProcessingStandardsTaskData(DataStorage storage)
        {
            Storage = storage;
        }
    }
}
