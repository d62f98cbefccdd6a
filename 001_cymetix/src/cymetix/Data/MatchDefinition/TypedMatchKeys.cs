/*
 * Holds a set of match keys, at most one per spec type, each with a fuzzy flag and a fuzzy level,
 * and applies them to the fields of a FormatOutputFieldsMapper. Keys enter through Add or
 * KeysFromTable and leave through KeysToTable. AssociateFields groups the mapper's fields by
 * PredefinedType under each key, and both description properties and ApplyOnActiveMatchDefinition
 * read those groups. Applying first checks that every key's type occurs among the mapper's fields,
 * then sets exact, fuzzy and cross-column flags. It acts on the fields grouped by the last
 * AssociateFields call, not on the mapper passed to it, except when it clears
 * SelectedInActiveDefinition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using cymetix.Data.Format;

namespace cymetix.Data.MatchDefinition
{
    public class TypedMatchKeys
    {

        private const string keyFieldName = "key";
        private const string fuzzyFieldName = "fuzzy";
        private const string fuzzyLevelFieldName = "fuzzyLevel";
        private Field field = null;
        /// <summary>
        /// Holds the result of the last CheckIfCanApplyOnActiveMatchDefinitionAndMemorizeResult
        /// call. It is false until that method runs, and ApplyOnActiveMatchDefinition does not
        /// update it.
        /// </summary>
        private bool canApply = false;

        #region Definition/Declaration

        /// <summary>
        /// FuzzyLevel values stored here are the caller's level multiplied by 100.
        /// </summary>
        private Dictionary<cymetix.Data.Format.FieldFormatMapper.SpecTypes, AssociatedFieldInfo> internalDictionaryOfTypes = new Dictionary<cymetix.Data.Format.FieldFormatMapper.SpecTypes, AssociatedFieldInfo>();


        public TypedMatchKeys()
        {
        }


        public int Count
        {
            get { return internalDictionaryOfTypes.Count; }
        }


        /// <summary>
        /// Joins one entry per key with " + ": the type name, wrapped in "Fuzzy ( ... )" when
        /// fuzzy, plus the stored level divided by 100 and printed with no decimals when it is
        /// above zero. With three keys, counter is 1 and 2 for the first two entries, so only those
        /// two are followed by a separator.
        /// </summary>
        public string TypesDescription
        {
            get
            {
                StringBuilder s = new StringBuilder();
                int counter = 1;
                foreach (KeyValuePair<cymetix.Data.Format.FieldFormatMapper.SpecTypes, AssociatedFieldInfo> kv in internalDictionaryOfTypes)
                {
                    bool fuzzy = kv.Value.Fuzzy;

                    if (fuzzy)
                        s.Append("Fuzzy (");

                    s.Append(cymetix.Data.Format.FieldFormatMapper.SpecType2String(kv.Key));

                    if (fuzzy)
                    {
                        if (kv.Value.FuzzyLevel > 0.0F)
                        {
                            s.Append(" ");
                            s.Append((kv.Value.FuzzyLevel / 100.0F).ToString("N0"));
                            s.Append("% ");
                        }
                        s.Append(")");
                    }

                    if (counter < this.Count)
                        s.Append(" + ");

                    counter++;
                }


                return s.ToString();
            }
        }

        /// <summary>
        /// Works like TypesDescription but lists each key's field names joined by " x ". A key
        /// whose Fields list is null or empty prints MISSING FIELD; this happens when its type was
        /// absent from the mapper at the last AssociateFields call, because clearAssociatesFields
        /// left it null.
        /// </summary>
        public string FieldsDescription
        {
            get
            {
                StringBuilder s = new StringBuilder();
                int counter = 1;
                foreach (KeyValuePair<cymetix.Data.Format.FieldFormatMapper.SpecTypes, AssociatedFieldInfo> kv in internalDictionaryOfTypes)
                {
                    bool fuzzy = kv.Value.Fuzzy;

                    if (fuzzy)
                        s.Append("Fuzzy (");

                    if (kv.Value.Fields != null && kv.Value.Fields.Count > 0)
                    {
                        for (int i = 0; i < kv.Value.Fields.Count; i++)
                        {
                            s.Append(kv.Value.Fields[i].Name);

                            if (i < kv.Value.Fields.Count - 1)
                                s.Append(" x ");
                        }
                    }

                    else
                        s.Append("MISSING FIELD");

                    if (fuzzy)
                        s.Append(")");

                    if (counter < this.Count)
                        s.Append(" + ");

                    counter++;
                }


                return s.ToString();
            }
        }

        public Field Field
        {
            get { return field; }
            set { field = value; }
        }

        public bool CanApply
        {
            get { return canApply; }
        }

        #endregion

        #region Utils

        #region Add/Update/Remove

        /// <summary>
        /// A key is added only if its type is not present yet, so a second Add for the same type
        /// keeps the existing fuzzy flag and level. The level is stored multiplied by 100, so 0.8
        /// is kept as 80.
        /// </summary>
        public void Add(cymetix.Data.Format.FieldFormatMapper.SpecTypes specType, bool fuzzy = false, float fuzzyLevel = 0)
        {
            AssociatedFieldInfo associatedFieldInfo = null;
            if (!internalDictionaryOfTypes.TryGetValue(specType, out associatedFieldInfo))
            {
                AssociatedFieldInfo aux = new AssociatedFieldInfo();
                aux.Fuzzy = fuzzy;
                aux.FuzzyLevel = fuzzyLevel * 100.0F;
                internalDictionaryOfTypes.Add(specType, aux);
            }
        }

        /// <summary>
        /// Sets every key's Fields to null. conditionallyAssociateFields then builds new lists only
        /// for the types the mapper contains.
        /// </summary>
        private void clearAssociatesFields()
        {
            foreach (KeyValuePair<cymetix.Data.Format.FieldFormatMapper.SpecTypes, AssociatedFieldInfo> kv in internalDictionaryOfTypes)
            {
                kv.Value.Fields = null;
            }
        }

        /// <summary>
        /// Regroups from scratch in three steps: null every list, give each key whose type occurs
        /// in the mapper an empty list, then append each matching field in mapper order.
        /// </summary>
        public void AssociateFields(FormatOutputFieldsMapper formatOutputFieldsMapper)
        {
            clearAssociatesFields();
            conditionallyAssociateFields(formatOutputFieldsMapper);
        }

        private void conditionallyAssociateFields(FormatOutputFieldsMapper formatOutputFieldsMapper)
        {
            // This pass must come before the append loop so that each key whose type appears in
            // the mapper has a fresh list for the Add below.
            clearAssociatedFields(formatOutputFieldsMapper);

            for (int i = 0; i < formatOutputFieldsMapper.ActualRecordCount; i++)
            {
                Field field = formatOutputFieldsMapper[i];
                cymetix.Data.Format.FieldFormatMapper.SpecTypes specType = field.PredefinedType;
                if (internalDictionaryOfTypes.ContainsKey(specType))
                {
                    // A type shared by several mapper fields collects all of them, which later
                    // makes that key a cross-column match.
                    internalDictionaryOfTypes[specType].Fields.Add(field);
                }
            }
        }

        private void clearAssociatedFields(FormatOutputFieldsMapper formatOutputFieldsMapper)
        {
            for (int i = 0; i < formatOutputFieldsMapper.ActualRecordCount; i++)
            {
                Field field = formatOutputFieldsMapper[i];
                cymetix.Data.Format.FieldFormatMapper.SpecTypes specType = field.PredefinedType;

                if (internalDictionaryOfTypes.ContainsKey(specType))
                {
                    internalDictionaryOfTypes[specType].Fields = new List<Field>();
                }
            }
        }

        #endregion

        #region Apply match keys to every field format in matchColumnOptionMapper, if possible

        /// <summary>
        /// This method checks if it's possible to Apply 
        /// match defined per each column id type. 
        /// This match is valid for all match definition.
        /// </summary>
        /// <returns>true or false</returns>
        public bool CheckIfCanApplyOnActiveMatchDefinitionAndMemorizeResult(
            FormatOutputFieldsMapper formatOutputFieldsMapper)
        {
            canApply = canApplyOnActiveMatchDefinition(
                formatOutputFieldsMapper);
            return canApply;
        }

        /// <summary>
        /// This method checks if it's possible to ApplyToActive 
        /// match defined per each column id type. 
        /// This match is valid for all match definition.
        /// </summary>
        /// <returns>true or false</returns>
        private bool canApplyOnActiveMatchDefinition(FormatOutputFieldsMapper formatOutputFieldsMapper)
        {
            // An empty key set leaves this true, so a check with no keys succeeds.
            bool opCanApply = true;

            // Only the set of types present matters here; the stored false is never read.
            Dictionary<cymetix.Data.Format.FieldFormatMapper.SpecTypes, bool> matchDictionaryOfTypes = new Dictionary<cymetix.Data.Format.FieldFormatMapper.SpecTypes, bool>();
            for (int i = 0; i < formatOutputFieldsMapper.ActualRecordCount; i++)
            {
                Field field = formatOutputFieldsMapper[i];
                cymetix.Data.Format.FieldFormatMapper.SpecTypes specType = field.PredefinedType;

                bool exact;
                if (!matchDictionaryOfTypes.TryGetValue(specType, out exact))
                {
                    matchDictionaryOfTypes.Add(specType, false);
                }
            }

            // The check fails as soon as one key's type has no field in the mapper.
            foreach (KeyValuePair<cymetix.Data.Format.FieldFormatMapper.SpecTypes, AssociatedFieldInfo> kv in internalDictionaryOfTypes)
            {
                if (!matchDictionaryOfTypes.ContainsKey(kv.Key))
                {
                    opCanApply = false;
                    break;
                }
            }

            return opCanApply;
        }

        /// <summary>
        /// This method Applies to Active if canApplyOnActiveMatchDefinition() is 
        /// true to a match defined per each column id type. 
        /// This match is valid for all match definition.
        /// </summary>
        /// <returns>Applied (true) or not</returns>
        public bool ApplyOnActiveMatchDefinition(FormatOutputFieldsMapper formatOutputFieldsMapper)
        {
            bool opCan = false;
            int numberOfCrossColumMatches = 0;
            opCan = canApplyOnActiveMatchDefinition(formatOutputFieldsMapper);


            // When the check fails, no field is changed and false is returned.
            if (opCan)
            {
                // Clears SelectedInActiveDefinition on every mapper field. Fuzzy, ExactMatch and
                // CrossColumnMatch values set by earlier calls are not reset here.
                for (int i = 0; i < formatOutputFieldsMapper.ActualRecordCount; i++)
                {
                    Field field = formatOutputFieldsMapper[i];
                    cymetix.Data.Format.FieldFormatMapper.SpecTypes specType = field.PredefinedType;

                    field.SelectedInActiveDefinition = false;
                }

                foreach (KeyValuePair<cymetix.Data.Format.FieldFormatMapper.SpecTypes, AssociatedFieldInfo> kv in internalDictionaryOfTypes)
                {
                    // Fields is the list from the last AssociateFields call; it is not rebuilt
                    // from the mapper passed to this method.
                    bool isCrossColumns = kv.Value.Fields.Count > 1;

                    bool isMergedField = false;
                    int mergedPosition = -1;
                    // Finds the first CommonField with IsMerged set. When one exists, only that
                    // field receives this key's match flags, and the key's other fields are left
                    // untouched.
                    for (int i = 0; i < kv.Value.Fields.Count; i++)
                    {
                        Field field = kv.Value.Fields[i];
                        if (field is cymetix.Data.Format.CommonField && (field as cymetix.Data.Format.CommonField).IsMerged)
                        {
                            isMergedField = true;
                            mergedPosition = i;
                            break;
                        }


                    }
                    for (int i = 0; i < kv.Value.Fields.Count; i++)
                    {
                        if (isMergedField)
                        {
                            if (mergedPosition == i)
                            {
                                if (kv.Value.Fuzzy)
                                {
                                    kv.Value.Fields[i].Fuzzy = true;
                                    kv.Value.Fields[i].FuzzyLevel = kv.Value.FuzzyLevel;
                                }

                                else
                                {
                                    kv.Value.Fields[i].ExactMatch = true;
                                }
                            }
                        }

                        else
                        {
                            bool crossLimitReached = isCrossColumns ? numberOfCrossColumMatches >= 2 : false;

                            // A fuzzy key copies its stored level, already multiplied by 100, onto
                            // the field. A non-fuzzy key marks the field as an exact match
                            // instead.
                            if (kv.Value.Fuzzy)
                            {
                                kv.Value.Fields[i].Fuzzy = true;
                                kv.Value.Fields[i].FuzzyLevel = kv.Value.FuzzyLevel;
                            }

                            else
                            {
                                kv.Value.Fields[i].ExactMatch = true;
                            }

                            // A key with two or more fields marks each of them as a cross-column
                            // match. The counter keeps a running total across all keys.
                            if (kv.Value.Fields.Count > 1)
                            {
                                kv.Value.Fields[i].CrossColumnMatch = true;
                                numberOfCrossColumMatches++;
                            }
                        }
                    }
                }
            }



            // Returns the result of the check, not whether any field flag changed.
            return opCan;
        }

        #endregion

        #region Store/Load

        /// <summary>
        /// Writes one row per key: the enum cast to int, the fuzzy flag, and the stored level,
        /// which is the caller's value multiplied by 100.
        /// </summary>
        public DataTable KeysToTable()
        {
            DataTable table = new DataTable("keys");

            table.Columns.Add(new DataColumn(keyFieldName, typeof(int), "", System.Data.MappingType.Element));
            table.Columns.Add(new DataColumn(fuzzyFieldName, typeof(bool), "", System.Data.MappingType.Element));
            table.Columns.Add(new DataColumn(fuzzyLevelFieldName, typeof(float), "", System.Data.MappingType.Element));

            foreach (KeyValuePair<cymetix.Data.Format.FieldFormatMapper.SpecTypes, AssociatedFieldInfo> kv in internalDictionaryOfTypes)
            {
                DataRow row = table.NewRow();
                row[keyFieldName] = (int)kv.Key;
                row[fuzzyFieldName] = kv.Value.Fuzzy;
                row[fuzzyLevelFieldName] = kv.Value.FuzzyLevel;
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Expects the column names and types that KeysToTable produces, because the casts unbox
        /// the cells as int and float. The level is divided by 100 before Add multiplies it back,
        /// so a stored 80 reloads as 80. Rows go through Add, so they join any keys already
        /// present, and a type already held keeps its existing settings.
        /// </summary>
        public void KeysFromTable(DataTable table)
        {
            for (int r = 0; r < table.Rows.Count; r++)
            {
                DataRow row = table.Rows[r];
                this.Add((cymetix.Data.Format.FieldFormatMapper.SpecTypes)row[keyFieldName],
                    (bool)row[fuzzyFieldName],
                    (float)row[fuzzyLevelFieldName] / 100.0F);
            }
        }

        #endregion

        #endregion

    }


    /// <summary>
    /// Holds the settings of one key plus the fields grouped under it. Fields starts as an empty
    /// list, but AssociateFields may set it to null.
    /// </summary>
    public class AssociatedFieldInfo
    {
        private bool fuzzy = false;
        private float fuzzyLevel = 0.0F;

        private List<Field> fields = new List<Field>();

        public AssociatedFieldInfo()
        {
        }

        public bool Fuzzy
        {
            get { return fuzzy; }
            set { fuzzy = value; }
        }

        public List<Field> Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public float FuzzyLevel
        {
            get { return fuzzyLevel; }
            set { fuzzyLevel = value; }
        }
    }
}
