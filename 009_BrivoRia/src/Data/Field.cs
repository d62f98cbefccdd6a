/*
 * Holds one column's matching settings and keeps its role flags consistent: primary key, selected
 * (exact or fuzzy, optionally cross-column) and transfer-only. The setters clear conflicting
 * flags, so a field never holds two roles at once. The flags are read back by the owning Fields
 * list. When Fields is set, changing Selected also keeps the list's hierarchy numbering up to date
 * through SetNextHierarchy and ShiftHierarchyDownFrom. HierarchyIndex swaps numbers with any
 * sibling that already holds the requested value. The fuzzy level is stored as a whole percentage
 * and also exposed as a 0–1 fraction.
 */
using System;

namespace BrivoRia.Data
{
    /// <summary>
    /// Represents field object
    /// </summary>
    public class Field
    {
        #region Constants

		/// <summary>
		/// Starting value of mergePriorityIndex until a priority is assigned.
		/// </summary>
		public const int UninitializedPriority = -1;

        #endregion

        #region Variables

        /// <summary>
        /// The owning list. It stays null until Fields.SetFieldsParent runs, and while it is null,
        /// Selected skips hierarchy upkeep and HierarchyIndex skips the sibling swap.
        /// </summary>
        private Fields fields;

        /// <summary>
        /// Default name; NameAssigned compares against it, so setting Name back to this text makes
        /// NameAssigned false again.
        /// </summary>
        private static string noName = "no name";
        private string name = Field.noName;

		private int ordinal = 0;

		/// <summary>
		/// primary key field
		/// </summary>
		private bool isPK = false;

		/// <summary>
		/// Used to determine whether this field should be in Result Set
		/// </summary>
		private bool toTransfer = false;

		/// <summary>
		/// Selected indicates whether this field to be displayed in list of
		/// matching result columns
		/// </summary>
		private bool selected = false;

		/// <summary>
		/// Is field going to be used in fuzzy matching?
		/// </summary>
		private bool fuzzy = false;

		/// <summary>
		/// Cross Column matchming Field
		/// </summary>
		private bool crossColumn = false;
		
		/// <summary>
		/// Field mapped from
		/// </summary>
		string mappedFieldName = "";

        private Type type;

        /// <summary>
        /// Stored choice. The AlgoType getter hides it while the field is not fuzzy.
        /// </summary>
        private AlgoTypes algoType = AlgoTypes.JaroWinkler;

        /// <summary>
        /// Whole percentage, e.g. 85 means 0.85 through FuzzyLevel; zero or less means the field
        /// has no level of its own.
        /// </summary>
        private int displayFuzzyLevel;

        private bool acronym;

        private int maxLength;


        // merge/purge stuff
        
        private bool mergeUsingThisField;
        private int mergePriorityIndex = UninitializedPriority;
		private bool ascending = true;
        
        public const int NotInHierarchy = -1;

        /// <summary>
        /// Position among selected fields, or NotInHierarchy (-1) when the field is not ranked.
        /// </summary>
        private int hierarchyIndex = NotInHierarchy;

        #endregion

        #region Constants

        private static string None
        {
            get { return "None"; }
        }

        private static string JaroWinkler
        {
            get { return "Jaro-Winkler"; }
        }

        private static string SoundEx
        {
            get { return "SoundEx"; }
        }

        private static string Numeric
        {
            get { return "Numeric"; }
        }

        private static string Metaphone3
        {
            get { return "Metaphone3"; }
        }
        
        #endregion

        #region Accessors
		
		public Fields Fields
        {
			get { return fields; }
        	set { fields = value; }
        }

		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}

        public bool NameAssigned
        {
            get { return Name != Field.noName; }
        }

		public int Ordinal
		{
			get{ return ordinal; }
			set { ordinal = value; }
		}

	/// <summary>
	/// field to be used as mapping for results set generation. As soon as old master is defined
	/// we can refer to mapping by name and don't need ordinal value (see GetFieldsMappedOrdinal)
	/// </summary>
	public string MappedFieldName
	{
		get{ return mappedFieldName; }
		set{ mappedFieldName = value; }
	}

    /// <summary>
    /// Negative codes so they cannot clash with real ordinals (0 and up) in the array built by
    /// Fields.GetMappedOrdinals.
    /// </summary>
    public enum Mappings
    {
        NotMapped = -1,
        NotMappedTransferOnly = -2
    }

		public bool IsPK
		{
			get{ return isPK; }
			// Marking a key clears both other roles, so a key field is never transferred or
			// matched.
			set
			{ 
                isPK = value;
                if(isPK)
                {
                    toTransfer = false;
                    selected = false;
                }
			}
		}

		public bool ToTransfer
		{
			get{ return toTransfer; }
			// The value is kept only when the field is neither selected nor a key; otherwise the
			// flag is forced to false.
			set
			{ 
				// field could either be "To Transfer", "Selects to Result" or "Fuzzy" but not several
				toTransfer = ( false == Selected && ! IsPK) ? value : false;
			}
		}

		public bool Selected
		{
			get{ return selected; }
			// A key field's selection is never changed here; deselecting also drops the fuzzy and
			// cross-column flags, and selecting drops the transfer flag.
			set
			{ 
                // without this check placing cursor on peviously selected field made field unselected :(
                if(! isPK)
                {
				    selected = value;
                    if(!selected)
                    {
                        fuzzy = false;
                        crossColumn = false;
                    }
                    else
                    {
                        toTransfer = false;
                    }
                }


                // This runs even when the key check above skipped the change. A newly selected
                // field gets the next free rank, and a deselected one gives up its rank and closes
                // the gap.
                if(Fields != null)
                {
                    if(selected)
                    {
                        if(this.HierarchyIndex == NotInHierarchy)
                        {
                            Fields.SetNextHierarchy(this);
                        }
                    }
                    else    // !selected
                    {
                        if(this.HierarchyIndex != NotInHierarchy)
                        {
                            Fields.ShiftHierarchyDownFrom(this);
                        }
                    }
                }
			}
		}

		public bool Fuzzy
		{
			get{ return fuzzy; }
			set
			{
				// Only a real change goes on to Selected, so turning fuzzy on selects the field
				// and turning it off deselects it.
				if(fuzzy != value) 
					{
						fuzzy = value;
						Selected = value;	// fuzzy field is also selected field
					}
			}
		}

		public bool ExactMatch
		{
			get{ return Selected && !Fuzzy; }
			set
			{ 
				// Setting true means selected but not fuzzy. Setting false deselects only when the
				// field is not fuzzy, which is always the case if ExactMatch was true.
				if(ExactMatch != value)
				{
					if(value)
					{
						Fuzzy = false;
						Selected = true;
					}
					else
					{
						if(!Fuzzy)
						{
							Selected = false;
						}
					}
				}
			}
		}

		public bool CrossColumnMatch
		{
			get{ return crossColumn; }
			set
			{ 
				// Cross-column matching can only be on for a selected field.
				crossColumn = Selected ? value : false;
			}
		}

		public bool Checked
		{
			// True when the field has any of the three roles; Fields.CheckedCount counts these.
			get{ return IsPK || Selected || ToTransfer; }
		}

        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        public enum AlgoTypes
        {
            None,
            JaroWinkler,
            SoundEx,
            Numeric,
            Metaphone3
        }

        public AlgoTypes AlgoType
        {
            get
            {
                // A non-fuzzy field always reports None. A fuzzy field whose stored choice is None
                // falls back to JaroWinkler.
                AlgoTypes algo = Fuzzy ? (AlgoTypes)algoType : AlgoTypes.None;

                if( Fuzzy)
                {
                    algo = algoType != AlgoTypes.None ? algoType : AlgoTypes.JaroWinkler;
                }
                else
                {
                    algo = AlgoTypes.None;
                }

                return algo;
            }

            set
            {
                algoType = value;
            }
        }

        /// <summary>
        /// Compares with the display strings above; any string not listed here gives None.
        /// </summary>
        public static AlgoTypes String2AlgoType( string s )
        {
            AlgoTypes algo = AlgoTypes.None;

            if( s == JaroWinkler )
            {
                algo = AlgoTypes.JaroWinkler;
            }
            else if( s == SoundEx )
            {
                algo = AlgoTypes.SoundEx;
            }
            else if( s == Numeric )
            {
                algo = AlgoTypes.Numeric;
            }

            return algo;
        }

        public static string AlgoType2String( AlgoTypes algoType )
        {
            string s;

            // Any value without a case gets the "None" text.
            switch( algoType )
            {
                case AlgoTypes.JaroWinkler:
                    s = JaroWinkler;
                    break;
                case AlgoTypes.SoundEx:
                    s = SoundEx;
                    break;
                case AlgoTypes.Numeric:
                    s = Numeric;
                    break;
                default:
                    s = None;
                    break;
            }

            return s;
        }

        public bool UseOwnFuzzyLevel
        {
            // True only for a positive percentage, so 0 means the field has no level of its own.
            get { return displayFuzzyLevel > 0; }
        }

        public int DisplayFuzzyLevel
        {
            get { return displayFuzzyLevel; }
            set { displayFuzzyLevel = value; }
        }

        public float FuzzyLevel
        {
            // Percentage to fraction and back: a stored 85 reads as 0.85f, and setting 0.9f stores
            // 90.
            get { return Convert.ToSingle( Convert.ToDouble( displayFuzzyLevel ) / 100.0 ); }
            set { displayFuzzyLevel = Convert.ToInt32( value * 100f ); }
        }

		public bool Acronym
		{
			// Reported only while fuzzy. Setting it true turns Fuzzy on, which in turn selects the
			// field.
			get { return acronym && Fuzzy; }
			set { acronym = value; if (acronym) Fuzzy = true; }
		}

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        #region Merge/purge stuff

        public bool MergeUsingThisField
        {
            get { return mergeUsingThisField; }
            set
            {
                mergeUsingThisField = value;
            }
        }
        
        public int MergePriorityIndex
        {
            get { return mergePriorityIndex; }
            set { mergePriorityIndex = value; }
        }

        public bool Ascending
        {
            // Reads false whenever the field is not used for merging, whatever was stored.
            get { return ascending && MergeUsingThisField; }
            set { ascending = value; }
        }
        #endregion


        public int HierarchyIndex
        {
            get { return hierarchyIndex; }
            // The setter swaps values rather than duplicating them. If B is set to 0 while A holds
            // 0, A takes B's old value. NotInHierarchy skips the swap, since many fields may share
            // it.
            set
            {
                // First make sure to not override other fields in hierarchy.
                if( (value != NotInHierarchy) && Fields != null )
                {
                    for( int i = 0; i < Fields.RecordCount; i++ )
                    {
                        Field ifield = Fields[i];
                        if( ifield != this )
                        {
                            if( ifield.HierarchyIndex == value )
                            {
                                // Writes the private field directly, so the sibling's own setter,
                                // and with it a second swap pass, is not triggered.
                                ifield.hierarchyIndex = hierarchyIndex; // soft set
                            }
                        }
                    }
                }

                hierarchyIndex = value;
            }
        }
        
        #endregion Accessors
    }
}
