/*
 * Rewrites each cell named in the storage's compress options with its compressed string, in place
 * in the CompressedData table. Each option's value is passed to StringCompressor together with the
 * global options. The letter count comes from a per-column override when one exists.
 */
using System.Data;
using BrivoRia.Compressor;
using BrivoRia.Data.DataStorage;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Compressing")]
    internal class CompressingTask : BaseTask<CompressingTaskData>
    {
        /// <summary>
        /// Set from the task data at the start of Execute and read by CompressData.
        /// </summary>
        private DataStorage storage;

        protected override TaskWorkResult Execute(CompressingTaskData data)
        {
            storage = data.Storage;
            CompressData();
            return TaskWorkResult.Empty;
        }

        private void CompressData()
        {
            // Nothing is done, and no progress is set up, when either the table or the options are
            // missing.
            if (storage.CompressedData == null || storage.CompressOptions == null)
            {
                return;
            }

            Data.Stage = "Compressing..";
            // One step per cell touched, so 100 rows and 3 options give 300 steps.
            InitProgress(storage.CompressedData.Rows.Count*storage.CompressOptions.Count);

            foreach (DataRow compressedData in storage.CompressedData.Rows)
            {
                foreach (var option in storage.CompressOptions)
                {
                    // A column's entry in CountLettersForColumns takes precedence over the global
                    // CountLetters. A DBNull cell reaches the compressor as an empty string, since
                    // DBNull.ToString returns one.
                    compressedData[option.Key] = StringCompressor.CompressString(option.Value,
                                                                                 compressedData[option.Key].ToString(),
                                                                                 DMController.Storage.Options.
                                                                                     IsMultifunctionSelect,
                                                                                 storage.CountLettersForColumns.ContainsKey(option.Key)
                                                                                       ? storage.CountLettersForColumns[option.Key]
                                                                                       : DMController.Storage.Options.
                                                                                                          CountLetters,
                                                                                 DMController.Storage.Options.
                                                                                     CountFirstLetters);
                    DoProgressStep();
                }
            }
        }
    }

    [EngineTaskData("Compressing")]
    internal class CompressingTaskData
    {
        public DataStorage Storage { get; private set; }

        public CompressingTaskData(DataStorage storage)
        {
            Storage = storage;
        }
    }
}
