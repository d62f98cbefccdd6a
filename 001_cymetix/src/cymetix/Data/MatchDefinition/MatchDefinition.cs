/*
 * Holds one field's match settings and keeps its flags consistent: turning fuzzy on or off selects
 * or deselects the field, deselecting clears fuzzy and cross-column matching, and an exact match
 * means selected but not fuzzy. Selection changes also add the field to, or shift it out of, the
 * hierarchy of its Fields collection.
 */
using cymetix.Data;
using cymetix.XtraGridHelper;

namespace cymetix.Data.MatchDefinition
{
    public class MatchDefinition
    {
        readonly Field field;
        bool fuzzy;
        bool selected;
        int displayFuzzyLevel= 0;
        Field.AlgoTypes algoType= Field.AlgoTypes.JaroWinkler;
        bool crossColumn= false;
        bool acronym= false;

        public MatchDefinition(Field field)
        {
            this.field= field;
        }

        public Field.AlgoTypes AlgoType 
        {
            // A field that is not fuzzy reads None; a fuzzy field with None stored reads
            // JaroWinkler.
            get { return Fuzzy ? (algoType==Field.AlgoTypes.None? Field.AlgoTypes.JaroWinkler : algoType) : Field.AlgoTypes.None; }
            set { algoType= value; }
        }

        public bool Fuzzy 
        {
            get { return fuzzy; }
            set 
            {
                if (fuzzy != value)
                {
                    fuzzy= value;
                    // Fuzzy drives selection: true selects the field, while false deselects it and
                    // so also clears crossColumn.
                    Selected = value;
                }
            }
        }
        
        public bool Selected
        {
            get { return selected; }
            set 
            {
                // Primary-key fields keep their selection state, but the hierarchy update below
                // still runs on the current value.
                if (!field.IsPK)
                {
                    selected= value;
                    if (!selected)
                    {
                        fuzzy= false;
                        crossColumn= false;
                    }
                    else
                        field.ToTransfer = false;
                }
                // SetNextHierarchy runs for a selected field still at index -1;
                // ShiftHierarchyDownFrom runs for a deselected field that holds an index.
                if (field.Fields != null)
                    if (selected)
                    {
                        if (field.HierarchyIndex == -1)
                            field.Fields.SetNextHierarchy(field);
                    }
                    else
                    {
                        if (field.HierarchyIndex != -1)
                            field.Fields.ShiftHierarchyDownFrom(field);
                    }
            }
        }

        public float FuzzyLevel 
        {
            // Stored as a whole percentage: 85 reads as 0.85, and setting 0.9 stores 90 after
            // Convert.ToInt32 rounding.
            get { return (float)(System.Convert.ToDouble(displayFuzzyLevel) / 100); }
            set { displayFuzzyLevel= System.Convert.ToInt32(value * 100); }
        }

        public bool UseOwnFuzzyLevel
        {
            get { return displayFuzzyLevel > 0; }
        }

        public int DisplayFuzzyLevel 
        {
            get { return displayFuzzyLevel; }
            set { displayFuzzyLevel= value; }
        }

        public bool CrossColumnMatch 
        {
            get { return crossColumn;}
            // Only kept while the field is selected; otherwise it is stored as false.
            set { crossColumn = Selected ? value : false;}
        }

        public bool Acronym 
        {
            get {return acronym && Fuzzy;}
            // Acronym only counts with fuzzy on, so setting it true turns Fuzzy on, which also
            // selects the field.
            set { acronym = value; if (acronym) Fuzzy= true;}
        }

        /// <summary>
        /// Sets whether the values must match either exactly or not at all.
        /// This is the opposite option of 'exact match is not always required'. if you say that you
        /// do not necessarily need a perfect match then it is not an exact match.
        /// </summary>
        public bool ExactMatch 
        {
            get { return Selected && Fuzzy == false; }
            set 
            {
                // Turning a fuzzy field exact goes through Fuzzy=false, which deselects it, and
                // then reselects it, so the hierarchy update runs both ways. Setting false on an
                // exact field deselects it.
                if (ExactMatch != value)
                    if (value)
                    {
                        Fuzzy= false;
                        Selected = true;
                    }
                    else
                        if (!Fuzzy)
                            Selected= false;
            }
        }
    }
}
