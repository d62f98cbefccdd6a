/*
 * Finds the category of each product item and turns its matches into output values, hierarchies
 * and tables. The factory picks a subclass from the analysis settings, and each subclass supplies
 * the scoring through CalculateBestDefinition. BeginAnalyzeAsync runs a batch on a worker thread
 * through a stored delegate, and EndAnalyzeAsync later waits on the stored operation. Standardize
 * scores an item again and maps its matched rules to named output columns, CreateStandardedView
 * flattens those values into a DataTable, and Approve chains both and hands the table to the
 * output column service. The hierarchy builders share the uiId counter, and Standardize reuses
 * attributeDefaultValues across calls, so both fields hold state between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Analysis.Objects;
using BrivoRia.Converter;
using BrivoRia.Core.Async;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Trees;
using BrivoRia.Storage.MsSqlStorage;
using log4net;
using AttributeDefaultValue = BrivoRia.Storage.Entities.AttributeDefaultValue;
using OutputColumn = BrivoRia.Core.Entities.Data.OutputColumn;

namespace BrivoRia.Analysis.Categorization
{
    /// <summary>
    /// Finds the category of product descriptions, builds the hierarchy of a description's matches
    /// and turns the matches into output column values. The settings choose the categorizer.
    /// </summary>
    public abstract class BaseCategorizer
    {
        /// <summary>
        /// Logs exceptions from the analysis worker, and conversion failures at debug level.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(BaseCategorizer));

        /// <summary>
        /// Prefix of the output columns that every row of a category shares.
        /// </summary>
        private const string CommonColumnFormat = "[CMN:Category {0}]";
        /// <summary>
        /// Name of the generated description column; it gets order int.MaxValue, so it sorts last
        /// in the view.
        /// </summary>
        private const string DescriptionColumnName = "Description";
        /// <summary>
        /// A Guid-typed column, added to the view only when addProductItemId is true.
        /// </summary>
        private const string ProductItemIdColumnName = "ProductItemId";

        /// <summary>
        /// Holds the most recently started analysis so EndAnalyzeAsync can wait on it; each
        /// BeginAnalyzeAsync call overwrites it.
        /// </summary>
        private CalculateScoreAsync analyzeOperation;
        /// <summary>
        /// Kept in a field so the completion callback can call EndInvoke on the delegate that was
        /// started.
        /// </summary>
        private Func<List<RawData>, bool> analyzeWork;
        /// <summary>
        /// Running id for hierarchy nodes. BuildHierarchyByData resets it to 0, while
        /// BuildDefinitionlessHierarchy and AddPatternParts continue from its current value.
        /// </summary>
        private int uiId;
        /// <summary>
        /// Filled on the first Standardize call that uses default values, for that call's best
        /// definition. Later calls reuse the list and filter it by their own best definition id.
        /// </summary>
        private List<AttributeDefaultValue> attributeDefaultValues;

        protected BaseCategorizer()
        {
        }

        #region Factory

        /// <summary>
        /// Reads AnalyseSettings.Current on each call, so a change of the setting affects only
        /// categorizers created after it.
        /// </summary>
        public static BaseCategorizer CreateCategorizer()
        {
            if (AnalyseSettings.Current.EasyCategorization)
            {
                return new EasyCategorizer();
            }
            return new FullCategorizer();
        }

        /// <summary>
        /// Returns a new instance on each call, so Approve can switch off the description column
        /// without touching anyone else's settings.
        /// </summary>
        public static StandardizationSettings GetApproveSettings()
        {
            return new StandardizationSettings();
        }

        #endregion

        #region Abstract members

        /// <summary>
        /// Subclasses return the candidate categories with their rule matches for the given
        /// parameters.
        /// </summary>
        public abstract Dictionary<CategoryScore, List<ProductDefinitionScore>> GetDefinition2RulesList(CalculateScoreAsync operation, Dictionary<Guid, RegexpTree> regexpTreeForParent, BestDefinitionParameters parameters);

        /// <summary>
        /// Returns the best category or null. Both out dictionaries may come back null, and callers
        /// substitute empty ones. operation is null when called from Standardize.
        /// </summary>
        protected abstract ProductItemBestDefinition CalculateBestDefinition(CalculateScoreAsync operation,
                                                                BestDefinitionParameters parameters,
                                                                out Dictionary<CategoryScore, List<ProductDefinitionScore>> defList,
                                                                out Dictionary<CategoryScore, List<ProductDefinitionScore>> allMatchesList,
                                                                Guid? formatId = null,
                                                                Dictionary<Guid, RegexpTree> regexpTreeForParent = null);

        /// <summary>
        /// Subclasses build the node tree for one item; BuildHierarchyByData and
        /// BuildDefinitionlessHierarchy are the shared helpers for this.
        /// </summary>
        public abstract HierarchyCollection BuildHierarchy(Definition definition, Guid productItemId, string strForAnalyse, CategorizationSettings settings, Guid? prefferedDefinitionId, Dictionary<Guid, CategoryInfo> definitionsInfo, Dictionary<Guid, RegexpTree> regexpTreeForParent);

        #endregion

        #region Analyze

        /// <summary>
        /// Finds the best category of each item on a worker thread. The callback gets each item as
        /// it is done (IntermediateResult) and then the completion.
        /// </summary>
        public IAsyncOperation<bool, ProgressChangedEventArgs> BeginAnalyzeAsync(List<RawData> rawDatas,
            Dictionary<string, RulesElementForDictionary> analyzeRules, bool calculateMatchedText,
            AsyncOperationCompleted<bool, ProgressChangedEventArgs> callback, CategorizationSettings settings,
            Dictionary<Guid, RegexpTree> regexpTreeForParent, Dictionary<Guid, CategoryInfo> definitionsInfo,
            bool approve = false, bool runValueModifier = false, bool skipCheckActualDefinition = false, bool saveStandardValue = false)
        {
            // aux is given to the operation first and receives the delegate's IAsyncResult once
            // the work has started.
            var aux = new OperationAux();
            var operation = new CalculateScoreAsync(callback, null, aux);
            // Stored before the work starts, so EndAnalyzeAsync can wait as soon as this method
            // returns.
            analyzeOperation = operation;

            // One definition service serves the whole batch. The using block disposes it when the
            // loop ends, and also on the early return after a cancel.
            analyzeWork = items =>
            {
                IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true);
                using (definitionService)
                {
                    for (int index = 0; index < items.Count; index++)
                    {
                        // Cancellation is checked before each item. Returning false makes the
                        // completion report the batch as not completed.
                        if (operation.IsCanceled)
                        {
                            return false;
                        }

                        RawData rawData = items[index];
                        // Items whose category is already current are skipped unless
                        // skipCheckActualDefinition is set. Skipped items send no intermediate
                        // result.
                        if (!skipCheckActualDefinition && rawData.IsDefinitionActual)
                        {
                            continue;
                        }

                        AnalyzeItem(operation, rawData, analyzeRules, calculateMatchedText, settings, regexpTreeForParent,
                            definitionsInfo, saveStandardValue, definitionService);

                        // Integer percent of the items handled so far. For example, the 3rd of 8
                        // items gives 3*100/8 = 37, and the last item always gives 100.
                        operation.SetIntermidiateResult(rawData, (index + 1) * 100 / items.Count);
                    }
                }
                return true;
            };

            // The delegate's BeginInvoke runs the work on a pool thread. The lambda below runs
            // when the work ends, whether it finished, was canceled or threw.
            aux.AsyncResult = analyzeWork.BeginInvoke(rawDatas, result =>
            {
                Exception error = null;
                bool completed = false;
                try
                {
                    // EndInvoke rethrows any exception from the work. completed then stays false,
                    // and the exception is logged and passed on.
                    completed = analyzeWork.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    error = ex;
                }
                // Called on every path, so anyone waiting on the operation's handle is always
                // released.
                operation.SetAsCompleted(completed, error);
            }, null);

            return operation;
        }

        /// <summary>
        /// Waits for the running analysis to end.
        /// </summary>
        public void EndAnalyzeAsync()
        {
            // The field is read once into a local, and the wait uses that copy.
            var operation = analyzeOperation;
            if (operation != null && !operation.IsCompleted)
            {
                // Blocks the calling thread until the worker calls SetAsCompleted.
                operation.AsyncWaitHandle.WaitOne();
            }
            // Cleared even when nothing was running, so a later call has nothing to wait on.
            analyzeOperation = null;
        }

        private void AnalyzeItem(CalculateScoreAsync operation, RawData rawData, Dictionary<string, RulesElementForDictionary> analyzeRules,
            bool calculateMatchedText, CategorizationSettings settings, Dictionary<Guid, RegexpTree> regexpTreeForParent,
            Dictionary<Guid, CategoryInfo> definitionsInfo, bool saveStandardValue, IDefinitionService definitionService)
        {
            // A null Data is scored as an empty string. The product item is updated only when
            // saveStandardValue is set.
            var parameters = new BestDefinitionParameters
            {
                DefinitionService = definitionService,
                AnalyzeRules = analyzeRules,
                CurrentString = rawData.Data ?? string.Empty,
                DefinitionsInfo = definitionsInfo,
                Settings = settings,
                ProductItemId = rawData.ProductItemId,
                PrefferedDefinitionId = rawData.PreferredDefinitionId,
                CurrentDefinitionId = rawData.BestDefinitionId,
                UpdateProductItem = saveStandardValue,
                ReturnMatches = true
            };

            Dictionary<CategoryScore, List<ProductDefinitionScore>> defList;
            Dictionary<CategoryScore, List<ProductDefinitionScore>> allMatchesList;
            ProductItemBestDefinition best = CalculateBestDefinition(operation, parameters, out defList, out allMatchesList, null, regexpTreeForParent);

            // A null defList becomes empty, and a null allMatchesList falls back to defList, so
            // the code below never sees null dictionaries.
            defList = defList ?? new Dictionary<CategoryScore, List<ProductDefinitionScore>>();
            allMatchesList = allMatchesList ?? defList;

            // With no category, every result field is cleared so values from an earlier run do not
            // remain.
            if (best == null)
            {
                rawData.BestDefinitionId = null;
                rawData.BestDefinition = null;
                rawData.BestScore = 0;
                rawData.DefinitionCount = 0;
                rawData.Definitions = null;
                rawData.GalbeRelBestScore = 0;
            }
            else
            {
                rawData.BestDefinitionId = best.BestDefinitionId;
                rawData.BestDefinition = best.BestDefinitionName;
                rawData.BestScore = best.BestScore;
                rawData.DefinitionCount = best.DefinitionCount;
                rawData.Definitions = best.Definitions;
                rawData.GalbeRelBestScore = best.GalbeRelBestScore;
            }

            foreach (var category in defList.Keys)
            {
                // Flags each candidate category: the best one, and the one the item prefers (these
                // may differ).
                category.IsBest = best != null && category.DefinitionId == best.BestDefinitionId;
                category.IsPreffered = rawData.PreferredDefinitionId == category.DefinitionId;
            }

            rawData.RawCategories = defList.Keys.ToList();
            rawData.AllMatches = allMatchesList;
            // Applied matches are only the candidates whose definition is the best one.
            rawData.AppliedMatches = best == null
                ? new Dictionary<CategoryScore, List<ProductDefinitionScore>>()
                : defList.Where(d => d.Key.DefinitionId == best.BestDefinitionId).ToDictionary(d => d.Key, d => d.Value);
            // When the best category has no entry in defList, its matches come from best.Matches
            // under a CategoryScore built from definitionsInfo.
            if (best != null && best.Matches != null && rawData.AppliedMatches.Count == 0 && definitionsInfo != null && definitionsInfo.ContainsKey(best.BestDefinitionId))
            {
                rawData.AppliedMatches.Add(new CategoryScore(definitionsInfo[best.BestDefinitionId]) { IsBest = true }, best.Matches);
            }
            rawData.IsDefinitionMatch = best != null;
            // Marks the item as current, so the next batch skips it unless
            // skipCheckActualDefinition is set; RuleHash records the session's rules at this
            // moment.
            rawData.IsDefinitionActual = true;
            rawData.RuleHash = Session.Current.RuleHash;

            if (calculateMatchedText)
            {
                // Matches of every applied category are merged before the uncovered parts are
                // computed.
                var matches = rawData.AppliedMatches.Values.SelectMany(m => m).ToList();
                rawData.NotMatchedText = GetNotMatchedText(rawData.Data, matches);
                rawData.NeedShowColoredText = true;
            }
        }

        /// <summary>
        /// The parts of the text that no match covers, keyed by their start position.
        /// </summary>
        private static List<KeyValuePair<int, string>> GetNotMatchedText(string text, List<ProductDefinitionScore> matches)
        {
            var result = new List<KeyValuePair<int, string>>();
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }

            // One flag per character. A match covers the range [StartPos, FinishPos), clamped to
            // the text, so out-of-range positions are ignored.
            bool[] covered = new bool[text.Length];
            foreach (var match in matches)
            {
                for (int i = Math.Max(0, match.StartPos); i < Math.Min(text.Length, match.FinishPos); i++)
                {
                    covered[i] = true;
                }
            }

            int start = -1;
            // The loop runs one step past the end, where free is false, so a gap reaching the end
            // of the text is closed. For example, in "abc def" with one match 0..3, i = 7 closes
            // the gap " def", which is stored with key 3. A gap of only whitespace, such as the
            // space between two matches, is dropped.
            for (int i = 0; i <= text.Length; i++)
            {
                bool free = i < text.Length && !covered[i];
                if (free && start < 0)
                {
                    start = i;
                }
                else if (!free && start >= 0)
                {
                    string part = text.Substring(start, i - start);
                    if (!string.IsNullOrWhiteSpace(part))
                    {
                        result.Add(new KeyValuePair<int, string>(start, part));
                    }
                    start = -1;
                }
            }
            return result;
        }

        #endregion

        #region Approve and standardize

        /// <summary>
        /// Standardizes one item with the given rules and stores its values as approved output.
        /// </summary>
        public void Approve(RawData rawData, Dictionary<string, RulesElementForDictionary> rules, Dictionary<Guid, RegexpTree> regexpTreeForParent,
            int conversionAccuracy, Dictionary<Guid, CategoryInfo> definitionsInfo)
        {
            StandardizationSettings standardSettings = GetApproveSettings();
            // Approved output never carries the generated description column.
            standardSettings.GenerateDescriptionColumn = false;

            // Both services stay open for the whole standardization and are disposed in reverse
            // order.
            IRegexpService regexpService = ServiceFactory.CreateRegexpService(true);
            using (regexpService)
            {
                IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true);
                using (definitionService)
                {
                    // Default categorization settings are used, and no word variations are passed,
                    // so no variations are added; formatId keeps its default.
                    Dictionary<OutputColumn, List<string>> values = Standardize(rawData, rules, conversionAccuracy, definitionsInfo, null,
                        definitionService, regexpService, standardSettings, new CategorizationSettings(), regexpTreeForParent);

                    // outputColumns is null, so the view takes exactly the columns this item
                    // produced, plus its product item id.
                    DataTable view = CreateStandardedView(new List<Column2RawData> { new Column2RawData(values, rawData) }, null,
                        standardSettings.AttributeSeparator, true);

                    IOutputColumnService outputColumnService = ServiceFactory.CreateOutputColumnService(false);
                    using (outputColumnService)
                    {
                        outputColumnService.ApproveToOutput(new Dictionary<RawData, DataTable> { { rawData, view } });
                    }
                }
            }
        }

        /// <summary>
        /// Output column values of one item: each matched rule of its best category gives its
        /// output (the rule's output form, else the matched text, converted when the rule says so)
        /// to the column of its attribute, with the word's variations when the settings ask for
        /// them; attributes left without a value take their default value when the settings say so.
        /// </summary>
        public Dictionary<OutputColumn, List<string>> Standardize(RawData rawData, Dictionary<string, RulesElementForDictionary> rules,
            int conversionAccuracy, Dictionary<Guid, CategoryInfo> definitionsInfo, Dictionary<string, List<string>> wordWithVariations,
            IDefinitionService definitionService, IRegexpService regexpService, StandardizationSettings standardizeSettings,
            CategorizationSettings analyseSettings, Dictionary<Guid, RegexpTree> regexpTreeForParent, Guid? formatId = null,
            List<OutputColumnForDescription> outputColumnsForDescription = null, bool addCategoryColumns = false)
        {
            // columns maps each name to its single OutputColumn. GetColumnValues keeps it in step
            // with result, so values from different rules with the same column name land in one
            // list.
            var result = new Dictionary<OutputColumn, List<string>>();
            var columns = new Dictionary<string, OutputColumn>();

            var parameters = new BestDefinitionParameters
            {
                DefinitionService = definitionService,
                AnalyzeRules = rules,
                CurrentString = rawData.Data ?? string.Empty,
                DefinitionsInfo = definitionsInfo,
                Settings = analyseSettings,
                ProductItemId = rawData.ProductItemId,
                PrefferedDefinitionId = rawData.PreferredDefinitionId,
                CurrentDefinitionId = rawData.BestDefinitionId,
                UpdateProductItem = false,
                ReturnMatches = true
            };

            Dictionary<CategoryScore, List<ProductDefinitionScore>> defList;
            Dictionary<CategoryScore, List<ProductDefinitionScore>> allMatchesList;
            // Scores the item again with no async operation; UpdateProductItem was set to false
            // above.
            ProductItemBestDefinition best = CalculateBestDefinition(null, parameters, out defList, out allMatchesList, formatId, regexpTreeForParent);
            // With no category the result stays empty, so no default values, category columns or
            // description are added either.
            if (best == null)
            {
                return result;
            }

            // The categorizer's own matches carry the rules' output form and conversion; the
            // service's matches stand in when it found none.
            List<ProductDefinitionScore> matches = defList?.Where(d => d.Key.DefinitionId == best.BestDefinitionId).SelectMany(d => d.Value).ToList();
            // Falls back to best.Matches when defList is null or has nothing for the best
            // category.
            if (matches == null || matches.Count == 0)
            {
                matches = best.Matches;
            }

            var propertiesWithValue = new HashSet<Guid>();

            // Matches are handled in text order, so with OneValuePerAttribute the value found
            // first in the text wins.
            foreach (var match in (matches ?? new List<ProductDefinitionScore>()).OrderBy(m => m.StartPos))
            {
                StandardizationRule rule = match.Rule;
                if (rule == null || rule.IsExclude)
                {
                    continue;
                }
                // A rule bound to another category is skipped; a rule with an empty DefinitionId
                // applies to any category.
                if (rule.DefinitionId != Guid.Empty && rule.DefinitionId != best.BestDefinitionId)
                {
                    continue;
                }

                // The column is the rule's Output name, or else its property name; a rule with
                // neither gives no value.
                string columnName = !string.IsNullOrEmpty(rule.Output) ? rule.Output : rule.PropertyName;
                if (string.IsNullOrEmpty(columnName))
                {
                    continue;
                }

                // A fixed output form replaces the matched text. Either one then goes through the
                // unit conversion when the rule has one.
                string value = !string.IsNullOrEmpty(rule.OutputFormat) ? rule.OutputFormat : match.Regexp;
                value = ApplyConversion(value, rule.Conversion, conversionAccuracy, standardizeSettings.CustomDecimalFormatDelimeter);
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }

                // The rule's Order is used only when this call creates the column; later rules on
                // the same column leave its order as it is.
                List<string> values = GetColumnValues(result, columns, columnName, rule.Order);
                if (standardizeSettings.OneValuePerAttribute && values.Count > 0)
                {
                    continue;
                }
                // A value already in the column is not added twice, but the attribute still counts
                // as filled for the default values below.
                if (!values.Contains(value))
                {
                    values.Add(value);
                }
                propertiesWithValue.Add(rule.PropertyId);

                // A vocabulary word brings all its variations, or only the one found in the text.
                List<string> variations;
                // The variations are looked up by the final value, after output form and
                // conversion. In the filter, && binds tighter than ||: IncludeAllWords adds every
                // missing variation, while IncludeOnlyMatchedWord adds only the variation equal,
                // ignoring case, to the text found.
                if (standardizeSettings.GenerateVocabularyWords && !standardizeSettings.OneValuePerAttribute && wordWithVariations != null
                    && rule.Type == RuleMatchType.VocabularyWord && wordWithVariations.TryGetValue(value, out variations))
                {
                    foreach (string variation in variations.Where(v => !values.Contains(v) &&
                        (standardizeSettings.ExportWordVariationsMode == ExportWordVariationsMode.IncludeAllWords ||
                         standardizeSettings.ExportWordVariationsMode == ExportWordVariationsMode.IncludeOnlyMatchedWord &&
                         string.Equals(v, match.Regexp, StringComparison.OrdinalIgnoreCase))).ToList())
                    {
                        values.Add(variation);
                    }
                }
            }

            if (standardizeSettings.UseAttributeDefaultValue)
            {
                // Default values take no part in choosing the category.
                attributeDefaultValues = attributeDefaultValues ?? definitionService.GetAttributeDefaultValues(best.BestDefinitionId);
                // A default fills only an attribute that no matched rule filled: AttributeId is
                // compared with the rules' PropertyId. Its column is created with order 0.
                foreach (var defaultValue in attributeDefaultValues.Where(d => d.DefinitionId == best.BestDefinitionId &&
                    !string.IsNullOrEmpty(d.DefaultValue) && !propertiesWithValue.Contains(d.AttributeId)))
                {
                    List<string> values = GetColumnValues(result, columns, defaultValue.PropertyName, 0);
                    if (!values.Contains(defaultValue.DefaultValue))
                    {
                        values.Add(defaultValue.DefaultValue);
                    }
                }
            }

            // One column per level of the category path. For example, the path ["Tools", "Drills"]
            // gives "[CMN:Category 1]" = Tools with order -2 and "[CMN:Category 2]" = Drills with
            // order -1. The negative orders sort these columns before the rule columns in the
            // view.
            if (addCategoryColumns && definitionsInfo != null && definitionsInfo.ContainsKey(best.BestDefinitionId))
            {
                string[] path = definitionsInfo[best.BestDefinitionId].CategoryPathArray;
                for (int level = 0; level < path.Length; level++)
                {
                    GetColumnValues(result, columns, string.Format(CommonColumnFormat, level + 1), -path.Length + level).Add(path[level]);
                }
            }

            // Only columns created in this call can take part. Their values are taken in
            // OrderInDescription order and all joined with single spaces.
            if (standardizeSettings.GenerateDescriptionColumn && outputColumnsForDescription != null)
            {
                var parts = outputColumnsForDescription
                    .Where(c => c.UseInDescription && columns.ContainsKey(c.OutputColumnName))
                    .OrderBy(c => c.OrderInDescription)
                    .SelectMany(c => result[columns[c.OutputColumnName]])
                    .ToList();
                if (parts.Count > 0)
                {
                    string description = string.Join(" ", parts);
                    if (standardizeSettings.CapitalizeDetailedDescription)
                    {
                        description = description.ToUpper();
                    }
                    // The order int.MaxValue puts the description after every other column in the
                    // view.
                    GetColumnValues(result, columns, DescriptionColumnName, int.MaxValue).Add(description);
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the column and its empty list on first use of a name, then returns that same
        /// list, so callers add values to it directly.
        /// </summary>
        private static List<string> GetColumnValues(Dictionary<OutputColumn, List<string>> result, Dictionary<string, OutputColumn> columns, string columnName, int order)
        {
            OutputColumn column;
            if (!columns.TryGetValue(columnName, out column))
            {
                column = new OutputColumn(columnName, columnName, order);
                columns.Add(columnName, column);
                result.Add(column, new List<string>());
            }
            return result[column];
        }

        private static string ApplyConversion(string value, string conversion, int conversionAccuracy, char decimalSeparator)
        {
            // A value with no conversion, or a blank value, is returned unchanged.
            if (string.IsNullOrEmpty(conversion) || string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            try
            {
                Unit unit = UnitConverter.Convert(value, new UnitConversion(conversion));
                // The clone is writable, so the decimal separator can be changed without altering
                // the current culture.
                NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                // '\0' keeps the culture's own decimal separator.
                if (decimalSeparator != '\0')
                {
                    format.NumberDecimalSeparator = decimalSeparator.ToString();
                }
                // For example, a value of 2.54678 with accuracy 2 and separator ',' gives "2,55"
                // followed by a space and the unit symbol. Math.Round rounds midpoints to even. An
                // accuracy outside 0..15 throws, and the catch below then keeps the original
                // value.
                return Math.Round(unit.Value, conversionAccuracy).ToString(format) + " " + unit.Descriptior.UnitSymbol;
            }
            catch (Exception ex)
            {
                // A value the conversion cannot read is kept as it is.
                log.Debug(ex.Message);
                return value;
            }
        }

        /// <summary>
        /// One row per item: the item id (when asked) and one text column per output column, its
        /// values joined by the separator. Null outputColumns takes every column of the items.
        /// </summary>
        public DataTable CreateStandardedView(List<Column2RawData> column2Values, List<OutputColumn> outputColumns, char attributeSeparator, bool addProductItemId)
        {
            var table = new DataTable();
            if (addProductItemId)
            {
                table.Columns.Add(ProductItemIdColumnName, typeof(Guid));
            }

            // With no given list, the columns are all keys of every item. Repeated names are added
            // once, because of the Contains check below.
            IEnumerable<OutputColumn> allColumns = outputColumns ?? column2Values
                .Where(c => c.Column2Value != null)
                .SelectMany(c => c.Column2Value.Keys);
            // Sorted by Order, then Name: category columns (negative orders) come first and the
            // description (int.MaxValue) comes last.
            foreach (var column in allColumns.OrderBy(c => c.Order).ThenBy(c => c.Name))
            {
                if (!table.Columns.Contains(column.Name))
                {
                    table.Columns.Add(column.Name, typeof(string));
                }
            }

            string separator = attributeSeparator.ToString();
            foreach (var item in column2Values)
            {
                // Cells without values stay DBNull, as does the id when an item has no RawData.
                DataRow row = table.NewRow();
                if (addProductItemId && item.RawData != null)
                {
                    row[ProductItemIdColumnName] = item.RawData.ProductItemId;
                }
                if (item.Column2Value != null)
                {
                    foreach (var pair in item.Column2Value)
                    {
                        // Values for columns not in the table are dropped, which can happen when
                        // outputColumns is given; empty lists leave the cell DBNull.
                        if (table.Columns.Contains(pair.Key.Name) && pair.Value != null && pair.Value.Count > 0)
                        {
                            // For example, ["10 mm", "12 mm"] with ';' becomes "10 mm;12 mm".
                            row[pair.Key.Name] = string.Join(separator, pair.Value);
                        }
                    }
                }
                table.Rows.Add(row);
            }
            return table;
        }

        #endregion

        #region Matches and hierarchy

        /// <summary>
        /// Of two matches that overlap, the longer one stays (the earlier one on equal length);
        /// the other is marked crossed and removed.
        /// </summary>
        protected void RemoveCrossedMatches(List<ProductDefinitionScore> matchesList)
        {
            // Longest first and then leftmost, so each kept match is never shorter than a later
            // one it blocks.
            var ordered = matchesList.OrderByDescending(m => m.Length).ThenBy(m => m.StartPos).ToList();
            var kept = new List<ProductDefinitionScore>();
            foreach (var match in ordered)
            {
                // Ranges are half-open. A kept 0..10 crosses 5..8, but not 10..14, because 10 < 10
                // is false. A match with exactly the same start and length as a kept one is not
                // crossed, so duplicates of one span both stay.
                bool crossed = kept.Any(k => match.StartPos < k.FinishPos && k.StartPos < match.FinishPos &&
                                             !(k.StartPos == match.StartPos && k.Length == match.Length));
                match.IsCross = crossed;
                if (!crossed)
                {
                    kept.Add(match);
                }
            }
            // IsCross is also reset to false on every kept match, and the list is changed in
            // place.
            matchesList.RemoveAll(m => m.IsCross);
        }

        /// <summary>
        /// Hierarchy of an item without a category: one node per word of the text.
        /// </summary>
        protected void BuildDefinitionlessHierarchy(string strForAnalyse, Guid productItemId, HierarchyCollection hierarchyCollection)
        {
            // Empty or null text adds no nodes.
            if (string.IsNullOrEmpty(strForAnalyse))
            {
                return;
            }

            // Each character of the setting is one separator.
            char[] separators = AnalyseSettings.Current.WordsSeparators.ToCharArray();
            int position = 0;
            int wordIndex = 0;
            // Empty pieces from adjacent separators get no node and no word index, but still move
            // the position on by one.
            foreach (var word in strForAnalyse.Split(separators))
            {
                if (word.Length > 0)
                {
                    var node = new WordNode(productItemId, Guid.Empty, word)
                    {
                        UiId = ++uiId,
                        StartPosition = position,
                        RealPosition = position,
                        WordIndex = wordIndex,
                        Index = wordIndex
                    };
                    hierarchyCollection.Add(node);
                    wordIndex++;
                }
                // Assumes each separator is one character. For example, "ab  cd" split on spaces
                // gives "ab" at 0, an empty piece, then "cd" at 4, which matches its real index.
                position += word.Length + 1;
            }
        }

        /// <summary>
        /// Hierarchy of an item in a category: the category, its attributes, and under each
        /// attribute the rules (words and patterns) that matched the text, with the parts of a
        /// pattern's match under the pattern.
        /// </summary>
        public HierarchyCollection BuildHierarchyByData(IDefinitionService definitionService, Guid definitionId, string definitionName,
            Guid productItemId, string strForAnalyse, List<ProductDefinitionScore> matches, Dictionary<Guid, PropertyInfo> properties,
            Dictionary<Guid, RegexpTree> regexpTreeForParent)
        {
            var hierarchy = new HierarchyCollection();
            // Ids restart for each hierarchy, so the category node is always 1.
            uiId = 0;

            var definitionNode = new DefinitionNode(++uiId, definitionId, Guid.Empty, definitionName);
            hierarchy.Add(definitionNode);

            // A given property map is used instead of asking the service.
            List<PropertyInfo> propertyList = properties != null
                ? properties.Values.ToList()
                : definitionService.GetPropertyListForDefinition(definitionId);

            var propertyNodes = new Dictionary<Guid, PropertyNode>();
            // Null entries and repeated property ids are skipped, so each attribute has one node.
            foreach (var property in (propertyList ?? new List<PropertyInfo>()).Where(p => p != null))
            {
                if (propertyNodes.ContainsKey(property.PropertyId))
                {
                    continue;
                }
                var propertyNode = new PropertyNode(++uiId, property.PropertyId, Guid.Empty, property.Name)
                {
                    IsRequired = property.IsRequired,
                    Weight = property.Weight,
                    UiParentNodeId = definitionNode.UiId,
                    DbParentNodeId = definitionId
                };
                propertyNode.Parent = definitionNode;
                propertyNodes.Add(property.PropertyId, propertyNode);
                hierarchy.Add(propertyNode);
            }

            // Matches with no rule are skipped, and the rest are added in text order.
            foreach (var match in (matches ?? new List<ProductDefinitionScore>()).Where(m => m.Rule != null).OrderBy(m => m.StartPos))
            {
                StandardizationRule rule = match.Rule;
                PropertyNode propertyNode;
                // An attribute that is only known from a rule gets its node here, named by
                // PropertyName or else Output.
                if (!propertyNodes.TryGetValue(rule.PropertyId, out propertyNode))
                {
                    propertyNode = new PropertyNode(++uiId, rule.PropertyId, Guid.Empty, rule.PropertyName ?? rule.Output)
                    {
                        IsRequired = rule.IsRequired,
                        Weight = rule.PropertyWeight,
                        UiParentNodeId = definitionNode.UiId,
                        DbParentNodeId = definitionId
                    };
                    propertyNode.Parent = definitionNode;
                    propertyNodes.Add(rule.PropertyId, propertyNode);
                    hierarchy.Add(propertyNode);
                }

                RegexpTree tree = null;
                // A rule counts as a pattern when regexpTreeForParent has a tree for its InputId.
                bool isPattern = regexpTreeForParent != null && regexpTreeForParent.TryGetValue(rule.InputId, out tree);
                BaseNode ruleNode;
                // Patterns and any rule other than a vocabulary word get a RegexpNode; only a
                // vocabulary word without a tree becomes a WordNode directly under the attribute.
                if (isPattern || rule.Type != RuleMatchType.VocabularyWord)
                {
                    ruleNode = new RegexpNode(++uiId, rule.InputId, rule.InputId, rule.Output ?? match.Regexp);
                }
                else
                {
                    ruleNode = new WordNode(++uiId, rule.InputId, rule.InputId, match.Regexp) { ProductItemId = productItemId, RealPosition = match.StartPos };
                }
                ruleNode.StartPosition = match.StartPos;
                ruleNode.UiParentNodeId = propertyNode.UiId;
                ruleNode.DbParentNodeId = rule.PropertyId;
                ruleNode.Conversion = rule.Conversion;
                ruleNode.Output = rule.OutputFormat;
                ruleNode.Parent = propertyNode;
                hierarchy.Add(ruleNode);

                // Under a RegexpNode, the matched text becomes a child word node, followed by the
                // pattern's parts when a tree exists.
                if (ruleNode is RegexpNode)
                {
                    var valueNode = new WordNode(++uiId, Guid.Empty, rule.InputId, match.Regexp)
                    {
                        ProductItemId = productItemId,
                        StartPosition = match.StartPos,
                        RealPosition = match.StartPos,
                        UiParentNodeId = ruleNode.UiId,
                        DbParentNodeId = rule.InputId
                    };
                    valueNode.Parent = ruleNode;
                    hierarchy.Add(valueNode);

                    if (tree != null && tree.Root != null && !string.IsNullOrEmpty(match.Regexp))
                    {
                        AddPatternParts(hierarchy, ruleNode, tree.Root, match.Regexp, match.StartPos, productItemId);
                    }
                }
            }

            return hierarchy;
        }

        private void AddPatternParts(HierarchyCollection hierarchy, IHierarchyNode parentNode, RegexTreeItem parentItem, string text, int offset, Guid productItemId)
        {
            // Each child pattern is matched, ignoring case, against the parent's matched text;
            // only its first match counts. Children are taken in IndexX order, and an invalid
            // pattern or an empty or failed match adds nothing.
            foreach (var item in parentItem.Childs.OrderBy(c => c.IndexX))
            {
                Match partMatch;
                try
                {
                    partMatch = Regex.Match(text, item.Regexp, RegexOptions.IgnoreCase);
                }
                catch (ArgumentException)
                {
                    continue;
                }
                if (!partMatch.Success || partMatch.Length == 0)
                {
                    continue;
                }

                // Positions are absolute. For example, a parent at 5 whose part matches at index 3
                // of its text starts at 8.
                var partNode = new RegexpNode(++uiId, item.Id, item.RelationId, partMatch.Value)
                {
                    StartPosition = offset + partMatch.Index,
                    UiParentNodeId = parentNode.UiId,
                    DbParentNodeId = parentNode.DbId,
                    IndexX = item.IndexX
                };
                partNode.Parent = parentNode;
                hierarchy.Add(partNode);

                // Recurses on the part's own text and start, so each level is matched only inside
                // its parent's match; the depth follows the tree.
                AddPatternParts(hierarchy, partNode, item, partMatch.Value, partNode.StartPosition, productItemId);
            }
        }

        #endregion
    }
}
