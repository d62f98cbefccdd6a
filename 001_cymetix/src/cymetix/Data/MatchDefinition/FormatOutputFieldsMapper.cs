/*
 * Presents the master data source's output fields as rows of an editable grid. Each row is one
 * master field, the first columns are the StaticFields settings, and each further column holds the
 * name of the field that one non-master data source maps onto that master field. Refresh rebuilds
 * the non-master list from the project, and GetData and SetData read and write cells. Mappings are
 * stored on the non-master fields' MappedFieldName and settings on the master fields. Every master
 * field keeps its own list of match definitions, and the definition methods here move all fields
 * together so their active index stays in step; GetSettings and RestoreSettings turn this state
 * into a DataTable and back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DataMatch;
using cymetix.XtraGridHelper;
using cymetix.Data.Format;

namespace cymetix.Data.MatchDefinition
{
    /// <summary>
    /// Maps fields from non-master dataSources to master table's fields. Works as a container that would fill row which contains name of a field and check-boxes.
    /// </summary>
    public class FormatOutputFieldsMapper : IContainer2CoordsMapper
    {
        /// <summary>
        /// SetData on the blank last row ignores a value equal to this text, so choosing it creates
        /// no extra master field.
        /// </summary>
        public static string noMatch = "no match";

        /// <summary>
        /// Signature of the callback that Refresh invokes as its last step.
        /// </summary>
        public delegate void OnRefreshDelegate();
        /// <summary>
        /// Invoked at the end of every Refresh. The Refresh run from the constructor never reaches
        /// a subscriber, because nothing can be attached before the constructor returns.
        /// </summary>
        public OnRefreshDelegate OnRefresh; 


        /// <summary>
        /// Just pair of two fields
        /// </summary>
        private class FieldsPairWithScore
        {
            public Field MasterField
            {
                get { return masterField; }
            }
            public Field NonMasterField
            {
                get { return nonMasterField; }
            }
            public double Score
            {
                get
                {
                    return score;
                }
            }
            private Field masterField;
            private Field nonMasterField;
            private double score;
            /// <summary>
            /// The score is computed once here, so later renames of either field do not change it.
            /// Both names are lowercased first, so the comparison ignores case: "Email" against
            /// "email" compares identical strings and gets the top Jaro-Winkler similarity of 1.
            /// </summary>
            public FieldsPairWithScore(Field masterField, Field nonMasterField)
            {
                this.masterField = masterField;
                this.nonMasterField = nonMasterField;

                // A new metric object is created for every pair, and mapByName builds one pair for
                // each master and non-master combination.
                SimMetrics.Net.Metric.JaroWinkler jaroWinkler = new SimMetrics.Net.Metric.JaroWinkler();

                score = jaroWinkler.GetSimilarity(masterField.Name.ToLower(), nonMasterField.Name.ToLower());
            }
            /// <summary>
            /// True only when both the master field and the non-master field have a null or empty
            /// MappedFieldName.
            /// </summary>
            public bool AreBothFieldsUnmapped()
            {
                return string.IsNullOrEmpty(masterField.MappedFieldName) && string.IsNullOrEmpty(nonMasterField.MappedFieldName);
            }
        }
        /// <summary>
        /// Underlying project
        /// </summary>
        private Project project;
        /// <summary>
        /// Master dataSource
        /// </summary>
        private DMDataSource masterDataSource;
        /// <summary>
        /// All non-master data sources.
        /// </summary>
        private List<DMDataSource> nonMasterDataSources = new List<DMDataSource>();

        /// <summary>
        /// Master field at the given index, or null if there is none
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Field this[int index]
        {
            // Returns null for a negative index, for any index past the last master field, and
            // when there is no master data source. This includes the blank extra row counted by
            // RecordCount, which AreSettingsEmpty relies on.
            get
            {
                Field result = null;
                if (MasterDataSource != null && index >= 0 && index < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount)
                {
                    result = MasterDataSource.DataFormatter.OutputFieldsList[index];
                }
                return result;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="project"></param>
        public FormatOutputFieldsMapper(Project project)
        {
            // Assigning through the property runs Refresh at once. A null project therefore throws
            // when Refresh calls GetMasterDataSource.
            Project = project;
        }

        /// <summary>
        /// Project
        /// </summary>
        public Project Project
        {
            get
            {
                return project;
            }
            set
            {
                // The field is stored before Refresh runs because Refresh reads the master and
                // non-master sources through this property.
                project = value;
                Refresh();
            }
        }
        /// <summary>
        /// Master DataSource
        /// </summary>
        public DMDataSource MasterDataSource
        {
            get
            {
                return masterDataSource;
            }
            set
            {
                // Setting the master directly does not rebuild the non-master list. The next
                // Refresh replaces this value with the project's master data source.
                masterDataSource = value;
            }
        }
        /// <summary>
        /// All non-master DataSources
        /// </summary>
        public List<DMDataSource> NonMasterDataSources
        {
            get
            {
                return nonMasterDataSources;
            }
            set
            {
                // The assigned list is used as is, not copied, so a later Refresh clears the
                // caller's own list.
                nonMasterDataSources = value;
            }
        }
        /// <summary>
        /// Returns amount of static fields (non-dataSource fields)
        /// </summary>
        public int StaticFieldsCount
        {
            get
            {
                // The number of StaticFields values is where non-master columns begin in the grid:
                // with N enum values, the first non-master data source is column N and the second
                // is column N + 1. Members that have no cell, such as MappedOrdinal and
                // MatchDefinitionIndex, still count.
                return Enum.GetValues(typeof(StaticFields)).Length;
            }
        }
        /// <summary>
        /// Amount of fields, which were marked as Selected
        /// </summary>
        public int SelectedCount
        {
            get
            {
                int count = 0;
                // Counts the field-level Selected flag, not SelectedInActiveDefinition. It
                // requires a master data source, because there is no null check here.
                for (int i = 0; i < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount; i++)
                {
                    if (MasterDataSource.DataFormatter.OutputFieldsList[i].Selected)
                    {
                        count++;
                    }
                }
                return count;
            }
        }
        /// <summary>
        /// Amount of match definitions
        /// </summary>
        public int MatchDefinitionsCount
        {
            get
            {
                int count = 0;
                // The count is taken from the first master field only. This relies on
                // AddMatchDefinition and RemoveMatchDefinition keeping every field at the same
                // count. The result is 0 when there is no master data source or it has no fields.
                if (MasterDataSource != null && MasterDataSource.DataFormatter != null && MasterDataSource.DataFormatter.OutputFieldsList.RecordCount > 0 && MasterDataSource.DataFormatter != null)
                {
                    count = MasterDataSource.DataFormatter.OutputFieldsList[0].MatchDefinitionsCount;
                }

                return count;
            }
        }
        /// <summary>
        /// Index of active match definition
        /// </summary>
        public int ActiveMatchDefinitionIndex
        {
            get
            {
                int result = 0;
                // As with MatchDefinitionsCount, the first field's active index stands for all
                // fields. The result is 0 when there are no fields.
                if (MasterDataSource != null && MasterDataSource.DataFormatter.OutputFieldsList.RecordCount > 0 && MasterDataSource.DataFormatter != null)
                {
                    result = MasterDataSource.DataFormatter.OutputFieldsList[0].ActiveMatchDefinitionIndex;
                }
                return result;
            }
        }
        /// <summary>
        /// Verifies if current match definition is consistent.
        /// For example. If one field is cross-column, then it has to exists another field which has same name in another dataSource
        /// </summary>
        /// <param name="problemExplanation"></param>
        /// <returns></returns>
        public bool IsMatchDefinitionValid(out string problemExplanation)
        {
            bool result = true;
            StringBuilder sbProblemExplanation = new StringBuilder();

            // RecordCount is zero only when there is no master data source or formatter, because
            // otherwise it includes the blank extra row. So this Refresh runs only in that case.
            if (this.RecordCount == 0)
                Refresh();

            // Without a master data source, nothing is checked and the method returns true with an
            // empty explanation.
            if (masterDataSource != null)
            {
                //// refresh mapper, which holds fields
                masterDataSource.DataFormatter.OutputFieldsList.ExtractFieldsForRead(true);

                // Each pass calls SetActiveDefinition for every field, so once the loop ends the
                // last definition is left active. It is not the one that was active before the
                // call.
                for (int iMatchDefinition = 0; iMatchDefinition < MatchDefinitionsCount; iMatchDefinition++)
                {
                    bool oneAtLeastSelected = false;
                    SetActiveDefinition(iMatchDefinition);
                    int crossColumnExactFields = 0, crossColumnFuzzyFields = 0;
                	// Walks SelectedFields. A field counts towards oneAtLeastSelected only when it
                	// is selected in the active definition, but it counts towards the cross-column
                	// totals whenever its CrossColumnMatch flag is set.
                	for (int iColumn = 0; iColumn < masterDataSource.DataFormatter.OutputFieldsList.SelectedFields.Count; iColumn++)
                    {
                        Field field = masterDataSource.DataFormatter.OutputFieldsList.SelectedFields[iColumn];
                        if (field.SelectedInActiveDefinition)
                        {
                            oneAtLeastSelected = true;
                        }

                        if (field.CrossColumnMatch)
                        {
                            // A cross-column field that is not ExactMatch is counted as fuzzy.
                            // There is no third case.
                            if (field.ExactMatch)
                            {
                                crossColumnExactFields++;
                            }
                            else
                            {
                                crossColumnFuzzyFields++;
                            }
                        }
                    }
                    // Exactly one cross-column field of a kind is an error, because it has nothing
                    // to pair with. Zero fields, or two or more, pass: two exact cross-column
                    // fields are fine, one is reported.
                    if (crossColumnExactFields == 1)
                    {
                        result = false;
                        addDefinitionDescription(sbProblemExplanation, iMatchDefinition);
                        sbProblemExplanation.AppendLine(" - Only one field is marked as cross column and exact.");
                    }
                    
                    if (crossColumnFuzzyFields == 1)
                    {
                        result = false;
                        addDefinitionDescription(sbProblemExplanation, iMatchDefinition);
                        sbProblemExplanation.AppendLine(" - Only one field is marked as cross column and fuzzy.");
                    }
                    
                    // An error is reported when a definition has no field selected in it.
                    if (!oneAtLeastSelected)
                    {
                       result = false;
                        addDefinitionDescription(sbProblemExplanation, iMatchDefinition);
                        sbProblemExplanation.AppendLine(" - At least one field should be selected as fuzzy or exact.");
                    }
                }

                // The mapping check runs only when every definition passed the checks above.
                // Otherwise only the per-definition messages are returned.
                if (result)
                {
                    // refresh mappers, using new match definition
                    for (int i = 0; i < NonMasterDataSources.Count; i++)
                    {
                        // Every non-master source is still extracted and checked after one fails,
                        // because the results are combined with &= rather than leaving the loop.
                        DMDataSource nonMasterDataSource = NonMasterDataSources[i];
                        nonMasterDataSource.DataFormatter.OutputFieldsList.ExtractFieldsForRead(false);
                        result &= nonMasterDataSource.DataFormatter.OutputFieldsList.IsFullyMapped(masterDataSource.DataFormatter.OutputFieldsList);
                    }
                    if (!result)
                    {
                        // The general mapping message is written once, however many non-master
                        // sources are not fully mapped.
                        sbProblemExplanation.AppendLine("");
                        sbProblemExplanation.AppendLine("General:");
                        sbProblemExplanation.AppendLine(" - All selected fields should be mapped.");
                    }
                }
            }

            // When the result is true the builder is empty, since text is appended only on
            // failures.
            problemExplanation = sbProblemExplanation.ToString();
            return result;
        }

        /// <summary>
        /// Writes a 1-based header line; index 0 gives "Match definition 1:". The caller then
        /// appends the specific problem line below it.
        /// </summary>
        private static void addDefinitionDescription(StringBuilder sbProblemExplanation, int matchDefinitionIndex)
        {
            sbProblemExplanation.Append("Match definition ");
            sbProblemExplanation.Append((matchDefinitionIndex + 1).ToString());
            sbProblemExplanation.AppendLine(":");
        }

        /// <summary>
        /// Clears inner NonMasterDataSources list and re-populates it from the project's dataSources
        /// </summary>
        public void Refresh()
        {
            // The list is emptied first, so a data source that has been removed from the project
            // or no longer has ToMatch set drops out of the grid.
            NonMasterDataSources.Clear();
            // Without a master data source the non-master list stays empty, but OnRefresh still
            // fires.
            MasterDataSource = Project.GetMasterDataSource();
            if (MasterDataSource != null)
            {
                //// refresh master dataSource
                MasterDataSource.DataFormatter.OutputFieldsList.ExtractFieldsForRead(false);
                
                //// refresh non-master dataSource
                for (int i = 0; i < Project.DataSourceCount; i++)
                {
                    // The project's data source order becomes the non-master column order.
                    // GetSettings and RestoreSettings also use this order as the position of each
                    // inner mapping row.
                    DMDataSource dataSource = Project[i];
                    // The master is excluded by reference comparison, and data sources whose
                    // ToMatch flag is off are skipped.
                    if ((dataSource != MasterDataSource) && (dataSource.ToMatch))
                    {
                        // Only appends the data source to the list. Existing field mappings are
                        // kept; AutoMapFields is not called here.
                        AddNonMasterDataSourceAndAutoMapFields(dataSource);
                    }
                }
            }

            // Fires after every Refresh, whether or not a master was found.
            if (OnRefresh != null) OnRefresh();
        }
        /// <summary>
        /// Checks, if at a non-master dataSource is at least one field mapped to a master field
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        public bool IsAnythingMapped(DMDataSource dataSource)
        {
            // The result is false for the master itself and for a data source with no fields. The
            // loop stops at the first non-master field whose MappedFieldName is set.
            bool result = false;
            if (dataSource != MasterDataSource)
            {
                Fields nonMasterFields = dataSource.DataFormatter.OutputFieldsList;
                for (int j = 0; j < nonMasterFields.RecordCount; j++)
                {
                    result = !string.IsNullOrEmpty(nonMasterFields[j].MappedFieldName);
                    if (result)
                    {
                        //at least one was found, so break the search and return result OK
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Automatically maps <see cref="nonMasterDataSource"/> to <see cref="masterDataSource"/> using name of fields as criteria... Matched similarity
        /// should be better than given threshold
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="threshold"></param>
        public void AutoMapFields(DMDataSource dataSource, double threshold)
        {
            // Does nothing when there is no master data source, or when the given data source is
            // the master.
            if (MasterDataSource != null)
            {
                if (dataSource != MasterDataSource)
                {
                    DMDataSource nonMasterDataSource = dataSource;
                    Fields nonMasterFields = nonMasterDataSource.DataFormatter.OutputFieldsList;
                    Fields masterFields = MasterDataSource.DataFormatter.OutputFieldsList;

                    // All existing mappings of this data source are removed before new ones are
                    // made, so fields that no longer pass the threshold end up unmapped.
                    clearMappings(nonMasterFields);

                    // Only name similarity is used here; a pair must score strictly above the
                    // threshold to count.
                    mapByName(nonMasterDataSource, nonMasterFields, masterFields, threshold);
                }
            }
        }
        /// <summary>
        /// Clears all mapped ordinal
        /// </summary>
        /// <param name="nonMasterFields"></param>
        private static void clearMappings(Fields nonMasterFields)
        {
            // Sets an empty name rather than null. Both read as unmapped to the
            // string.IsNullOrEmpty checks used elsewhere.
            for (int i = 0; i < nonMasterFields.RecordCount; i++)
            {
                nonMasterFields[i].MappedFieldName = "";
            }
        }
        /// <summary>
        /// Maps fields by their name and type
        /// </summary>
        /// <param name="nonMasterDataSource"></param>
        /// <param name="nonMasterFields"></param>
        /// <param name="masterFields"></param>
        private static void mapByType(DMDataSource nonMasterDataSource, Fields nonMasterFields, Fields masterFields)
        {
            // Compares every non-master field with every master field.
            for (int i = 0; i < nonMasterFields.RecordCount; i++)
            {
                Field nonMasterField = nonMasterFields[i];
                for (int j = 0; j < masterFields.RecordCount; j++)
                {
                    Field masterField = masterFields[j];
                    bool isSimilar = false;
                    // Names are compared case-insensitively, and the Type values must be equal.
                    // This rule does not look at whether the non-master field is already mapped.
                    if ((nonMasterField.Name.ToLower() == masterField.Name.ToLower()) && (nonMasterField.Type == masterField.Type))
                    {
                        isSimilar = true;
                    }
                    // A shared PredefinedType other than Undefined also counts, but only while the
                    // non-master field has no mapped name yet.
                    if ((nonMasterField.PredefinedType != cymetix.Data.Format.FieldFormatMapper.SpecTypes.Undefined) && (nonMasterField.PredefinedType == masterField.PredefinedType) && (string.IsNullOrEmpty(nonMasterField.MappedFieldName)))
                    {
                        isSimilar = true;
                    }

                    if (isSimilar)
                    {
                        // Applied for each similar master field in turn, so one non-master field
                        // can be passed to SetFieldsMappedOrdinal more than once.
                        nonMasterDataSource.DataFormatter.OutputFieldsList.SetFieldsMappedOrdinal(nonMasterField, masterField.Name);                        
                    }
                }
            }
        }
        /// <summary>
        /// Maps fields by their name
        /// </summary>
        /// <param name="nonMasterDataSource"></param>
        /// <param name="nonMasterFields"></param>
        /// <param name="masterFields"></param>
        /// <param name="threshold"></param>
        private static void mapByName(DMDataSource nonMasterDataSource, Fields nonMasterFields, Fields masterFields, double threshold)
        {
            // Collects every master and non-master pair that scores strictly above the threshold.
            // With 10 non-master fields and 8 master fields, 80 pairs are scored.
            List<FieldsPairWithScore> scoreList = new List<FieldsPairWithScore>();
            for (int i = 0; i < nonMasterFields.RecordCount; i++)
            {
                for (int j = 0; j < masterFields.RecordCount; j++)
                {
                    Field masterField = masterFields[j];
                    Field nonMasterField = nonMasterFields[i];
                    // Clears the non-master field's mapping before it is scored. Repeating this
                    // for each master field has the same effect as doing it once.
                    nonMasterField.MappedFieldName = "";
                    FieldsPairWithScore fieldsPairWithScore = new FieldsPairWithScore(masterField, nonMasterField);
                    if (fieldsPairWithScore.Score > threshold)
                    {
                        //add this fields pair to the list
                        scoreList.Add(fieldsPairWithScore);
                    }
                }
            }
            //sort scores
            scoreList.Sort(scoreComparer);

            // Greedy assignment, highest score first. If pair A scores 0.95 and pair B scores 0.90
            // and both use the same master field, A is mapped and B is skipped. List.Sort is not
            // stable, so pairs with equal scores may be taken in any order.
            List<Field> mappedMasterFields = new List<Field>();
            for (int i = 0; i < scoreList.Count; i++)
            {
                FieldsPairWithScore fieldsPairWithScore = scoreList[i];
                // A pair is used only if neither field is mapped yet. Master fields already
                // used by an earlier pair in this method are skipped as well.
                if (fieldsPairWithScore.AreBothFieldsUnmapped() && !mappedMasterFields.Contains(fieldsPairWithScore.MasterField))
                {
                    // Writes the mapping through the field list, so the non-master field gets the
                    // master field's name as its mapped name.
                    nonMasterDataSource.DataFormatter.OutputFieldsList.SetFieldsMappedOrdinal(fieldsPairWithScore.NonMasterField, fieldsPairWithScore.MasterField.Name);
                    mappedMasterFields.Add(fieldsPairWithScore.MasterField);
                }
            }
        }
        /// <summary>
        /// Compares pairs so that higher scores come first
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        private static int scoreComparer(FieldsPairWithScore first, FieldsPairWithScore second)
        {
            // Returns -1 when the first pair scores higher, so List.Sort puts the best pairs
            // first. Equal scores return 0.
            int result = 0;
            if (first.Score > second.Score)
            {
                result = -1;
            }
            else if (first.Score < second.Score)
            {
                result = 1;
            }
            return result;
        }
        /// <summary>
        /// Adds a non-master dataSource
        /// </summary>
        /// <param name="dataSource"></param>
        public void AddNonMasterDataSourceAndAutoMapFields(DMDataSource dataSource)
        {
            // Only adds to the list. No mapping is done here despite the method's name.
            NonMasterDataSources.Add(dataSource);
        }
        /// <summary>
        /// Creates tables with settings and ordinals
        /// </summary>
        /// <returns></returns>
        private DataTable createSettingsTable()
        {
            // One row per master field per match definition. The MappedOrdinal column holds a
            // nested DataTable. ExactMatch, MasterOnThis and Order have no column, so
            // RestoreSettings does not bring them back.
            DataTable result = new DataTable("settings")
            {
                Columns = {
                    new DataColumn(StaticFields.Name.ToString(), typeof(string), "", MappingType.Element),
                    new DataColumn(StaticFields.PrimaryKey.ToString(), typeof(bool), "", MappingType.Element),
                    new DataColumn(StaticFields.Selected.ToString(), typeof(bool), "", MappingType.Element),
                    new DataColumn(StaticFields.ToTransfer.ToString(), typeof(bool), "", MappingType.Element),
                    new DataColumn(StaticFields.CrossColumn.ToString(), typeof(bool), "", MappingType.Element),
                    new DataColumn(StaticFields.Fuzzy.ToString(), typeof(bool), "", MappingType.Element),
                    new DataColumn(StaticFields.MappedOrdinal.ToString(), typeof(DataTable), "", MappingType.Element),
                    new DataColumn(StaticFields.HierarchyIndex.ToString(), typeof(int), "", MappingType.Element),
                    new DataColumn(StaticFields.Algo.ToString(), typeof(int), "", MappingType.Element),
                    new DataColumn(StaticFields.FuzzyLevel.ToString(), typeof(int), "", MappingType.Element),
                    new DataColumn(StaticFields.Acronym.ToString(), typeof(bool), "", MappingType.Element),
                    
                    new DataColumn(MergeStorageFields.Ascending.ToString(), typeof(bool), "", MappingType.Element),
                    new DataColumn(MergeStorageFields.MergePriorityIndex.ToString(), typeof(int), "", MappingType.Element),
                    new DataColumn(MergeStorageFields.MergeUsingThisField.ToString(), typeof(bool), "", MappingType.Element),                    
                
                    new DataColumn(StaticFields.MatchDefinitionIndex.ToString(), typeof(int), "", MappingType.Element)
            
                }
            };
            return result;
        }
        private DataTable createMappedOrdinalTable()
        {
            // One string column. GetSettings adds one row per non-master data source in list
            // order, and RestoreSettings reads the rows back by position.
            DataTable result = new DataTable("MappeedOrdinals")
            {
                Columns = {
                    new DataColumn("mappedFieldName", typeof(string), "", MappingType.Element)
                }
            };
            return result;
        }
        /// <summary>
        /// Gets settings
        /// </summary>
        /// <returns></returns>
        public DataTable GetSettings()
        {
            // Rows are grouped by definition. With 3 master fields and 2 definitions there are 6
            // rows: rows 0 to 2 carry MatchDefinitionIndex 0, and rows 3 to 5 carry
            // MatchDefinitionIndex 1.
            DataTable result = this.createSettingsTable();
            for (int j = 0; j < MatchDefinitionsCount; j++)
            {
                // Switches every field to this definition so that GetData reads that definition's
                // values. The last definition stays active when the method returns.
                SetActiveDefinition(j);
                // ActualRecordCount leaves out the blank grid row, so this covers exactly the
                // master fields.
                for (int i = 0; i < ActualRecordCount; i++)
                {
                    DataRow row = result.NewRow();
                    row[StaticFields.Name.ToString()] = GetData(i, (int)StaticFields.Name);
                    row[StaticFields.PrimaryKey.ToString()] = GetData(i, (int)StaticFields.PrimaryKey);
                    row[StaticFields.Selected.ToString()] = GetData(i, (int)StaticFields.Selected);
                    row[StaticFields.ToTransfer.ToString()] = GetData(i, (int)StaticFields.ToTransfer);
                    row[StaticFields.CrossColumn.ToString()] = GetData(i, (int)StaticFields.CrossColumn);
                    row[StaticFields.Fuzzy.ToString()] = GetData(i, (int)StaticFields.Fuzzy);
                    row[StaticFields.HierarchyIndex.ToString()] = GetData(i, (int)StaticFields.HierarchyIndex);
                    
                    // GetData gives the algorithm as display text, so the text is turned back into
                    // the enum and stored as its int value. RestoreSettings casts that int back to
                    // the enum.
                    Field.AlgoTypes algo = Field.String2AlgoType((string)GetData(i, (int)StaticFields.Algo));
                    row[StaticFields.Algo.ToString()] = (int)algo;

                    row[StaticFields.FuzzyLevel.ToString()] = GetData(i, (int)StaticFields.FuzzyLevel);
                    row[StaticFields.Acronym.ToString()] = GetData(i, (int)StaticFields.Acronym);
                    
                    // Each row gets its own nested table, in which row k holds the mapped field
                    // name for non-master source k.
                    DataTable mappedOrdinals = this.createMappedOrdinalTable();
                    for (int k = 0; k < NonMasterDataSources.Count; k++)
                    {
                        DataRow ordinal = mappedOrdinals.NewRow();
                        // Reads the non-master column for source k. GetData returns null when
                        // nothing is mapped there.
                        ordinal[0] = GetData(i, k + StaticFieldsCount);
                        mappedOrdinals.Rows.Add(ordinal);
                    }
                    row[StaticFields.MappedOrdinal.ToString()] = mappedOrdinals;

                    row[StaticFields.MatchDefinitionIndex.ToString()] = j;
                    
                    // The merge settings are read straight from the field, not through GetData.
                    row[MergeStorageFields.Ascending.ToString()] = MasterDataSource.DataFormatter.OutputFieldsList[i].Ascending4Merge;
                    row[MergeStorageFields.MergePriorityIndex.ToString()] = MasterDataSource.DataFormatter.OutputFieldsList[i].MergePriorityIndex;
                    row[MergeStorageFields.MergeUsingThisField.ToString()] = MasterDataSource.DataFormatter.OutputFieldsList[i].MergeUsingThisField;

                    result.Rows.Add(row);
                }
            }
                
            return result;            
        }
        /// <summary>
        /// Restores settings
        /// </summary>
        /// <param name="settings"></param>
        public void RestoreSettings(DataTable settings)
        {
            // Goes back to a single definition with the first one active, so that the loop can add
            // definitions again in order.
            LeaveOnlyNFirstDefinitions(1);

            // Tracks the definition the current rows belong to; a change in the rows' index adds
            // and activates a new definition.
            int indexOfLastMatchDefinition = 0;
            
            for (int i = 0; i < settings.Rows.Count; i++)
            {
                DataRow row = settings.Rows[i];
                string name = (string)row[StaticFields.Name.ToString()];

                // Tables without a MatchDefinitionIndex column are treated as holding only
                // definition 0.
                int myMatchDeffinitionIndex = 0;
                if (row.Table.Columns.Contains(StaticFields.MatchDefinitionIndex.ToString()))
                {
                    myMatchDeffinitionIndex = (int)row[StaticFields.MatchDefinitionIndex.ToString()];
                }
                int backColIndex = ((myMatchDeffinitionIndex == 0) ? i : i % ActualRecordCount);

                // Master fields are matched by name, not by row position.
                Field foundMasterField = MasterDataSource.DataFormatter.OutputFieldsList[name];
                if (foundMasterField == null)
                {
                    //try create empty extra field
                    if ((myMatchDeffinitionIndex == 0) && (i == MasterDataSource.DataFormatter.OutputFieldsList.RecordCount))
                    {
                        // An unknown name becomes a new extra empty field only in definition 0,
                        // and only when the row position equals the current field count. With 5
                        // master fields, saved row 5 carrying an unknown name creates the extra
                        // field.
                        foundMasterField = MasterDataSource.DataFormatter.AddExtraEmptyField();
                        foundMasterField.Name = name;
                    }
                }

                // Assumes that rows come grouped by definition in ascending order, as GetSettings
                // writes them. Any change in the index adds exactly one definition, so a jump from
                // 0 to 2 still adds only one.
                if (indexOfLastMatchDefinition != myMatchDeffinitionIndex)
                {
                    AddMatchDefinition();
                    NextMatchDefinition();

                    indexOfLastMatchDefinition = myMatchDeffinitionIndex;
                }
                // A row whose name matches no field is skipped, but it has already been able to
                // advance the definition above.
                if (foundMasterField != null)
                {

                    // These values are written into whichever definition is active. The Selected,
                    // ToTransfer, CrossColumn, Fuzzy, MappedOrdinal and merge columns are read
                    // without a Contains check, so a table lacking them throws.
                    foundMasterField.SelectedInActiveDefinition = (bool)row[StaticFields.Selected.ToString()];
                    foundMasterField.ToTransfer = (bool)row[StaticFields.ToTransfer.ToString()];
                    foundMasterField.CrossColumnMatch = (bool)row[StaticFields.CrossColumn.ToString()];
                    foundMasterField.Fuzzy = (bool)row[StaticFields.Fuzzy.ToString()];
                    
                    if (row.Table.Columns.Contains(StaticFields.Acronym.ToString()))
                        foundMasterField.Acronym = (bool)row[StaticFields.Acronym.ToString()];

                    // The FuzzyLevel, HierarchyIndex and Algo columns are optional; when one is
                    // missing the field keeps its current value.
                    if (row.Table.Columns.Contains(StaticFields.FuzzyLevel.ToString()))
                        foundMasterField.DisplayFuzzyLevel = (int)row[StaticFields.FuzzyLevel.ToString()];

                    if (row.Table.Columns.Contains(StaticFields.HierarchyIndex.ToString()))
                        foundMasterField.HierarchyIndex = (int)row[StaticFields.HierarchyIndex.ToString()];

                    if (row.Table.Columns.Contains(StaticFields.Algo.ToString()))
                        foundMasterField.AlgoType = (Field.AlgoTypes)(int)row[StaticFields.Algo.ToString()];

                    
                    // Only as many mappings are restored as there are both non-master sources and
                    // saved inner rows.
                    DataTable mappedOrdinals = (DataTable)row[StaticFields.MappedOrdinal.ToString()];

                    for (int j = 0; j < NonMasterDataSources.Count && j < mappedOrdinals.Rows.Count; j++)
                    {
                        DMDataSource nonMasterDataSource = NonMasterDataSources[j];
                        // Inner rows are read by position, one per non-master data source, in the
                        // order saved by GetSettings. Data sources beyond the saved rows are left
                        // as they are.
                        object isOrdinal = mappedOrdinals.Rows[j][0];
                        if (isOrdinal != DBNull.Value)
                        {
                            // DBNull entries are skipped, leaving that source's mapping unchanged.
                            string ordinal = (string)isOrdinal;

                            Field foundNonMasterField = nonMasterDataSource.DataFormatter.OutputFieldsList[ordinal];
                            if (foundNonMasterField != null)
                            {
                                // The mapped name is assigned directly rather than through
                                // SetFieldsMappedOrdinal. A saved name that the non-master source
                                // no longer has is ignored.
                                foundNonMasterField.MappedFieldName = name;
                            }
                        }
                    }
                    // The merge settings are written on every row that matches, so the row of the
                    // last definition decides their final values.
                    foundMasterField.Ascending4Merge = (bool)row[MergeStorageFields.Ascending.ToString()];
                    foundMasterField.MergePriorityIndex = (int)row[MergeStorageFields.MergePriorityIndex.ToString()];
                    foundMasterField.MergeUsingThisField = (bool)row[MergeStorageFields.MergeUsingThisField.ToString()];
                }
            }
        }
        /// <summary>
        /// Verifies, if <see cref="rowIndex"/> is fully mapped and has all field of the same type. <see cref="rowIndex"/> should be non-master field.
        /// If so, then all columns in the row result of the same type, what is hold in the <see cref="commonType"/>. if so, then <paramref name="commonType"/> will result the type of each field.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="commonType"></param>
        /// <returns></returns>
        public bool AreAllTypesInRowSame(int rowIndex, out Type commonType)
        {
            // rowIndex is a master field row. The type starts as string, which is what an
            // out-of-range row returns.
            bool result = true;
            commonType = typeof(string);
            // Any index out of range is skipped. In that case the result is true with string as
            // the type.
            if (rowIndex >= 0 && rowIndex < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount)
            {
                result = true;

                Field masterField = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex];
                // An extra empty field has no type of its own, so the type of the first mapped
                // non-master field is used as the reference.
                Type type = masterField is EmptyExtraField ? null : masterField.Type;
                for (int i = 0; i < NonMasterDataSources.Count; i++)
                {
                    // For each non-master source, finds the field whose mapped name equals this
                    // master field's name; a source without such a field is skipped.
                    Field mappedField = NonMasterDataSources[i].DataFormatter.OutputFieldsList.FindFieldByMapedName(masterField.Name);
                    if (mappedField != null && !string.IsNullOrEmpty(mappedField.MappedFieldName))
                    {
                        // After the type is taken from this field, the comparison below is made
                        // against that same type, so the first mapped field always passes.
                        if (type == null)
                        {
                            type = mappedField.Type;
                        }
                        {
                            // The first non-master field whose type differs ends the search with
                            // false, and commonType stays string.
                            if (mappedField.Type != type)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
                // If the master is an extra empty field and no source maps to it, the type is
                // still null, so commonType is returned as null with a true result.
                if (result)
                {
                    commonType = type;
                }
            }
            return result;
        }
        /// <summary>
        /// Verifes if at least one of fields in a row is mapped
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public bool IsFieldMapped(int rowIndex)
        {
            // The row index is not range-checked here, and the blank extra row has no field to
            // read.
            bool fieldMapped = false;
            Field field = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex];
            for (int columnIndex = 0; columnIndex < NonMasterDataSources.Count; columnIndex++)
            {
                // Returns true as soon as any non-master source has a field mapped to this master
                // field's name.
                Field mappedField = NonMasterDataSources[columnIndex].DataFormatter.OutputFieldsList.FindFieldByMapedName(field.Name);
                if (mappedField != null && !string.IsNullOrEmpty(mappedField.MappedFieldName))
                {
                    fieldMapped = true;
                    break;
                }
            }
            return fieldMapped;
        }
        /// <summary>
        /// Formats column name of a non-master dataSource
        /// </summary>
        /// <param name="originalName"></param>
        /// <param name="dataSourceIndex"></param>
        /// <returns></returns>
        public static string GetDataSourceColumnName(string originalName, int dataSourceIndex)
        {
            // For "Customers" and index 2 this returns "Customers (2)". GetColumnName passes a
            // 1-based index.
            return originalName + " (" + dataSourceIndex.ToString() + ")";
        }

        #region MatchDefinition's related


        /// <summary>
        /// Activates first match definition for all fields
        /// </summary>
        public void FirstMatchDefinition()
        {
            // Does nothing when there is no master data source.
            if (MasterDataSource != null)
            {
                for (int i = 0; i < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount; i++)
                {
                    MasterDataSource.DataFormatter.OutputFieldsList[i].FirstMatchDefinition();
                }
            }
        }
        /// <summary>
        /// Set active definition for all fields
        /// </summary>
        /// <param name="index"></param>
        public void SetActiveDefinition(int index)
        {
            // Every field is switched to the same index, which keeps the per-field definition
            // lists aligned.
            if (MasterDataSource != null)
            {
                for (int i = 0; i < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount; i++)
                {
                    MasterDataSource.DataFormatter.OutputFieldsList[i].SetActiveDefinition(index);
                }
            }
        }
        /// <summary>
        /// Activate next match definition for all fields
        /// </summary>
        /// <returns>True, if next match definition was activated</returns>
        public bool NextMatchDefinition()
        {
            // Requires a master data source. It stops at the first field that cannot advance, so
            // fields before it have already moved on while the rest have not.
            bool result = true;
            for (int i = 0; i < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount; i++)
            {
                if (!MasterDataSource.DataFormatter.OutputFieldsList[i].NextMatchDefinition())
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Adds a new match definition to all fields
        /// </summary>
        public void AddMatchDefinition()
        {
            // Requires a master data source; every field gets one more definition, which keeps
            // MatchDefinitionsCount consistent.
            for (int i = 0; i < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount; i++)
            {
                MasterDataSource.DataFormatter.OutputFieldsList[i].AddMatchDefinition();
            }
        }
        /// <summary>
        /// Removes match definition with a specified index from all fields
        /// </summary>
        /// <param name="index"></param>
        public void RemoveMatchDefinition(int index)
        {
            for (int i = 0; i < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount; i++)
            {
                Field field = MasterDataSource.DataFormatter.OutputFieldsList[i];
                // Fields that have no definition at this index are left alone.
                if (field.MatchDefinitionsCount > index)
                    field.RemoveMatchDefinition(index);
            }
        }
        /// <summary>
        /// Removes all match definition starting with <see cref="n"/>th
        /// </summary>
        /// <param name="n"></param>
        public void LeaveOnlyNFirstDefinitions(int n)
        {
            // Removes from the highest index down so that lower indices do not shift while the
            // loop runs. With 4 definitions and n = 1, indices 3, 2 and 1 are removed; if n is at
            // or above the count, nothing is removed.
            for (int i = MatchDefinitionsCount - 1; i >= n; i--)
            {
                RemoveMatchDefinition(i);
            }
            // Always ends with the first definition active.
            FirstMatchDefinition();
        }
        /// <summary>
        /// Verifies if no master field is checked
        /// </summary>
        /// <returns></returns>
        public bool AreSettingsEmpty()
        {
            // True when no field is checked, including when there are no fields at all.
            bool result = true;
            // The loop includes the blank extra row; the indexer returns null for it, and null
            // rows are skipped.
            for (int rowIndex = 0; rowIndex < this.RecordCount; rowIndex++)
            {
                Field field = this[rowIndex];
                if (field != null && field.Checked)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        #endregion

        #region IUIFieldsMapper Members


        /// <summary>
        /// Rows past the last master field, including the blank extra row, give null, as does a
        /// missing master data source.
        /// </summary>
        public object GetData(int rowIndex, int colIndex)
        {
            object result = null;
            if (MasterDataSource != null && rowIndex < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount)
            {
                if (colIndex < StaticFieldsCount)
                {
                    // StaticFields members without a case here, such as MappedOrdinal and
                    // MatchDefinitionIndex, give null.
                    switch ((StaticFields)colIndex)
                    {
                        case StaticFields.Name:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].Name;
                            break;
                        case StaticFields.PrimaryKey:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].IsPK;
                            break;
                        case StaticFields.Selected:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].SelectedInActiveDefinition;
                            break;
                        case StaticFields.ToTransfer:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].ToTransfer; ;
                            break;
                        case StaticFields.Fuzzy:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].Fuzzy;
                            break;
                        case StaticFields.ExactMatch:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].ExactMatch;
                            break;
                        case StaticFields.CrossColumn:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].CrossColumnMatch;
                            break;
                        case StaticFields.HierarchyIndex:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].HierarchyIndex;
                            break;
                        // The algorithm is returned as display text, not as the enum value.
                        case StaticFields.Algo:
                            result = Field.AlgoType2String(MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].AlgoType);
                            break;
                        case StaticFields.FuzzyLevel:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].DisplayFuzzyLevel;
                            break;
                        case StaticFields.Acronym:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].Acronym;
                            break;
                        case StaticFields.MasterOnThis:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].MasterOnThisField;
                            break;
                        case StaticFields.Order:
                            result = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].Ascending4MasterRecord;
                            break;
                    }

                }
                else
                {
                    // Columns after the static ones map one-to-one onto NonMasterDataSources.
                    // Index N is the first source when there are N static fields.
                    int nonMasterColIndex = colIndex - StaticFieldsCount;
                    if (nonMasterColIndex >= 0 && nonMasterColIndex < NonMasterDataSources.Count)
                    {
                        DMDataSource nonMasterDataSource = NonMasterDataSources[nonMasterColIndex];
                        Field masterField = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex];
                        // The cell shows the name of the non-master field whose mapped name equals
                        // this master field's name, or null if there is none.
                        Field foundField = nonMasterDataSource.DataFormatter.OutputFieldsList.FindFieldByMapedName(masterField.Name);
                        if (foundField != null)
                        {
                            result = foundField.Name;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes one grid cell. On an existing row it changes a field setting or a mapping; on the
        /// blank last row, a value in a non-master column creates a new extra master field and maps
        /// it.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            if (MasterDataSource != null)
            {
                // An existing master field row; the blank row is handled in the else branch below.
                if (rowIndex < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount)
                {
                    Field masterField = MasterDataSource.DataFormatter.OutputFieldsList[rowIndex];
                    // Called before every edit on an existing row.
                    MasterDataSource.DataFormatter.OutputFieldsList.SetFieldsParent();

                    if (colIndex < StaticFieldsCount)
                    {
                        StaticFields staticFields = (StaticFields)colIndex;
                        switch (staticFields)
                        {
                            // Name and PrimaryKey cannot be edited from the grid.
                            case StaticFields.Name:
                                break;
                            case StaticFields.PrimaryKey:
                                break;
                            // Each editable setting marks the project as unsaved. The bool casts
                            // throw if the grid passes a value of another type.
                            case StaticFields.Selected:
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].SelectedInActiveDefinition = (bool)obj;
                                Project.Saved = false;
                                break;
                            case StaticFields.ToTransfer:
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].ToTransfer = (bool)obj;
                                Project.Saved = false;
                                break;
                            case StaticFields.Fuzzy:
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].Fuzzy = (bool)obj;
                                Project.Saved = false;
                                break;
                            case StaticFields.ExactMatch:
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].ExactMatch = (bool)obj;
                                Project.Saved = false;
                                break;
                            case StaticFields.CrossColumn:
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].CrossColumnMatch = (bool)obj;
                                Project.Saved = false;
                                break;
                            case StaticFields.Acronym:
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].Acronym = (bool)obj;
                                Project.Saved = false;
                                break;
                            case StaticFields.MasterOnThis:
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].MasterOnThisField = (bool)obj;
                                Project.Saved = false;
                                break;
                            case StaticFields.Order:
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].Ascending4MasterRecord = (bool)obj;
                                Project.Saved = false;
                                break;
                            case StaticFields.HierarchyIndex:
                                // Text that fails to parse and values of other types both result
                                // in 0.
                                int hi = 0;
                                if (obj is string)
                                {
                                    int.TryParse((string)obj, out hi);
                                }
                                else if (obj is int)
                                {
                                    hi = (int)obj;
                                }
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].HierarchyIndex = hi;
                                Project.Saved = false;
                                break;
                            case StaticFields.Algo:
                                // Accepts an int or display text. Any exception from the
                                // conversion is swallowed and leaves None, and other types also
                                // give None.
                                Field.AlgoTypes algo = Field.AlgoTypes.None;
                                try
                                {

                                    if (obj is int)
                                    {
                                        algo = (Field.AlgoTypes)obj;
                                    }
                                    else if (obj is string)
                                    {
                                        algo = Field.String2AlgoType((string)obj);
                                    }
                                }
                                catch { }
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].AlgoType = algo;
                                Project.Saved = false;
                                break;
                            case StaticFields.FuzzyLevel:
                                // Handled like HierarchyIndex: text that fails to parse, and other
                                // types, give 0.
                                int fuzzyLevel = 0;
                                if (obj is string)
                                {
                                    int.TryParse((string)obj, out fuzzyLevel);
                                }
                                else if (obj is int)
                                {
                                    fuzzyLevel = (int)obj;
                                }
                                MasterDataSource.DataFormatter.OutputFieldsList[rowIndex].DisplayFuzzyLevel = fuzzyLevel;
                                Project.Saved = false;
                                break;
                        }
                    }
                    else
                    {
                        // The value is the name of a non-master field to map onto this row's
                        // master field.
                        int nonMasterColIndex = colIndex - StaticFieldsCount;
                        if (nonMasterColIndex >= 0 && nonMasterColIndex < NonMasterDataSources.Count)
                        {
                            DMDataSource nonMasterDataSource = NonMasterDataSources[nonMasterColIndex];

                            // Field list lookup by name; a name the source does not have leads to
                            // the removal branch below.
                            Field field = nonMasterDataSource.DataFormatter.OutputFieldsList[(string)obj];

                            if (field != null)
                            {
                                //if field was found, then map it simply
                                nonMasterDataSource.DataFormatter.OutputFieldsList.SetFieldsMappedOrdinal(field, masterField.Name);
                            }
                            else
                            {
                                // if field empty or non existent, then remove the current mapping
                                object currentValue = GetData(rowIndex, colIndex);
                                // The current mapping is found through GetData. If there is none,
                                // nothing changes.
                                if (currentValue is string)
                                {
                                    field = nonMasterDataSource.DataFormatter.OutputFieldsList[(string)currentValue];
                                    nonMasterDataSource.DataFormatter.OutputFieldsList.SetFieldsMappedOrdinal(field, "");
                                }
                            }
                        }
                    }
                    // After any edit on an existing row, extra empty master fields that no
                    // non-master source maps to anymore are removed. Clearing the last mapping of
                    // such a field therefore deletes its row.
                    removeAllEmptyUnmappedFields();
                }
                else if ((rowIndex == MasterDataSource.DataFormatter.OutputFieldsList.RecordCount) && (colIndex >= StaticFieldsCount))
                {
                    // Only a non-master column on the blank last row reaches here. Typing a field
                    // name there is how a new master field is created.
                    DMDataSource masterDataSource = Project.GetMasterDataSource();
                    if (masterDataSource != null)
                    {
                        // Values that are not strings are ignored, as is the noMatch text.
                        if (obj is string)
                        {
                            string name = obj as string;
                            if (name != noMatch)
                            {

                                // The new master field is meant to take the row index that is
                                // being edited, so the recursive call below sees an existing row.
                                EmptyExtraField newField = masterDataSource.DataFormatter.AddExtraEmptyField();
                                // The name may be changed here to avoid clashing with existing
                                // master field names. Only the master field gets the adjusted
                                // name.
                                DataFormatter.CheckNameInFieldsList(masterDataSource.DataFormatter.OutputFieldsList, ref name);
                                newField.Name = name;

                                // The recursion maps the non-master field named by the original
                                // value onto the new master field. If that source has no such
                                // field, nothing is mapped, and removeAllEmptyUnmappedFields
                                // removes the new field again.
                                SetData(obj, rowIndex, colIndex);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Only EmptyExtraField entries are candidates, and one is removed when IsFieldMapped finds
        /// no source mapped to it.
        /// </summary>
        private void removeAllEmptyUnmappedFields()
        {
            if (MasterDataSource != null)
            {
                for (int i = 0; i < MasterDataSource.DataFormatter.OutputFieldsList.RecordCount; i++)
                {
                    Field masterField = MasterDataSource.DataFormatter.OutputFieldsList[i];
                    if (masterField is EmptyExtraField)
                    {
                        if (!this.IsFieldMapped(i))
                        {
                            masterDataSource.DataFormatter.OutputFieldsList.Remove(masterField);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns amount of fields. Only actual fields are counted.
        /// Empty field at the end of data table is not counted
        /// So use this to get amount of records, not <see cref="RecordCount" /> !!!
        /// </summary>
        public int ActualRecordCount
        {
            // Without a master data source RecordCount is 0, so this gives -1, and loops bounded
            // by it do not run.
            get { return RecordCount - 1; }
        }

        /// <summary>
        /// One more than the master field count, because the grid shows a blank last row for adding
        /// fields. The result is 0 without a master data source or formatter.
        /// </summary>
        public int RecordCount
        {
            get 
            {
                int result = 0;
                if (MasterDataSource != null && MasterDataSource.DataFormatter != null)
                {
                    result = MasterDataSource.DataFormatter.OutputFieldsList.RecordCount + 1;
                }
                return result;
            }
        }

        /// <summary>
        /// Counts every StaticFields member plus one column per non-master source; the count does
        /// not depend on the master.
        /// </summary>
        public int ColumnCount
        {
            get { return  StaticFieldsCount + NonMasterDataSources.Count; }
        }

        /// <summary>
        /// Unknown or negative column indices give an empty string.
        /// </summary>
        public string GetColumnName(int colIndex)
        {
            string result = "";
            if (colIndex < StaticFieldsCount)
            {
                switch ((StaticFields)colIndex)
                {
                    case StaticFields.Name:
                        // The name column's header shows the master's table name and data source
                        // id, or "Field name" when there is no master.
                        result = MasterDataSource != null ? MasterDataSource.InputGardeLioReader.GetConfiguration().TableName + " (" + MasterDataSource.InputGardeLioReader.GetConfiguration().DataSourceId.ToString() + ")" : "Field name";
                        break;
                    case StaticFields.PrimaryKey:
                        result = "Primary Key";
                        break;
                    case StaticFields.Selected:
                        result = "Selected";
                        break;
                    case StaticFields.ToTransfer:
                        result = "Transfer Only";
                        break;
                    case StaticFields.Fuzzy:
                        result = "Fuzzy Match";
                        break;
                    case StaticFields.ExactMatch:
                        result = "Exact Match";
                        break;
                    case StaticFields.CrossColumn:
                        result = "Cross Column";
                        break;
                    case StaticFields.MappedOrdinal:
                        result = "MappedOrdinal";
                        break;
                    case StaticFields.HierarchyIndex:
                        result = "Hierarchy Index";
                        break;
                    case StaticFields.Algo:
                        result = "Algorithm";
                        break;
                    case StaticFields.FuzzyLevel:
                        result = "Minimum Match";
                        break;
                    case StaticFields.Acronym:
                        result = "Match Acronyms";
                        break;
                    case StaticFields.MasterOnThis:
                        result = "Master On This Field";
                        break;
                    case StaticFields.Order:
                        result = "Ascending";
                        break;
                    case StaticFields.MatchDefinitionIndex:
                        result = "MatchDefinitionIndex";
                        break;
                }
            }
            else
            {
                // Same column layout as GetData: non-master sources start right after the static
                // columns.
                int dataSourceIndex = colIndex - StaticFieldsCount;
                if (dataSourceIndex >= 0 && dataSourceIndex < NonMasterDataSources.Count)
                {
                    // The header adds a 1-based number to the table name, so the first non-master
                    // source shows as "(1)".
                    result = GetDataSourceColumnName(NonMasterDataSources[dataSourceIndex].InputGardeLioReader.GetConfiguration().TableName, dataSourceIndex + 1);
                }
            }
            return result;
        }

        #endregion
    }
}
