/*
 * Profiles a set of strings by counting how often each matching string type applies, then exposes
 * the results as grid rows. Callers clear the profiler, call Add once per distinct string with its
 * frequency, and then call Profile with the total, null and unclassified record counts. Add
 * records the matched type guessers and sums the frequencies for each guesser. Profile merges
 * those sums by description, appends null and unclassified rows, computes percentages over all
 * records and over non-null records, sorts the rows in descending order and picks a wizard row.
 * The grid interface methods then read and edit that sorted result list by row and column index.
 */
using System;
using System.Collections.Generic;
using cymetix.XtraGridHelper;
 
namespace cymetix.Data.QualityII {
    /// <summary>
    /// This class is responsible for profiling string data. The caller should add all strings with their frequencies to be profiled. Then profile the data.
    /// 1. Clear if have been used before
    /// 2. Add each string and its frequency
    /// 3. Profile
    /// Also, this is an IContainer2CoordsMapper implementation that is to be added to an XtraGrid. It maps the results to user-friendly strings.
    /// </summary>
	public class StringDataProfiler : IContainer2CoordsMapper {
        //An enum for the columns in the IContainer2CoordsMapper implementation. Make sure no two columns have the same number.
        //If we have N columns, they should be numbered 0 to N-1.
        public enum GridFields {
            Description = 0,
            Dictionary = 1,
            Regex = 2,
            Count = 3,
            NotNullsPercent = 4,
            Percent = 5,
            SelectedForWizard = 6
        }
 
        /// <summary>
        /// Classified on StringTypeGuesserFrequency compares descriptions against this text and
        /// NullDescription, so a guesser whose own description equals either text is treated as not
        /// classified.
        /// </summary>
        public static String UnclassifiedDescription {
            get {
                return "Unclassified";
            }
        }
 
        public static String NullDescription {
            get {
                return "Null/Empty";
            }
        }
 
        private readonly PredefinedStringTypes predefinedStringTypes;
        /// <summary>
        /// Supplies, for each added text, the list of guessers whose patterns match it.
        /// </summary>
        private readonly StringDataTypeDeterminator stringDataTypeDeterminator;
 
        /// <summary>
        /// One list per added text that matched at least one guesser, in Add order; Profile walks
        /// these lists to find the distinct guessers seen.
        /// </summary>
        private readonly List<List<StringTypeGuesserCommon>> inputTypeGuessers = new List<List<StringTypeGuesserCommon>>();
        /// <summary>
        /// Running frequency per guesser object, summed over every Add call in which that guesser
        /// matched; for example, texts with frequencies 3 and 5 that both match guesser G give G a
        /// total of 8.
        /// </summary>
        private readonly Dictionary<StringTypeGuesserCommon, int> preliminaryTypeGuessFrequencies = new Dictionary<StringTypeGuesserCommon, int>();
        /// <summary>
        /// Rows produced by the last Profile call, sorted by NotNullsPercent in descending order;
        /// the row indexes in the grid methods index this list directly.
        /// </summary>
        private readonly List<StringTypeGuesserFrequency> profiledStringTypeGuesserFrequencies = new List<StringTypeGuesserFrequency>();
 
        //Helper class that is used only during profiling
        private class TypeFrequencyHelper {
            #region Fields
            /// <summary>
            /// Keeps the first guesser seen for a description; later guessers with the same
            /// description only add to Frequency.
            /// </summary>
            public readonly StringTypeGuesserCommon StringTypeGuesserCommon;
            public Int32 Frequency;
            #endregion
 
            public TypeFrequencyHelper(StringTypeGuesserCommon stringTypeGuesserCommon, Int32 frequency) {
                StringTypeGuesserCommon = stringTypeGuesserCommon;
                Frequency = frequency;
            }
        }
 
        //This is a comparer that is used by .NET to sort the results after profiling. We sort the frequencies from highest to smallest.
        private class StringTypeGuesserFrequencyComparer : IComparer<StringTypeGuesserFrequency> {
            #region IComparer<StringTypeGuesserFrequency> Members
 
            /// <summary>
            /// Orders by NotNullsPercent in descending order, so larger values come first; equal
            /// values compare as 0, and List.Sort may leave such ties in any order.
            /// </summary>
            public int Compare(StringTypeGuesserFrequency x, StringTypeGuesserFrequency y) {
                int result;
                if (x.NotNullsPercent > y.NotNullsPercent) {
                    result = -1;
                } else if (x.NotNullsPercent < y.NotNullsPercent) {
                    result = 1;
                } else {
                    result = 0;
                }
                return result;
            }
            #endregion
        }
 
        public StringDataProfiler(PredefinedStringTypes predefinedStringTypes) {
            this.predefinedStringTypes = predefinedStringTypes;
			stringDataTypeDeterminator = new StringDataTypeDeterminator(predefinedStringTypes);
		}
 
        //This is used by the function that loads results into the grid.
        public List<StringTypeGuesserFrequency> ProfiledRegexFrequencies {
            get {
                return profiledStringTypeGuesserFrequencies;
            }
        }
 
		/// <summary>
		/// Set to null at the start of each Profile call and then to the first qualifying row; the
		/// grid edits it through SetData.
		/// </summary>
		StringTypeGuesserFrequency selectedForWizard;
        public StringTypeGuesserFrequency SelectedForWizard {
            get {
                return selectedForWizard;
            }
            // Null clears the selection and a classified row replaces it, while an unclassified or
            // null row is ignored, leaving any previous selection in place.
            set {
                if (value == null) {
                    selectedForWizard = null;
                    return; //nothing to Set
                }
				if (value.Classified) {
                    selectedForWizard = value;
                }
            }
        }
 
		/// <summary>
		/// Returns true when the text matched at least one guesser. Texts with no match are not
		/// counted here; only the unclassifiedCount passed to Profile accounts for them.
		/// </summary>
		public bool Add(String text, Int32 frequency) {
			bool isatleastoneRegex = false;
			List<StringTypeGuesserCommon> typeguessers = stringDataTypeDeterminator.GetAllMatchedRegexes(text);
			if (typeguessers.Count > 0) {
                inputTypeGuessers.Add(typeguessers);
            }
 
			for (int x = 0; x < typeguessers.Count; x++) {
				isatleastoneRegex = true;
				StringTypeGuesserCommon typeguesser = typeguessers[x];
				if (preliminaryTypeGuessFrequencies.ContainsKey(typeguesser)) {
					preliminaryTypeGuessFrequencies[typeguesser] += frequency;
				} else {
					preliminaryTypeGuessFrequencies.Add(typeguesser, frequency);
				}
			}
			return isatleastoneRegex;
		}
 
		/// <summary>
		/// Resets the accumulated input only; the profiled rows and the wizard selection stay until
		/// the next Profile call replaces them.
		/// </summary>
		public void Clear() {
			inputTypeGuessers.Clear();
			preliminaryTypeGuessFrequencies.Clear();
		}
 
		/// <summary>
		/// Call this function after adding all input data with Add(String,Int32).
		/// </summary>
		/// <param name="totalCount">The total number of records.</param>
		public void Profile(int totalCount, int nullCount, int unclassifiedCount) {
			 
			// Sums are keyed by description, so distinct guessers that share a description
			// collapse into one row.
			Dictionary<string, TypeFrequencyHelper> typeFrequencies = new Dictionary<string, TypeFrequencyHelper>();
			HashSet<StringTypeGuesserCommon> countedGuessers = new HashSet<StringTypeGuesserCommon>();
			for (int i = 0; i < inputTypeGuessers.Count; i++) {
				List<StringTypeGuesserCommon> typeguesserlist = inputTypeGuessers[i];
				for (int y = 0; y < typeguesserlist.Count; y++) {
					StringTypeGuesserCommon typeguesser = typeguesserlist[y];
					// A guesser appears in the list of every text it matched, but its total in
					// preliminaryTypeGuessFrequencies already covers all of them, so it is counted
					// only the first time it is seen.
					if (!countedGuessers.Add(typeguesser)) {
						continue;
					}
					int tempcount = preliminaryTypeGuessFrequencies[typeguesser];
					if (typeFrequencies.ContainsKey(typeguesser.Description)) {
						typeFrequencies[typeguesser.Description].Frequency += tempcount;
					} else {
						TypeFrequencyHelper temp = new TypeFrequencyHelper(typeguesser, tempcount);
						typeFrequencies.Add(typeguesser.Description, temp);
					}
				}
			}
 
			// Earlier results are discarded here rather than in Clear.
			profiledStringTypeGuesserFrequencies.Clear();
			selectedForWizard = null;
 
			double maxpercent = 0;
			int maxcount = 0;
			//create classified types(not unclassified, not null)
			foreach (KeyValuePair<string, TypeFrequencyHelper> kvp in typeFrequencies) {
				// Percent of all records, nulls included; for example, a frequency of 90 with a
				// totalCount of 200 gives 45. A zero total yields 0 instead of dividing by zero.
				double percent = (totalCount != 0) ? kvp.Value.Frequency * 100.0 / totalCount : 0;
				maxpercent = Math.Max(maxpercent, percent);
				maxcount = Math.Max(kvp.Value.Frequency, maxcount);
				StringTypeGuesserFrequency strType = new StringTypeGuesserFrequency(kvp.Value.StringTypeGuesserCommon, kvp.Value.Frequency, percent);
				profiledStringTypeGuesserFrequencies.Add(strType);
			}
			//Null
			double nullpercent = 0;
			// The null row is added only when there are nulls. Its percent also feeds maxpercent,
			// so an all-null input suppresses the unclassified row.
			if (nullCount > 0) {
				nullpercent = (nullCount * 100.0) / totalCount;
                StringTypeGuesserFrequency strType = new StringTypeGuesserFrequency(new StringTypeGuesser("", NullDescription, StringTypeGuesser.Types.Null), nullCount, nullpercent);
				profiledStringTypeGuesserFrequencies.Add(strType);
				maxcount = Math.Max(nullCount, maxcount);
				maxpercent = Math.Max(maxpercent, nullpercent);
			}
			//Unclassified
			double tempp = maxpercent;
			// The unclassified row is skipped only when a single row already covers 100% to within
			// 0.01; otherwise it is added even if unclassifiedCount is 0.
			if (Math.Abs(tempp - 100.0) >= 0.01) {
                StringTypeGuesserCommon stringlinktypeguesser = new StringTypeGuesser("", UnclassifiedDescription, StringTypeGuesser.Types.Unclassified);
                double counterPercent = (totalCount != 0) ? (unclassifiedCount * 100.0) / totalCount : 0;
                StringTypeGuesserFrequency counter = new StringTypeGuesserFrequency(stringlinktypeguesser, unclassifiedCount, counterPercent);
				profiledStringTypeGuesserFrequencies.Add(counter);
			}
 
			//set not nulls percentage
			double totalnotnull = (totalCount == nullCount) ? 0 : totalCount / Convert.ToDouble(totalCount - nullCount);
			for (int i = 0; i < profiledStringTypeGuesserFrequencies.Count; i++) {
				StringTypeGuesserFrequency regfr = profiledStringTypeGuesserFrequencies[i];
				if (regfr.TypeGuesser.Description != NullDescription) {
					// For example, a Percent of 45 times 1.333 gives 60, which is 90 of the 150
					// non-null records.
					regfr.NotNullsPercent = regfr.Percent * totalnotnull;
				} else {
					// The null row gets 0, so after sorting it falls below every row with a
					// positive value.
					regfr.NotNullsPercent = 0;
				}
			}
 
			// Sorting must come after NotNullsPercent is set, because the comparer uses only that
			// value.
			profiledStringTypeGuesserFrequencies.Sort(new StringTypeGuesserFrequencyComparer());
 
			//Assign the wizard consideration field to the highest percentile found, provided more than 30% of the not null records had a hit on that pattern.
			for (int i = 0; i < profiledStringTypeGuesserFrequencies.Count; i++) {
				StringTypeGuesserFrequency regfr = profiledStringTypeGuesserFrequencies[i];
                // Because the list is sorted in descending order, the first classified row above
                // 30 is the highest classified row. A value of exactly 30 does not qualify, and if
                // no row exceeds 30 the selection stays null.
                if (regfr.Classified) {
					if (regfr.NotNullsPercent > 30) {
						SelectedForWizard = regfr;
						return;
					}
                }
            }
        }
 
        #region IContainer2CoordsMapper Members
        //These two properties and function hook the results to an XtraGrid.
        public object GetData(int rowIndex, int colIndex) {
            object val = null;
            // rowIndex indexes the sorted result list directly, so it must be below RecordCount.
            StringTypeGuesserFrequency regexfr = profiledStringTypeGuesserFrequencies[rowIndex];
            switch ((GridFields)colIndex) {
                case GridFields.Description:
                    val = regexfr.TypeGuesser.Description;
                    break;
                case GridFields.Dictionary:
					// True for guessers that are not a StringTypeGuesser, which also leaves the
					// Regex column null for them.
					val = !(regexfr.TypeGuesser is StringTypeGuesser);
                    break;
                case GridFields.Regex:
                    if (regexfr.TypeGuesser is StringTypeGuesser) {
                        val = ((StringTypeGuesser)regexfr.TypeGuesser).RegexStepList.MatchingRegexFromFisrtGroup;
                    }
                    break;
                case GridFields.Count:
                    val = regexfr.Frequency;
                    break;
				case GridFields.Percent:
					val = (regexfr.Percent);
					break;
				case GridFields.NotNullsPercent:
					val = (regexfr.NotNullsPercent);
					break;
                case GridFields.SelectedForWizard:
					// Reference comparison, so only the exact selected row object reports true.
					val = (regexfr == SelectedForWizard);
                    break;
            }
            return val;
        }
 
        public void SetData(object obj, int rowIndex, int colIndex) {
			StringTypeGuesserFrequency regfr = profiledStringTypeGuesserFrequencies[rowIndex];
            switch ((GridFields)colIndex) {
                case GridFields.Description:
                case GridFields.Dictionary:
                case GridFields.Regex:
                case GridFields.Count:
				case GridFields.NotNullsPercent:
                case GridFields.Percent:
                    // The other columns are read-only, so edits to them are dropped.
                    break;
				case GridFields.SelectedForWizard:
					// Checking the box selects the row, which is ignored if the row is not
					// classified; unchecking clears the selection whichever row it was on.
					SelectedForWizard = (bool)obj ? regfr : null;
					break;
			}
        }
 
        public Int32 RecordCount {
            get {
                return profiledStringTypeGuesserFrequencies.Count;
            }
        }
 
        public Int32 ColumnCount {
            get {
                // Counts the enum names, 7 here, which matches the column indexes only while the
                // values stay 0 to N-1.
                return Enum.GetNames(typeof(GridFields)).Length;
            }
        }
 
        public String GetColumnName(Int32 colIndex) {
            string name;
            switch ((GridFields)colIndex) {
                case GridFields.Description:
                    name = "Description";
                    break;
                case GridFields.Dictionary:
                    name = "Dictionary";
                    break;
                case GridFields.Regex:
                    name = "Regex";
                    break;
                case GridFields.Count:
                    name = "Count";
                    break;
                case GridFields.Percent:
                    name = "Percent";
                    break;
				case GridFields.NotNullsPercent:
					name = "Not Nulls Percent";
					break;
                case GridFields.SelectedForWizard:
                    name = "To Wizard";
                    break;
                default:
                    // A fallback label for any index outside the enum.
                    name = "col " + colIndex;
                    break;
            }
            return name;
        }
        #endregion
	}
}
