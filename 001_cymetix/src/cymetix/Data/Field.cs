/*
 * Holds the settings of one data column: its name and mapping, key and transfer flags, hierarchy
 * and master-record options, and a list of match definitions. Matching options such as fuzzy,
 * exact, cross-column, algorithm, fuzzy level, acronym and selection are stored per match
 * definition. The properties that expose them read and write whichever definition
 * activeMatchDefinitionIndex points at, so callers pick a definition with FirstMatchDefinition,
 * NextMatchDefinition or SetActiveDefinition first. Most getters report false while the field is
 * disabled. A back-reference to the owning Fields collection lets MasterOnThisField and
 * HierarchyIndex change sibling fields.
 */
using System;
using System.Collections.Generic;
using cymetix.Data.Format;
using cymetix.Data.MatchDefinition;

namespace cymetix.Data
{
	public class Field
	{
		/// <summary>
		/// Default for Name and ResultName. NameAssigned compares Name against it, so a field whose
		/// name is literally this text counts as unnamed.
		/// </summary>
		private static string noName
		{
			get
			{
				return "no name";
			}
		}

	    /// <summary>
	    /// Display strings for the AlgoTypes values. String2AlgoType and AlgoType2String convert
	    /// through them with case-sensitive comparison.
	    /// </summary>
	    private static string None { get { return "None"; } }
	    private static string JaroWinkler { get { return "Jaro-Winkler"; } }
	    private static string SoundEx { get { return "SoundEx"; } }
	    private static string Numeric { get { return "Numeric"; } }
	    /// <summary>
	    /// Match definitions owned by this field. The list is created once in the constructor and
	    /// never replaced.
	    /// </summary>
	    private readonly MultipleMatchDefinitions multipleMatchDefinitions;

		#region Fields

	    #region Mapping and Hierarchy constants
        /// <summary>
	    /// The value of order field when the field is not checked
	    /// </summary>
	    public enum Mappings : int
        {
            /// <summary>
            /// GetMappedOrdinals stores NotMapped for an unchecked master field and
            /// NotMappedTransferOnly for a transfer field missing from the other source. Both are
            /// negative, so they cannot collide with a real ordinal.
            /// </summary>
            NotMapped = -1,
            NotMappedTransferOnly = -2
        }

	    /// <summary>
	    /// Both sentinels are -1. HierarchyIndex skips sibling swapping when it is given
	    /// NotInHierarchy.
	    /// </summary>
	    public const int UninitializedPriority = -1;
	    public const int NotInHierarchy = -1;

	    #endregion Mapping and Hierarchy constants
        /// <summary>
        /// Owning collection. Fields.Add does not assign it, but SetFieldsParent and
        /// tableRowToField do. It must be set before MasterOnThisField is set to true, because that
        /// setter walks the siblings through it.
        /// </summary>
        private Fields fields;
		private bool isPK;
		private bool toTransfer;
		private Type type;
		private FieldFormatMapper.SpecTypes predefinedType;
		private bool masterOnThisField;
		private bool ascending4MasterRecord;
		private int maxLength;
		public enum AlgoTypes : int
		{
			None = 0, 
			JaroWinkler = 1, 
			SoundEx = 2, 
			Numeric = 3
		}
		/// <summary>
		/// Index into multipleMatchDefinitions that every per-definition property uses. It starts
		/// at 0.
		/// </summary>
		private int activeMatchDefinitionIndex;
		private bool mergeUsingThisField;
		#endregion Fields

		#region Constructor and initialization
		public Field()
		{
			multipleMatchDefinitions = new MultipleMatchDefinitions(this);
		}

		/// <summary>
		/// Definition selected by activeMatchDefinitionIndex. Each delegating property below goes
		/// through it.
		/// </summary>
		private MatchDefinition.MatchDefinition activeMatchDefinition
		{
			get
			{
				return (multipleMatchDefinitions[activeMatchDefinitionIndex]);
			}
		}

		#endregion Constructor and initialization
		#region Selectors

		#region Properties

		public Fields Fields
		{
			get { return (fields); }
			set
			{
				fields = value;
			}
		}

		#region Имя поля

		/// <summary>
		/// Имя поля.
		/// </summary>
		private String name = noName;
		public virtual String Name
		{
			get
			{
				return (name);
			}
            set
            {
                name = value;
            }
		}

        private String resultName = noName;

        public String ResultName 
        {
            get
            {
                return (resultName);
            }
            set
            {
                resultName = value;
            }
        }

		public bool NameAssigned
		{
			get { return (Name != noName); }
		}

		#endregion Имя поля

		#region Порядковый номер

		/// <summary>
		/// Position in the owning collection. Fields.Add and Fields.Remove keep it equal to the
		/// list index, and ExtractFieldsForRead can re-sync it.
		/// </summary>
		private Int32 ordinal = Field.NotInHierarchy;
		public Int32 Ordinal
		{
			get
			{
				return (ordinal);
			}
			set
			{
				ordinal = value;
			}
		}

		#endregion Порядковый номер

		#region Оригинальное имя

		/// <summary>
		/// Name of the column in another source that this field maps to. An empty value means
		/// unmapped, which is what Fields.MappedCount relies on.
		/// </summary>
		private String mappedFieldName = "";

		public String MappedFieldName
		{
			get
			{
				return (mappedFieldName);
			}
			set
			{
				mappedFieldName = value;
			}
		}

		#endregion Оригинальное имя

		#region Первичный ключ

		public bool IsPK
		{
			get
			{
				return (Enabled && isPK);
			}
			// Setting true clears transfer and also clears this field's selection, but only in the
			// active definition; selections in other definitions are kept. The getter also reports
			// false while the field is disabled.
			set
			{
				isPK = value;
				if (isPK)
				{
					toTransfer = false;
					this.SelectedInActiveDefinition = false;
				}
			}
		}

		#endregion Первичный ключ

        #region ToTransfer

        public bool ToTransfer
        {
            get
            {
                return(Enabled && toTransfer);
            }
            // Forces false while the field is selected in any definition or is a key. Set IsPK and
            // selection first and ToTransfer last, as tableRowToField does.
            set
            {
                toTransfer = Selected ? false : (IsPK ? false : value);
            }
        }

        #endregion ToTransfer

		#region Selected

		/// <summary>
		/// True when the field is enabled and at least one match definition is selected, not only
		/// the active one. A field selected only in definition 2 still gives true.
		/// </summary>
		public bool Selected
		{
			get
			{
				bool result = false;

				if (Enabled)
				{
					for (int i=0; i<multipleMatchDefinitions.Count; i++)
					{
						if (multipleMatchDefinitions[i].Selected)
						{
							result = true;
							break;
						}
					}
				}

				return (result);
			}
		}

		#endregion Selected

		#region Enabled

		bool enabled = true;

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		#endregion Enabled

		#region Active match definition properties

		/// <summary>
		/// Reads and writes only the active definition's flag, unlike Selected, and ignores
		/// Enabled.
		/// </summary>
		public bool SelectedInActiveDefinition
		{
			get
			{
				return (activeMatchDefinition.Selected);
			}
			set
			{
				activeMatchDefinition.Selected=value;
			}
		}

		public bool Fuzzy
		{
			get
			{
				return (Enabled && activeMatchDefinition.Fuzzy);
			}
			set
			{
				activeMatchDefinition.Fuzzy=value;
			}
		}

		public bool ExactMatch
		{
			get
			{
				return (Enabled && activeMatchDefinition.ExactMatch);
			}
			set
			{
				activeMatchDefinition.ExactMatch=value;
			}
		}

		public bool CrossColumnMatch
		{
			get
			{
				return (Enabled && activeMatchDefinition.CrossColumnMatch);
			}
			set
			{
				activeMatchDefinition.CrossColumnMatch=value;
			}
		}

		#endregion Active match definition properties

	    #region Для создания кода

		/// <summary>
		/// A field takes part in a run when it is a key, is selected in any definition, or is
		/// transferred. MasterOnThisField and MergeUsingThisField depend on this.
		/// </summary>
		public bool Checked
		{
			get
			{
				return ((IsPK)||(Selected)||(ToTransfer));
			}
		}

		public Type Type
		{
			get { return (type); }
			set
			{
				type = value;
			}
		}

		public FieldFormatMapper.SpecTypes PredefinedType
		{
			get { return (predefinedType); }
			set
			{
				predefinedType = value;
			}
		}


		#endregion Для создания кода

        #region Явные алгоритмы распознавания

        /// <summary>
        /// Активный алгоритм для данного поля
        /// </summary>
        public AlgoTypes AlgoType
        {
            get
            {
                return (activeMatchDefinition.AlgoType);
            }
            set
            {
                activeMatchDefinition.AlgoType=value;
            }
        }

	    /// <summary>
	    /// Определяет необходимость использовать начоение FuzzyLevel из поля
	    /// либо BaseOnColumnsSettingsFuzzySameAsSpin из настроек глобальной настроки
	    /// </summary>
	    public bool UseOwnFuzzyLevel
	    {
	        get
	        {
	            return (activeMatchDefinition.UseOwnFuzzyLevel);
	        }
	    }

	    public Int32 DisplayFuzzyLevel
	    {
	        get
	        {
	            return (activeMatchDefinition.DisplayFuzzyLevel);
	        }
	        set
	        {
	            activeMatchDefinition.DisplayFuzzyLevel=value;
	        }
	    }

		public float FuzzyLevel
		{
		    get
		    {
				return (activeMatchDefinition.FuzzyLevel);
		    }
		    set
		    {
		        activeMatchDefinition.FuzzyLevel=value;
		    }
		}

	    /// <summary>
	    /// Maps a display string back to AlgoTypes by exact, case-sensitive match. Anything else,
	    /// including null or "Soundex", gives None.
	    /// </summary>
	    public static AlgoTypes String2AlgoType(String s)
	    {
		    AlgoTypes result = AlgoTypes.None;

			if (s==JaroWinkler)
			{
				result = AlgoTypes.JaroWinkler;
			}
			else if (s==SoundEx)
			{
				result = AlgoTypes.SoundEx;
			}
			else if (s==Numeric)
			{
				result = AlgoTypes.Numeric;
			}

		    return (result);
	    }

	    /// <summary>
	    /// Values outside the enum fall to the default branch and come out as "None".
	    /// </summary>
	    public static String AlgoType2String(AlgoTypes algoType)
	    {
		    String result;

		    switch (algoType)
		    {
				case AlgoTypes.JaroWinkler:
					result=JaroWinkler;
					break;
				case AlgoTypes.SoundEx:
					result=SoundEx;
					break;
				case AlgoTypes.Numeric:
					result=Numeric;
					break;
				default:
					result=None;
					break;
		    }

		    return (result);
	    }

		public bool Acronym
		{
			get
			{
				return (Enabled && activeMatchDefinition.Acronym);
			}
			set
			{
				activeMatchDefinition.Acronym=value;
			}
		}

        #endregion Явные алгоритмы распознавания

		#region New props

		/// <summary>
		/// Является ли поле мастерным.
		/// </summary>
		public bool MasterOnThisField
		{
			get
			{
				return masterOnThisField;
			}
			// Setting true takes effect only for a checked field. It makes this field master and
			// merge field with both ascending flags cleared, then clears the master, merge and
			// ascending flags on any other master field. Setting false clears only the master flag
			// and leaves the merge settings as they are.
			set
			{
				if(value)
				{
					if (Checked)
					{
						masterOnThisField = true;
						ascending4MasterRecord = false;
						mergeUsingThisField = true;
						ascending4Merge = false;
						for (int i = 0; i < this.Fields.RecordCount; i++)
						{
							if (this.Fields[i]!=this)
							{
								if (this.Fields[i].MasterOnThisField)
								{
									this.Fields[i].mergeUsingThisField = false;
									this.Fields[i].masterOnThisField = false;
									this.Fields[i].ascending4MasterRecord = false;
									this.Fields[i].ascending4Merge = false;
								}
							}
						}
					}
				}
				else
				{
					masterOnThisField = false;
				}
			}
		}

		/// <summary>
		/// Получить ли первые в группе
		/// </summary>
		public bool Ascending4MasterRecord
		{
			get
			{
				return ascending4MasterRecord && MasterOnThisField;
			}
			// Stored only while this field is master; the same value then becomes the merge order
			// too. The getter reports false whenever the field is not master.
			set
			{
				if (MasterOnThisField)
				{
					ascending4MasterRecord = value;
					ascending4Merge = value;
				}
			}
		}

		/// <summary>
		/// Максимальная длина строковой переменной.
		/// </summary>
		public int MaxLength
		{
			get
			{
				return maxLength;
			}
			set
			{
				maxLength = value;
			}
		}

		public int MatchDefinitionsCount
		{
			get
			{
				return (multipleMatchDefinitions.Count);
			}
		}

		public int ActiveMatchDefinitionIndex
		{
			get { return (activeMatchDefinitionIndex); }
		}

		public bool MergeUsingThisField
		{
			get
			{
				// The stored flag counts only while the field is checked.
				return (mergeUsingThisField && (Checked));
			}
			set
			{
				mergeUsingThisField = value;
			}
		}

		/// <summary>
		/// Starts true, but MasterOnThisField resets it to false. Reads also require
		/// MergeUsingThisField.
		/// </summary>
		bool ascending4Merge = true;

		public bool Ascending4Merge
		{
			get
			{
				return (ascending4Merge && (MergeUsingThisField));
			}
			set
			{
				ascending4Merge = value;
			}
		}

		#endregion New props
		#region Merge priority settings

		Int32 mergePriorityIndex = UninitializedPriority;

		public Int32 MergePriorityIndex
		{
			get
			{
			    return (mergePriorityIndex);
			}
			set
			{
				mergePriorityIndex=value;
			}
		}
		
		private Int32 hierarchyIndex = Field.NotInHierarchy;

		/// <summary>
		/// Возвращает индекс этого поля в иерархии.
		/// </summary>
		public Int32 HierarchyIndex
		{
			get
			{
				return (hierarchyIndex);
			}
			// Assigning an index that a sibling already holds gives that sibling this field's old
			// index, so indexes swap rather than duplicate. With A=0 and B=1, setting B to 0
			// leaves A=1 and B=0. Swapping is skipped for NotInHierarchy or when no collection is
			// attached.
			set
			{
				if ((value != Field.NotInHierarchy) && (fields != null))
				{
					for (int i = 0; i < Fields.RecordCount; i++)
					{
						Field field = Fields[i];
						if ((field != this) && (field.HierarchyIndex == value))
						{
							field.hierarchyIndex = this.hierarchyIndex;
						}
					}
				}

				hierarchyIndex = value;
			}
		}

		#endregion Merge priority settings
		#region Active match definition switching

		/// <summary>
		/// Clears the selection in every definition, not just the active one.
		/// </summary>
		public void ResetSelected()
		{
			for (int i=0; i<multipleMatchDefinitions.Count; i++)
			{
				multipleMatchDefinitions[i].Selected=false;
			}
		}

		public void FirstMatchDefinition()
		{
			activeMatchDefinitionIndex = 0;
		}

		/// <summary>
		/// An out-of-range index is ignored and the active definition stays unchanged.
		/// </summary>
		public void SetActiveDefinition(int index)
		{
            if ((index>=0)&&(index<multipleMatchDefinitions.Count))
            {
                activeMatchDefinitionIndex=index;
            }
		}

		/// <summary>
		/// Advances and returns true unless already on the last definition. With three definitions,
		/// index 2 returns false and stays at 2.
		/// </summary>
		public bool NextMatchDefinition()
		{
			bool result = false;

			if (activeMatchDefinitionIndex < multipleMatchDefinitions.Count - 1)
			{
				activeMatchDefinitionIndex++;
				result = true;
			}
			
			return (result);
		}

		/// <summary>
		/// Appends a new definition tied to this field. The active index does not move to it.
		/// </summary>
		public void AddMatchDefinition()
		{
			multipleMatchDefinitions.AddMatchDefinition(new MatchDefinition.MatchDefinition(this));
		}

		public void RemoveMatchDefinition(int index)
		{
			multipleMatchDefinitions.RemoveMatchDefinition(index);
		}

		/// <summary>
		/// Returns the indexes of all selected definitions in ascending order, or an empty list
		/// when none is selected. Ignores Enabled.
		/// </summary>
		public List<Int32> GetSelectedMatchDefinitionIndexes ()
		{
			List<Int32> result = new List<int>();

			for (Int32 i=0; i<multipleMatchDefinitions.Count; i++)
			{
				if (multipleMatchDefinitions[i].Selected)
				{
					result.Add(i);
				}
			}

			return (result);
		}
	    #endregion Active match definition switching
		#endregion Properties
		#endregion Selectors

	}
}
