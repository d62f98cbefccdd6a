/*
 * Keeps an ordered flat list of regex steps, each tagged with a group index, and runs them as text
 * transformations. RefreshGroups rebuilds the cached per-group lists from runs of equal group
 * index, renumbers the steps and marks each step valid or invalid. ProcessAllGroups sends the same
 * input through every group via ProcessFromFirstStep and merges the named outputs into one list. A
 * grid reads and writes cells through GetData and SetData; SetData refreshes the groups and raises
 * OnRegExChanged. FromTable and ToTable move the steps to and from a DataTable. Add, Remove and
 * the Move methods leave the cached groups stale, so RefreshGroups must run before MoveDown or
 * processing relies on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using cymetix.XtraGridHelper;
using System.Text.RegularExpressions;

namespace cymetix.Data.Format.RegEx
{
    public class RegexStepList : IContainer2CoordsMapper
    {
        /// <summary>
        /// When set, this mapper supplies Name and the name field is not consulted.
        /// </summary>
        private readonly FieldFormatMapper fieldFormatMapper;

        public RegexStepList(FieldFormatMapper fieldFormatMapper)
        {
            this.fieldFormatMapper = fieldFormatMapper;
        }

        /// <summary>
        /// Without a mapper, Name comes from the name passed here.
        /// </summary>
        public RegexStepList(string name)
        {
            this.name = name;
        }

        #region field names

        /// <summary>
        /// Member positions are grid column indices and indexes into namesStrings, so the order
        /// here must stay aligned with namesStrings and with the casts in GetData and SetData.
        /// </summary>
        public enum Names
        {
            Group,
            IndexInGroup,
            Regex,
            Replacement,
            IgnoreCase,
            RightToLeft,
            Multiline,
            Singleline,
            IgnorePatternWhitespace,
            ECMAScript,
            ExplicitCapture,
            CultureInvariant
        }

        /// <summary>
        /// The options column holds the whole RegexOptions value as an int, so it has no Names
        /// member of its own.
        /// </summary>
        private string optionsFieldName { get { return "options"; } }
        /// <summary>
        /// Column labels parallel to Names, one per member in the same order; Name2string indexes
        /// this array with the enum value.
        /// </summary>
        private static string[] namesStrings = 
        {
            "Group",
            "no",
            "Regex",
            "Replacement",
            "IGNC",
            "RTL",
            "ML",
            "SL",
            "IWS",
            "ECMA",
            "EC",
            "Cul"
        };

        #endregion

        /// <summary>
        /// Master ordering of all steps; steps of one group are expected to sit next to each other,
        /// because RefreshGroups forms groups from contiguous runs.
        /// </summary>
        private List<RegexStep> regexSteps = new List<RegexStep>();
        /// <summary>
        /// Derived from regexSteps by RefreshGroups and not updated by Add, Remove or the Move
        /// methods.
        /// </summary>
        private List<List<RegexStep>> regexGroups = new List<List<RegexStep>>();
        string name;
        /// <summary>
        /// Number of groups that have replacing steps but no matching step; set by RefreshGroups.
        /// </summary>
        private int replacementGroupsCount;
        /// <summary>
        /// Set by RefreshGroups when any step ends up with the Invalid state.
        /// </summary>
        private bool invalidStepExists;
        
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get 
            {
                // The mapper's name takes precedence, so the setter below has no visible effect
                // while a mapper is present.
                if (fieldFormatMapper != null)
                {
                    return fieldFormatMapper.Name;
                }
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Step count in all groups
        /// </summary>
        public int Count { get { return regexSteps.Count; } }

        /// <summary>
        /// Gets the groups count.
        /// </summary>
        /// <value>The groups count.</value>
        public int GroupsCount { get { return RegexGroups.Count; } }

        public int ReplacementGroupsCount
        {
            get
            {
                return replacementGroupsCount;
            }
            private set
            {
                replacementGroupsCount = value;
            }
        }

        public bool InvalidStepExists
        {
            get
            {
                return invalidStepExists;
            }
            private set
            {
                invalidStepExists = value;
            }
        }

        protected List<List<RegexStep>> RegexGroups
        {
            get
            {
                return regexGroups;
            }
            set
            {
                regexGroups = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="RegexStepList"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public bool Valid
        {
            get
            {
                // A replace-only group may appear at most once; a second one makes the list
                // invalid even though RefreshGroups does not set InvalidStepExists for it.
                return !InvalidStepExists && ReplacementGroupsCount <= 1;
            }
        }

        public RegexStep this[int index]
        {
            get
            {
                return regexSteps[index];
            }
            set
            {
                regexSteps[index] = value;
            }
        }

        /// <summary>
        /// Adds the regexStep again with groupIndex.
        /// </summary>
        /// <param name="regexStep">The step.</param>
        public void Add(RegexStep regexStep)
        {
            // Inserts the step after the last existing step with the same group index so the group
            // stays contiguous. Example: group indices [0,0,1] and a new step for group 0 gives
            // insertPos 2, so the list becomes [0,0,0,1]. With no match the step is appended, and
            // RefreshGroups then treats it as the last group whatever its index.
            int insertPos = -1;
            // The default index of -1 from RegexStep is clamped to group 0.
            if (regexStep.GroupIndex < 0)
            {
                regexStep.GroupIndex = 0;
            }
            for (int i = 0; i < Count; i++)
            {
                if (this[i].GroupIndex == regexStep.GroupIndex)
                {
                    insertPos = i + 1;
                }
            }
            // insertPos equal to Count means the group ends the list, so a plain append gives the
            // same order.
            if (insertPos < Count && insertPos != -1)
            {
                regexSteps.Insert(insertPos, regexStep);
            }
            else
            {
                regexSteps.Add(regexStep);
            }
        }

        /// <summary>
        /// Adds a regex step into new group.
        /// </summary>
        /// <param name="regexStep">The regex step.</param>
        public void AddIntoNewGroup(RegexStep regexStep)
        {
            // The new group number is one past the last step's group. Example: a last step in
            // group 2 puts the new step in group 3, and an empty list starts at 0.
            int newGrp = Count > 0 ? (this[Count - 1].GroupIndex + 1) : 0;
            regexStep.GroupIndex = newGrp;
            regexStep.IndexInGroup = 0;
            regexSteps.Add(regexStep);
        }

        /// <summary>
        /// Removes the specified step.
        /// </summary>
        /// <param name="regexStep">The step.</param>
        public void Remove(RegexStep regexStep)
        {
            // The cached groups are not refreshed here; call RefreshGroups before relying on
            // RegexGroups or the index properties.
            regexSteps.Remove(regexStep);
        }

        /// <summary>
        /// Removes the step at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            regexSteps.RemoveAt(index);
        }

        /// <summary>
        /// Clears all steps.
        /// </summary>
        public void Clear()
        {
            regexSteps.Clear();
            // Both lists are emptied so no cached group keeps steps that are no longer in the
            // list.
            RegexGroups.Clear();
        }

        /// <summary>
        /// Moves the given index up in a group.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns><c>true</c> if change is done; otherwise, <c>false</c>.</returns>
        public bool MoveUp(int index)
        {
            bool ret = false;
            try
            {
                // IndexInGroup comes from the last RefreshGroups; a value above 0 means the
                // previous list entry belongs to the same group, so swapping keeps the step inside
                // it. The swap does not update IndexInGroup, so RefreshGroups is needed before
                // another move.
                if (regexSteps[index].IndexInGroup > 0)
                {
                    RegexStep tmp = regexSteps[index - 1];
                    regexSteps[index - 1] = regexSteps[index];
                    regexSteps[index] = tmp;
                    ret = true;
                }
            }
            catch
            {
            }
            // An out-of-range index throws inside the try and is swallowed, so the caller simply
            // gets false.
            return ret;
        }

        /// <summary>
        /// Moves the given index down in a group.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns><c>true</c> if change is done; otherwise, <c>false</c>.</returns>
        public bool MoveDown(int index)
        {
            bool ret = false;
            try
            {
                RegexStep toMove = regexSteps[index];
                // Needs RegexGroups to be current, because the step's GroupIndex indexes the
                // cached groups.
                int cntInGroup = RegexGroups[toMove.GroupIndex].Count;
                // Only a step that is not the last of its group moves down. Example: in a 3-step
                // group, IndexInGroup 2 fails this test and nothing moves.
                if (toMove.IndexInGroup < cntInGroup - 1)
                {
                    RegexStep tmp = regexSteps[index + 1];
                    regexSteps[index + 1] = regexSteps[index];
                    regexSteps[index] = tmp;
                    ret = true;
                }
            }
            catch
            {
            }
            return ret;
        }

        public static string Name2string(Names name)
        {
            // Casts the enum to its position in namesStrings, so the label follows the enum order.
            return namesStrings[(int)name];
        }

        public static Names String2name(string name)
        {
            // A label that matches nothing returns Names.Regex.
            Names ret = Names.Regex;
            for (int i = 0; i < namesStrings.Length; i++)
            {
                // The comparison ignores case; a null name throws on ToLower.
                if (namesStrings[i].ToLower() == name.ToLower())
                {
                    ret = (Names)i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the persisted layout: group, regex, replacement and options. IndexInGroup is not
        /// stored, because the row order keeps the order inside each group.
        /// </summary>
        private DataTable createStorageTable()
        {
            DataTable dataTable = new DataTable("regex storage");
            DataColumn dataColumn;
            dataColumn = new DataColumn(Name2string(Names.Group), typeof(int), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(Name2string(Names.Regex), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(Name2string(Names.Replacement), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(optionsFieldName, typeof(int), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            return dataTable;
        }

        /// <summary>
        /// Loads from a table.
        /// </summary>
        /// <param name="table">The table.</param>
        public void FromTable(DataTable table)
        {
            // Clearing first makes a load replace the list instead of appending to it.
            Clear();
            foreach (DataRow row in table.Rows)
            {
                RegexStep regex = new RegexStep();
                // The casts require every cell to hold a non-null value of the column type; a
                // DBNull cell throws.
                regex.GroupIndex = (int)row[Name2string(Names.Group)];
                regex.Regex = (string)row[Name2string(Names.Regex)];
                regex.Replacement = (string)row[Name2string(Names.Replacement)];
                // Assigning through the RegexOptions property prunes conflicting options as they
                // are loaded.
                regex.RegexOptions = (RegexOptions)row[optionsFieldName];
                // Add, rather than a direct append, regroups rows of the same group even if the
                // table interleaves them.
                Add(regex);
            }
            // Assigns IndexInGroup, states and group numbering for the loaded steps.
            RefreshGroups();
        }

        /// <summary>
        /// Saves into a data table.
        /// </summary>
        /// <returns></returns>
        public DataTable ToTable()
        {
            // Rows are written in list order, which FromTable relies on to rebuild the order
            // inside each group.
            DataTable ret = createStorageTable();
            foreach (RegexStep regex in regexSteps)
            {
                DataRow row = ret.NewRow();
                row[Name2string(Names.Group)] = regex.GroupIndex;
                row[Name2string(Names.Regex)] = regex.Regex;
                row[Name2string(Names.Replacement)] = regex.Replacement;
                row[optionsFieldName] = regex.RegexOptions;
                ret.Rows.Add(row);
            }
            return ret;
        }

        /// <summary>
        /// Refreshes the all steps states in context of their group states.
        /// If some group's step is invalid then also InvalidStepExists is set true.
        /// </summary>
        public void RefreshGroups()
        {
            // Pass one splits the list into groups at each change of GroupIndex; pass two
            // renumbers and validates. Example: group indices [0,0,3,3,5] give three groups,
            // renumbered 0, 1 and 2.
            InvalidStepExists = false;
            RegexGroups.Clear();
            // int.MinValue never equals a real index once Add has clamped it, so the first step
            // always opens a group.
            int currGroupIndex = int.MinValue;
            List<RegexStep> gr = null;
            // Create steps group list
            for (int i = 0; i < Count; i++)
            {
                RegexStep currStep = this[i];
                if (currStep.GroupIndex != currGroupIndex)
                {
                    gr = new List<RegexStep>();
                    RegexGroups.Add(gr);
                    currGroupIndex = currStep.GroupIndex;
                }
                gr.Add(currStep);
            }
            // Refresh steps states
            ReplacementGroupsCount = 0;
            for (int i = 0; i < RegexGroups.Count; i++)
            {
                gr = RegexGroups[i];
                bool hadMatch = false;
                bool groupOfReplacementsFound = false;
                for (int j = 0; j < gr.Count; j++)
                {
                    RegexStep step = gr[j];
                    // Renumbering closes gaps, so GroupIndex always equals the position in
                    // RegexGroups afterwards, which MoveDown needs.
                    step.GroupIndex = i;
                    step.IndexInGroup = j;
                    switch (step.Kind)
                    {
                        case RegexStep.Kinds.Matching:
                            // Only the first matching step in a group is valid; a later matching
                            // step is Invalid.
                            step.State = hadMatch ? RegexStep.States.Invalid : RegexStep.States.OK;
                            // if this is matching regex in group of matchings (group with index 0) then take it also as a matching regex for PLX
                            if (i == 0)
                            {
                                // Each matching step of group 0 overwrites this field, so the last
                                // one there wins.
                                MatchingRegexFromFisrtGroup = step.Regex;
                            }
                            hadMatch = true;
                            break;
                        case RegexStep.Kinds.Replacing:
                            // A replacing step must come before the group's matching step; one
                            // after it is Invalid.
                            step.State = hadMatch ? RegexStep.States.Invalid : RegexStep.States.OK;
                            groupOfReplacementsFound = true;
                            break;
                        case RegexStep.Kinds.Undefined:
                            // Undefined means a replacement with no pattern, which can never be
                            // run, so it is always Invalid.
                            step.State = RegexStep.States.Invalid;
                            break;
                        case RegexStep.Kinds.Empty:
                            // A step with neither a pattern nor a replacement is skipped during
                            // processing, so it is always accepted.
                            step.State = RegexStep.States.OK;
                            break;
                    }
                    if (step.State == RegexStep.States.Invalid)
                    {
                        InvalidStepExists = true;
                    }
                }
                // Only a group with replacing steps and no matching step counts as a replace-only
                // group. Example: groups A (replace only), B (match) and C (replace only) give a
                // count of 2, every step of C is marked Invalid, and Valid becomes false.
                if (!hadMatch && groupOfReplacementsFound)
                {
                    ReplacementGroupsCount++;
                    if (ReplacementGroupsCount > 1)
                    {
                        for (int k = 0; k < gr.Count; k++)
                        {
                            gr[k].State = RegexStep.States.Invalid;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes all regex groups.
        /// </summary>
        /// <param name="inText">In text.</param>
        /// <returns></returns>
        public List<string> ProcessAllGroups(string inText, out string[] groupNames, out bool successful)
        {
            // An invalid list skips processing and returns an empty list, empty names and
            // successful still true.
            List<string> result = new List<string>();
            List<string> totalGroupNames = new List<string>();
            groupNames = new string[] { };
            successful = true;
            if (Valid)
            {
                // Every group starts from the same original inText; groups are not chained, and
                // their outputs only meet in mergeResults.
                for (int i = 0; i < RegexGroups.Count; i++)
                {
                    List<RegexStep> gr = RegexGroups[i];
                    bool replacedOnly;
                    bool replSuccess;
                    string inTextOfThisStep;
                    // Runs the group through its last step, so every step in the group takes part.
                    List<string> thisGroupResult = ProcessFromFirstStep(i, gr.Count - 1, inText, 
                        out inTextOfThisStep, out groupNames, out replacedOnly, out replSuccess);
                    // One group that fails is enough to make the whole run unsuccessful.
                    if (!replSuccess)
                    {
                        successful = false;
                    }
                    // as this step does not contain replacing groups, the result index 0 belongs to "0" name
                    if (replacedOnly)
                    {
                        mergeResults(groupNames, result, totalGroupNames, thisGroupResult);
                    }
                    else
                    {
                        // In the first group that contributes output, a matching group's
                        // whole-match value, which is named after Name, is replaced by the full
                        // input text.
                        if (groupNames.Length > 0 && result.Count == 0)
                        {
                            thisGroupResult[0] = inText;
                        }
                        mergeResults(groupNames, result, totalGroupNames, thisGroupResult);
                    }
                }

                // fill empty not defined fields in results
                groupNames = totalGroupNames.ToArray();
                int compensation = groupNames.Length - result.Count;

                for (int i = 0; i < compensation; i++)
                {
                    result.Add("");
                }
            }
            return result;
        }

        /// <summary>
        /// result and totalGroupNames are parallel lists keyed by group name. An existing name is
        /// overwritten only by a non-empty value; a new name is appended with its value. Example: a
        /// first group gives names [X,a] with ["abc","1"], and a second gives [X,a,b] with
        /// ["","","7"]; X and a keep their values and b is added with "7".
        /// </summary>
        private static void mergeResults(string[] groupNames, List<string> result, List<string> totalGroupNames, List<string> singleGroupResults)
        {
            for (int i = 0; i < groupNames.Length; i++)
            {
                string name = groupNames[i];
                // do not fill empty or out of range names
                string res = i < singleGroupResults.Count ? singleGroupResults[i] : "";
                bool added = false;
                for (int j = 0; j < result.Count; j++)
                {
                    if (name == totalGroupNames[j])
                    {
                        added = true;
                        if (string.IsNullOrEmpty(res))
                        {
                            break;
                        }
                        result[j] = res;
                        break;
                    }
                }
                if (!added)
                {
                    result.Add(res);
                    totalGroupNames.Add(name);
                }
            }
        }

        /// <summary>
        /// Processes the given step of the given groups.
        /// groupIndex and ind/indexInGroup define the processing step end which means that all
        /// steps are executed in given order from first step to the given ending step.
        /// </summary>
        /// <param name="groupIndex">Index of the group.</param>
        /// <param name="indexInGroup">The index in group.</param>
        /// <param name="inText">The in text.</param>
        /// <param name="inTextOfThisStep">The in text of this step.</param>
        /// <param name="groupNames">The group names.</param>
        /// <param name="replacedOnly">if set to <c>true</c> the group contains replacements and not a match.</param>
        /// <param name="successful">Success</param>
        public List<string> ProcessFromFirstStep(int groupIndex, int indexInGroup, string inText, out string inTextOfThisStep, out string[] groupNames, out bool replacedOnly, out bool successful)
        {
            // check if step is only replacing and no matching is present
            replacedOnly = true;
            // the first string is the total string
            List<string> result = new List<string>();
            // The out values start empty, so a range with only empty steps returns no names and no
            // results.
            groupNames = new string[] { };
            inTextOfThisStep = inText;
            List<RegexStep> regexGroup = RegexGroups[groupIndex];
            // Runs every step from the first through indexInGroup in order; the whole group uses
            // one input unless replacements rewrite it.
            for (int i = 0; i <= indexInGroup; i++)
            {
                RegexStep regexStep = regexGroup[i];
                // Steps with neither pattern nor replacement are skipped.
                if (!string.IsNullOrEmpty(regexStep.Regex) || !string.IsNullOrEmpty(regexStep.Replacement))
                {
                    // An invalid pattern makes the Regex constructor throw an ArgumentException,
                    // which propagates to the caller.
                    Regex rgx = new Regex(regexStep.Regex, regexStep.RegexOptions);
                    if (!string.IsNullOrEmpty(regexStep.Replacement))
                    {
                        // Each step that runs replaces the previous result, so only the last
                        // step's output is returned.
                        result.Clear();
                        string resStr = rgx.Replace(inTextOfThisStep, regexStep.Replacement);
                        // Only replacements before the last step feed the next step, so
                        // inTextOfThisStep ends as the input the final step saw.
                        if (i < indexInGroup)
                        {
                            inTextOfThisStep = resStr;
                        }
                        result.Add(resStr);
                        // A replacement yields a single value, named after this list's Name.
                        groupNames = new string[] { Name };
                    }
                    else
                    {
                        replacedOnly = false;
                        // A matching step reads the current text but does not change it for later
                        // steps.
                        Match mtch = rgx.Match(inTextOfThisStep);
                        result.Clear();
                        foreach (Group group in mtch.Groups)
                        {
                            result.Add(group.Value);
                        }
                        // GetGroupNames lists numbered groups before named ones, the same order in
                        // which Groups enumerates, so names and values pair by index.
                        groupNames = rgx.GetGroupNames();
                        // if there is just one group of matches try to use the name of the 
                        // whole regular expression as its name
                        // this rises the transparency but is a simplification
                        if (groupNames.Length > 0 && groupNames[0] == "0")
                        {
                            groupNames[0] = Name;
                        }
                    }
                }
            }
            if (result.Count == 1)
            {
                // A single result, from a replacement or a match with no capture groups, counts as
                // success only if its trimmed value is non-blank and differs from the trimmed
                // input. Example: replacing in "ab" that still yields "ab" gives false.
                successful = (inText.Trim() != result[0].Trim() && result[0].Trim() != "");
            }
            else if (result.Count > 1)
            {
                successful = true;
                // With capture groups, every group from index 1 on must be non-empty; the whole
                // match at index 0 is not checked.
                for (int j = 1; j < result.Count; j++)
                {
                    if (result[j] == "")
                    {
                        successful = false;
                        break;
                    }
                }
            }
            else
            {
                // No result means every step in the range was skipped.
                successful = false;
            }
            return result;
        }

        /// <summary>
        /// This method is only made to quickly assign all elements of one RegEx list into the other one without copy data
        /// This program not able to do enough steps because of speed afford
        /// </summary>
        /// <param name="source">The source.</param>
        public void AssignSteps(RegexStepList source)
        {
            // Shares the source's list object rather than copying it, so later edits through
            // either list change both. RegexGroups is not rebuilt, so RefreshGroups is needed
            // here.
            regexSteps = source.regexSteps;
        }

        /// <summary>
        /// Gets data in the given coordinates
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        public object GetData(int rowIndex, int colIndex)
        {
            object result = null;
            // An out-of-range rowIndex throws from the list indexer.
            RegexStep step = this[rowIndex];
            // colIndex follows the Names order; a column with no case here returns null.
            switch ((Names)colIndex)
            {
                case Names.Regex: result = step.Regex;
                    break;
                case Names.Replacement: result = step.Replacement;
                    break;
                case Names.IndexInGroup: result = step.IndexInGroup;
                    break;
                case Names.Group: result = step.GroupIndex;
                    break;
                // Option columns return the flag as a bool, which the grid shows as a check box.
                case Names.RightToLeft: result = step.IsSet(RegexOptions.RightToLeft);
                    break;
                case Names.Multiline: result = step.IsSet(RegexOptions.Multiline);
                    break;
                case Names.Singleline: result = step.IsSet(RegexOptions.Singleline);
                    break;
                case Names.IgnorePatternWhitespace: result = step.IsSet(RegexOptions.IgnorePatternWhitespace);
                    break;
                case Names.ECMAScript: result = step.IsSet(RegexOptions.ECMAScript);
                    break;
                case Names.IgnoreCase: result = step.IsSet(RegexOptions.IgnoreCase);
                    break;
                case Names.ExplicitCapture: result = step.IsSet(RegexOptions.ExplicitCapture);
                    break;
                case Names.CultureInvariant: result = step.IsSet(RegexOptions.CultureInvariant);
                    break;
            }
            return result;
        }

    #region IContainer2CoordsMapper Members
        /// <summary>
        /// Sets data to the given coordinates.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            RegexStep step = this[rowIndex];
            // Option columns take a bool or a string that parses as a bool; any other value, or a
            // string that does not parse, counts as false.
            bool boolValue = false;
            if (obj is bool)
            {
                boolValue = (bool)obj;
            }
            else if (obj is string)
            {
                bool.TryParse(obj as string, out boolValue);

            }
            switch ((Names)colIndex)
            {
                // Pattern and replacement cells must hold a string or null; another type throws
                // InvalidCastException.
                case Names.Regex: step.Regex = (string)obj;
                    break;
                case Names.Replacement: step.Replacement = (string)obj;
                    break;
                // SetRegexOptionSafe also clears options that conflict with the one being turned
                // on, so one edit can change other columns.
                case Names.RightToLeft: step.SetRegexOptionSafe(RegexOptions.RightToLeft, boolValue);
                    break;
                case Names.Multiline: step.SetRegexOptionSafe(RegexOptions.Multiline, boolValue);
                    break;
                case Names.Singleline: step.SetRegexOptionSafe(RegexOptions.Singleline, boolValue);
                    break;
                case Names.IgnorePatternWhitespace: step.SetRegexOptionSafe(RegexOptions.IgnorePatternWhitespace, boolValue);
                    break;
                case Names.ECMAScript: step.SetRegexOptionSafe(RegexOptions.ECMAScript, boolValue);
                    break;
                case Names.IgnoreCase: step.SetRegexOptionSafe(RegexOptions.IgnoreCase, boolValue);
                    break;
                case Names.ExplicitCapture: step.SetRegexOptionSafe(RegexOptions.ExplicitCapture, boolValue);
                    break;
                case Names.CultureInvariant: step.SetRegexOptionSafe(RegexOptions.CultureInvariant, boolValue);
                    break;
            }
            // Any edit can change a step's Kind, so states and groups are recomputed before
            // listeners are told.
            RefreshGroups();
            // Listeners are notified only after the groups are refreshed, so they read current
            // states.
            if (OnRegExChanged != null)
            {
                OnRegExChanged(this);
            }
        }

        public int RecordCount
        {
            // Same as Count: one grid row per step.
            get { return regexSteps.Count; }
        }

        public int ColumnCount
        {
            // One grid column per Names member, 12 in all, including the Group and IndexInGroup
            // columns that SetData ignores.
            get { return Enum.GetNames(typeof(Names)).Length; }
        }

        #endregion

        #region IContainer2CoordsMapper Members

        public delegate void RegExChangedDelegate(RegexStepList regexStepList);
        /// <summary>
        /// A public delegate field invoked after every SetData with this list as its argument.
        /// </summary>
        public RegExChangedDelegate OnRegExChanged;

        #endregion

        /// <summary>
        /// Written by RefreshGroups from the matching steps of group 0.
        /// </summary>
        public string MatchingRegexFromFisrtGroup;

        /// <summary>
        /// Gets the name of the column.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        public string GetColumnName(int colIndex)
        {
            // The column label comes from namesStrings through the Names position.
            return Name2string((Names)colIndex);

        }
    }

    /// <summary>
    /// An Regex containing a matching or replacement
    /// </summary>
    public class RegexStep
    {
        /// <summary>
        /// Derived by the Kind property from which of the pattern and the replacement are empty.
        /// </summary>
        public enum Kinds
        {
            Matching,
            Replacing,
            Undefined,
            Empty
        }
        /// <summary>
        /// Assigned by RegexStepList.RefreshGroups, not by the step itself.
        /// </summary>
        public enum States
        {
            OK,
            Invalid
        }

        string regex = "";
        string replacement = "";
        /// <summary>
        /// -1 marks a step not yet placed; RegexStepList.Add clamps it to 0 and RefreshGroups
        /// assigns the real values.
        /// </summary>
        int groupIndex = -1;
        int indexInGroup = -1;
        RegexOptions regexOptions;
        States state = States.OK;

        /// <summary>
        /// Gets or sets the regex.
        /// </summary>
        /// <value>The regex.</value>
        public string Regex
        {
            get
            {
                return regex;
            }
            set
            {
                regex = value;
            }
        }

        /// <summary>
        /// Gets or sets the replacement.
        /// </summary>
        /// <value>The replacement.</value>
        public string Replacement
        {
            get
            {
                return replacement;
            }
            set
            {
                replacement = value;
            }
        }

        public int GroupIndex
        {
            get
            {
                return groupIndex;
            }
            set
            {
                groupIndex = value;
            }
        }

        public int IndexInGroup
        {
            get
            {
                return indexInGroup;
            }
            set
            {
                indexInGroup = value;
            }
        }

        /// <summary>
        /// The setter stores the raw value, then re-applies Multiline, Singleline and ECMAScript
        /// through SetRegexOptionSafe to prune conflicts. Order matters: Multiline|Singleline ends
        /// as Multiline. Example: Singleline|ECMAScript ends as Singleline, because turning on
        /// Singleline clears ECMAScript before the ECMAScript check runs.
        /// </summary>
        public RegexOptions RegexOptions
        {
            get
            {
                return regexOptions;
            }
            set
            {
                regexOptions = value;
                SetRegexOptionSafe(RegexOptions.Multiline, IsSet(RegexOptions.Multiline));
                SetRegexOptionSafe(RegexOptions.Singleline, IsSet(RegexOptions.Singleline));
                SetRegexOptionSafe(RegexOptions.ECMAScript, IsSet(RegexOptions.ECMAScript));
            }
        }

        /// <summary>
        /// Gets the kind.
        /// </summary>
        /// <value>The kind.</value>
        public Kinds Kind
        {
            // Pattern only gives Matching, both parts give Replacing, neither gives Empty, and a
            // replacement without a pattern stays Undefined.
            get
            {
                Kinds ret = Kinds.Undefined;
                if (!string.IsNullOrEmpty(Regex) && string.IsNullOrEmpty(Replacement))
                {
                    ret = Kinds.Matching;
                }
                else if (!string.IsNullOrEmpty(Regex) && !string.IsNullOrEmpty(Replacement))
                {
                    ret = Kinds.Replacing;
                }
                else if (string.IsNullOrEmpty(Regex) && string.IsNullOrEmpty(Replacement))
                {
                    ret = Kinds.Empty;
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public States State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        /// <summary>
        /// Simple set Regex option according to the "enabled" value.
        /// </summary>
        /// <param name="enumeratedObject">The enumeratedObject.</param>
        /// <param name="wantedEnum">The option.</param>
        /// <param name="enabled">set true to enable or false to disable</param>
        static void simpleSetRegexOption(ref RegexOptions enumeratedObject, RegexOptions wantedEnum, bool enabled)
        {
            // Disabling uses XOR only when the flag is set, because XOR on a cleared flag would
            // turn it on. Example: with IgnoreCase off, disabling IgnoreCase leaves the value
            // unchanged.
            if (enabled)
            {
                enumeratedObject |= wantedEnum;
            }
            else if (getOptionState(enumeratedObject, wantedEnum))
            {
                enumeratedObject = enumeratedObject ^ wantedEnum;
            }
        }
        /// <summary>
        /// Sets regex option.
        /// </summary>
        /// <param name="option">The option.</param>
        /// <param name="enabled">true to enable or false to disable</param>
        public void SetRegexOptionSafe(RegexOptions option, bool enabled)
        {
            // Applies the same rules to this step's backing field, bypassing the property setter's
            // re-normalization.
            SetRegexOptionSafe(ref regexOptions, option, enabled);
        }

        /// <summary>
        /// Sets regex option.
        /// </summary>
        /// <param name="enumeratedObject">The enumeratedObject to be changed</param>
        /// <param name="option">The option.</param>
        /// <param name="enabled">true to enable or false to disable</param>
        public static void SetRegexOptionSafe(ref RegexOptions enumeratedObject, RegexOptions option, bool enabled)
        {
            // The requested flag is applied first, then its conflicts are cleared; disabling a
            // flag never touches other flags.
            simpleSetRegexOption(ref enumeratedObject, option, enabled);
            if (enabled)
            {
                // set or unset dependent simple regex options
                if (option == RegexOptions.Singleline)
                {
                    // Singleline and Multiline exclude each other; the one turned on last wins.
                    simpleSetRegexOption(ref enumeratedObject, RegexOptions.Multiline, false);
                }
                if (option == RegexOptions.Multiline)
                {
                    simpleSetRegexOption(ref enumeratedObject, RegexOptions.Singleline, false);
                }
                // Keeps ECMAScript from coexisting with the options the .NET Regex constructor
                // rejects alongside it.
                if (option == RegexOptions.RightToLeft ||
                    option == RegexOptions.ExplicitCapture ||
                    option == RegexOptions.Singleline ||
                    option == RegexOptions.IgnorePatternWhitespace ||
                    option == RegexOptions.CultureInvariant)
                {
                    simpleSetRegexOption(ref enumeratedObject, RegexOptions.ECMAScript, false);
                }
                if (option == RegexOptions.ECMAScript)
                {
                    // Turning on ECMAScript clears the same set of options, so the pair rule holds
                    // from either side.
                    simpleSetRegexOption(ref enumeratedObject, RegexOptions.ExplicitCapture, false);
                    simpleSetRegexOption(ref enumeratedObject, RegexOptions.Singleline, false);
                    simpleSetRegexOption(ref enumeratedObject, RegexOptions.IgnorePatternWhitespace, false);
                    simpleSetRegexOption(ref enumeratedObject, RegexOptions.RightToLeft, false);
                    simpleSetRegexOption(ref enumeratedObject, RegexOptions.CultureInvariant, false);
                }
            }
        }

        private static bool getOptionState(RegexOptions enumeratedObject, RegexOptions wantedEnum)
        {
            // All bits of wantedEnum must be set, so a combined mask is true only when every part
            // is present.
            return (enumeratedObject & wantedEnum) == wantedEnum;
        }

        public bool IsSet(RegexOptions option)
        {
            // Reads through the RegexOptions property, which returns the stored flags as they are.
            return getOptionState(RegexOptions, option); 
        }
    }
}
