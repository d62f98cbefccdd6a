/*
 * Groups the rows of an input DataTable into categories, decides for each attribute column whether
 * it holds numbers or text, and scores pairs of rows in one category for similarity. Each row is
 * written to a result DataTable, followed by the rows it matched. The steps read state left by
 * earlier ones, so they run in this order: the constructor, PreReadTable, GetMatchingCategories,
 * FillInputDataForCategory or FillInputDataForCategories, then MIMatch, which calls
 * CreateResultTable and then MatchOneCategory. Progress goes out through the
 * MIMatchingPercentCompleted delegate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BrivoRia.BusinessLayer.Helper;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Settings;
using System.Windows.Forms;

namespace BrivoRia.BusinessLayer.GalbeRelMatching
{
	public class GalbeRelMatcher
	{
		public const int SpecialColumnsCount = 4;

		private readonly DataTable inputDataTable;
		/// <summary>
		/// Maps an attribute's index in matchingAttributes to its input column. PreReadTable
		/// rebuilds it and is the only method that reads it.
		/// </summary>
		private readonly Dictionary<int, int> columnsForAttributes = new Dictionary<int, int>();
		private DataTable resultDataTable;
		private MatchingAttributes matchingAttributes;
		private Guid outputStandardId;

		public Dictionary<string, MatchingAttributes> MatchingCategories { get { return matchingCategories; } }

		public DataTable ResultTable { get { return this.resultDataTable; } }

		public List<string> MatchingCategoriesNames
		{
			get
			{
				// Leaves out the empty key, which PreReadTable gives to rows whose important
				// columns are all blank.
				return this.matchingCategories.Keys.Where(d => !String.IsNullOrWhiteSpace(d)).ToList();
			}
		}

		/// <summary>
		/// Maps a category name to its attributes, each a copy of the matching input attribute.
		/// GetMatchingCategories fills it.
		/// </summary>
		private Dictionary<string, MatchingAttributes> matchingCategories;
		/// <summary>
		/// Maps a category key (the joined important-column values) to the indexes of the input
		/// rows with that key, in row order. PreReadTable builds it.
		/// </summary>
		private Dictionary<string, List<int>> PreReadedData;

		/// <summary>
		/// Maps the number parsed from an "&lt;imp_atr_cat&gt;" column name to that column's index.
		/// The numbers set the order in which values are joined into a category key.
		/// </summary>
		private Dictionary<int, int> importantColumnsForCategorisation;

		private string categoryForMatching;

		/// <summary>
		/// True when any input column name starts with "&lt;atr_cat&gt;". Attribute names then drop
		/// their first 16 characters, both here and in GetMatchingCategories.
		/// </summary>
		private bool isAttributeNameWithCategory;

		public string CategoryForMatching
		{
			get { return this.categoryForMatching; }
			set { this.categoryForMatching = value; }
		}

		public delegate void MIPercentCompletedDelegate(int percent, string state);
		public MIPercentCompletedDelegate MIMatchingPercentCompleted;

		/// <summary>
		/// Maps an input row index to the rows it matched and their scores. It is recreated on each
		/// MatchOneCategory call and holds both directions of every accepted pair.
		/// </summary>
		private Dictionary<int, Dictionary<int, float>> checked_matches;

		public GalbeRelMatcher(DataTable inputTable, Guid outputStandardId)
		{
			this.inputDataTable = inputTable;
			this.resultDataTable = new DataTable();
			this.outputStandardId = outputStandardId;
			this.matchingAttributes = new MatchingAttributes();
			this.matchingCategories = new Dictionary<string, MatchingAttributes>();
			this.importantColumnsForCategorisation = new Dictionary<int, int>();
			this.PreReadedData = new Dictionary<string, List<int>>();
			GetAttributesFromTable();
			this.checked_matches = new Dictionary<int, Dictionary<int, float>>();
		}

		/// <summary>
		/// Rebuilds the attribute list and the categorisation-column map from column names alone,
		/// without reading row data. Columns starting with "&lt;imp_atr_cat&gt;" become
		/// categorisation columns. Other non-system columns accepted by IsAttributeWithValue become
		/// attributes, each with its column index.
		/// </summary>
		public void GetAttributesFromTable()
		{
			this.matchingAttributes.Attributes.Clear();
			this.importantColumnsForCategorisation.Clear();

			this.isAttributeNameWithCategory = false;
			for (short i = 0; i < this.inputDataTable.Columns.Count; i++)
			{
				if (this.inputDataTable.Columns[i].ColumnName.StartsWith("<atr_cat>"))
				{
					this.isAttributeNameWithCategory = true;
					break;
				}
			}

			// The flag must be known for all columns before this pass, because it changes which
			// columns count as attributes and how their names are cut.
			bool isAttributeNameWithCategory = this.isAttributeNameWithCategory;
			for (short i = 0; i < this.inputDataTable.Columns.Count; i++)
			{
				string columnName = this.inputDataTable.Columns[i].ColumnName;

				if (!columnName.StartsWith("<imp_atr_cat>") && !MatchingAttribute.IsSystem(columnName) && MatchingAttribute.IsAttributeWithValue(columnName, isAttributeNameWithCategory))
				{
					// When the prefix is in use, the name skips the 9-character "<atr_cat>" plus 7
					// more characters, 16 in all.
					MatchingAttribute attribute = new MatchingAttribute
					 {
						 Name = isAttributeNameWithCategory ? columnName.Substring(9 + 7) : columnName,
						 ColumnNumber = i
					 };

					this.matchingAttributes.AddAttribute(attribute);
				}
				else if (columnName.StartsWith("<imp_atr_cat>"))
				{
					int position = 0;
					const int nameLenght = 13;
					// The text after the 13-character prefix must parse as an integer; for example
					// "<imp_atr_cat>2" gives position 2. A column whose suffix does not parse is
					// ignored, and a repeated position keeps the first column.
					if (int.TryParse(columnName.Substring(nameLenght, columnName.Length - nameLenght), out position))
					{
						if (!this.importantColumnsForCategorisation.ContainsKey(position))
						{
							this.importantColumnsForCategorisation.Add(position, i);
						}
					}
				}
			}
		}

		/// <summary>
		/// Must run after GetAttributesFromTable and before GetMatchingCategories, which keeps only
		/// categories whose keys are made here and copies the types set here.
		/// </summary>
		public void PreReadTable()
		{
			this.columnsForAttributes.Clear();

			for (short i = 0; i < this.matchingAttributes.AttributesCount; i++)
			{
				this.columnsForAttributes.Add(i, this.matchingAttributes[i].ColumnNumber);
			}

			int[] typedValuesCount = new int[this.matchingAttributes.AttributesCount];
			int[] stringValuesCount = new int[this.matchingAttributes.AttributesCount];

			for (short i = 0; i < this.matchingAttributes.AttributesCount; i++)
			{
				typedValuesCount[i] = 0;
				stringValuesCount[i] = 0;
			}

			this.PreReadedData.Clear();


			List<int> listImpColumns = this.importantColumnsForCategorisation.Keys.OrderBy(d => d).ToList();
			for (int i = 0; i < this.inputDataTable.Rows.Count; i++)
			{
				#region check type for attributes
				for (short j = 0; j < this.columnsForAttributes.Count; j++)
				{
					// Only non-blank cells are counted. DBNull renders as an empty string, so
					// missing values count toward neither type.
					object cellValue = this.inputDataTable.Rows[i][this.columnsForAttributes[j]];
					if (cellValue != null)
					{
						string cellText = cellValue.ToString();
						if (!string.IsNullOrWhiteSpace(cellText))
						{
							double trash;
							if (DoubleHelper.TryParse(cellText, out trash))
							{
								typedValuesCount[j]++;
							}
							else
							{
								stringValuesCount[j]++;
							}
						}
					}
				}
				#endregion
				// Important values are taken in ascending position order, trimmed, with blank ones
				// dropped. For example "A", blank and " B " become "A" and "B" joined by
				// CategoriesDelimiter. A row with no important values gets the empty key.
				List<string> imp_Collumn_Values = new List<string>();
				for (int j = 0; j < listImpColumns.Count; j++)
				{
					object cellValue = this.inputDataTable.Rows[i][this.importantColumnsForCategorisation[listImpColumns[j]]];
					if (cellValue != null)
					{
						string cellText = cellValue.ToString();
						if (!string.IsNullOrWhiteSpace(cellText))
						{
							imp_Collumn_Values.Add(cellText.Trim());
						}
					}
				}
				string cat = string.Join(MatchingAttribute.CategoriesDelimiter, imp_Collumn_Values);

				if (!this.PreReadedData.ContainsKey(cat))
				{
					List<int> productsList = new List<int>();
					this.PreReadedData.Add(cat, productsList);
				}

				this.PreReadedData[cat].Add(i);
			}

			for (short j = 0; j < this.matchingAttributes.AttributesCount; j++)
			{
				// A column is numeric only when parseable cells strictly outnumber the others, so
				// 5 numeric cells against 5 text cells give Text.
				this.matchingAttributes[j].Type = typedValuesCount[j] > stringValuesCount[j] ? MatchingFieldType.Numeric : MatchingFieldType.Text;
			}
		}

		/// <summary>
		/// Call once per instance: matchingCategories is never cleared, and Dictionary.Add throws
		/// on a category that is already present.
		/// </summary>
		public void GetMatchingCategories()
		{
			string name;

			IOutputColumnService outputColumnService = ServiceFactory.CreateOutputColumnService(true);
			try
			{
				Dictionary<string, List<string>> allCategories = outputColumnService.GetColumnsForCategories(this.outputStandardId);
				if (this.PreReadedData != null)
				{
					// Keeps only categories that occur among the pre-read row keys.
					allCategories =
						allCategories.Where(d => this.PreReadedData.ContainsKey(d.Key))
						.ToDictionary(d => d.Key, d => d.Value);
				}
				foreach (string key in allCategories.Keys)
				{
					MatchingAttributes attributes = new MatchingAttributes();
					foreach (string coll_name in allCategories[key])
					{
						// When names are prefixed, service column names without "<atr_cat>" are
						// skipped and the rest lose their first 16 characters. This matches the
						// names made in GetAttributesFromTable.
						if (this.isAttributeNameWithCategory)
						{
							if (!coll_name.StartsWith("<atr_cat>"))
							{
								continue;
							}
							name = coll_name.Substring(16);
						}
						else
						{
							name = coll_name;
						}
						// Columns the input table lacks are dropped, so a category lists only
						// input attributes. The column number and type are copied from the input
						// attribute.
						if (this.matchingAttributes[name] == null)
						{
							continue;
						}
						MatchingAttribute attribute = new MatchingAttribute
						 {
						 	Name = name, 
						 	ColumnNumber = (this.matchingAttributes[name] != null ? this.matchingAttributes[name].ColumnNumber : (short) 0), 
						 	CategoryName = key, 
						 	Type = (this.matchingAttributes[name] != null ? this.matchingAttributes[name].Type : MatchingFieldType.Text), 
						 	ProductCount = 0
						 };

						attributes.AddAttribute(attribute);
						attributes.Attributes.Sort();

					}
					this.matchingCategories.Add(key, attributes);
				}
			}
			finally
			{
				// The service is disposed even when a call above throws.
				if (outputColumnService != null)
				{
					outputColumnService.Dispose();
				}
			}


			// ProductCount counts the category's rows whose cell is a non-blank string. Cells of
			// other types, such as a double, give null through 'as string' and are not counted.
			foreach (var cat in this.matchingCategories)
			{
				foreach (var attribute in cat.Value.Attributes)
				{
					if (this.PreReadedData.ContainsKey(cat.Key))
					{
						foreach (int i in this.PreReadedData[cat.Key])
						{
							if (!string.IsNullOrWhiteSpace(this.inputDataTable.Rows[i][attribute.ColumnNumber] as string))
							{
								attribute.ProductCount++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces the result table; for an unknown category the new table has no columns. Five
		/// fixed columns come first, then one column per attribute in the category's sorted order.
		/// MatchOneCategory and FillResutlsTable rely on this order when they write attribute
		/// values from column 5.
		/// </summary>
		public void CreateResultTable(string category)
		{
			if (this.resultDataTable != null)
			{
				this.resultDataTable.Clear();
				this.resultDataTable = null;
			}

			this.resultDataTable = new DataTable();

			if (this.matchingCategories.ContainsKey(category))
			{
				this.resultDataTable.Columns.Add(new DataColumn("Data Source", typeof(string)));
				this.resultDataTable.Columns.Add(new DataColumn("Category", typeof(string)));
				this.resultDataTable.Columns.Add(new DataColumn("Input Pos", typeof(int)));
				this.resultDataTable.Columns.Add(new DataColumn("Input Pos Matching", typeof(int)));
				this.resultDataTable.Columns.Add(new DataColumn("Score", typeof(float)));
				// Sorting the shared list in place fixes the order that later writers of the table
				// walk.
				this.matchingCategories[category].Attributes.Sort();

				foreach (MatchingAttribute attribute in this.matchingCategories[category].Attributes)
				{
					Type type = attribute.Type == MatchingFieldType.Numeric ? typeof(double) : typeof(string);
					DataColumn column = new DataColumn(attribute.Name, type);
					column.Caption = String.Format("{0} (Score: {1})", attribute.Name, attribute.Score);

					this.resultDataTable.Columns.Add(column);
				}
			}
		}

		/// <summary>
		/// Adds one row per input row of the category, without matching. CreateResultTable must
		/// first have built the table for the same category. A category present in PreReadedData
		/// but not in MatchingCategories throws on lookup.
		/// </summary>
		public void FillResutlsTable(string category)
		{
			if (this.PreReadedData.ContainsKey(category))
			{
				foreach (var index in this.PreReadedData[category])
				{
					var row = this.resultDataTable.NewRow();
					row[0] = "Input table";
					int column = 5;
					// Attribute values start at column 5, after the fixed columns added in
					// CreateResultTable, in the same sorted attribute order.
					foreach (MatchingAttribute attribute in this.matchingCategories[category].Attributes)
					{
						row[column] = this.inputDataTable.Rows[index][attribute.ColumnNumber];
						column++;
					}

					this.resultDataTable.Rows.Add(row);
				}
			}
		}

		private static string GetTimeDifference(DateTime startTime)
		{
			// Only the hour, minute and second components are shown, so whole days are dropped; 25
			// hours elapsed prints as 1h.
			TimeSpan ts = DateTime.Now - startTime;
			return String.Format( "{0}h {1}m {2}s", ts.Hours, ts.Minutes, ts.Seconds );
		}

		/// <summary>
		/// Scores row pairs of one category in three passes: required numeric attributes decide
		/// which pairs in a group match, non-required attributes add to the score, and the results
		/// are written to the table. Nothing happens unless the category is both a row key and a
		/// matching category. The result table must already have been created for this category.
		/// </summary>
		public void MatchOneCategory(string category)
		{
			if ( this.PreReadedData.ContainsKey(category) && this.matchingCategories.ContainsKey(category) )
			{
				DateTime startTime = DateTime.Now;

				this.checked_matches = new Dictionary<int, Dictionary<int, float>>();

				List<int> rows_of_matching_category = this.PreReadedData[category];
				#region filter rows where all required fields has values
				List<MatchingAttribute> attributes = this.matchingCategories[category].Attributes;
				List<MatchingAttribute> attributes_required = attributes.Where( d => d.IsRequired ).ToList();

				List<int> good_rows = new List<int>();

				// Keeps rows where every required attribute has a value: text must be non-blank,
				// and a numeric value must already be a double or parse as one. Rows failing this
				// take no part in matching.
				foreach ( var irow in rows_of_matching_category )
				{
					DataRow current_row = this.inputDataTable.Rows[irow];

					bool outer_break = true;

					foreach ( var attribute in attributes_required )
					{
						var cell_value = current_row[attribute.ColumnNumber];
						if ( cell_value == null || cell_value == DBNull.Value )
						{
							outer_break = false;
							break;
						}

						string str = cell_value.ToString();
						if ( attribute.Type == MatchingFieldType.Text )
						{
							if ( string.IsNullOrWhiteSpace( str ) )
							{
								outer_break = false;
								break;
							}
						}
						else
						{
							double nr = 0;
							if ( cell_value is double )
							{
								nr = (double) cell_value;
							}
							else if ( !DoubleHelper.TryParse( str, out nr ) )
							{
								outer_break = false;
								break;
							}
						}
					}

					if ( outer_break )
					{
						good_rows.Add( irow );
					}
				}
				#endregion

				Dictionary<int, List<int>> stringSimilarProducts = new Dictionary<int, List<int>>( good_rows.Count );
				Dictionary<int, Dictionary<int, string>> rowStringValue = new Dictionary<int, Dictionary<int, string>>();
				Dictionary<int, Dictionary<int, Nullable<double>>> rowNumberValue = new Dictionary<int, Dictionary<int, Nullable<double>>>();
				Dictionary<int, List<int>> groupsByCategories = new Dictionary<int, List<int>>();
				
				Dictionary<int, float> rowScores = new Dictionary<int, float>();

				foreach ( var irow in good_rows )
				{
					stringSimilarProducts.Add( irow, new List<int>() );

					Dictionary<int, float> sims = new Dictionary<int, float>();
					Dictionary<int, Nullable<double>> numeric_values = new Dictionary<int, Nullable<double>>();
					Dictionary<int, string> other_values = new Dictionary<int, string>();
					// maxScore sums the Score of each attribute this row has a value for, which is
					// the most a match against this row can earn.
					double maxScore = 0;

					int categoryHash = 0;
					StringBuilder cat_info = new StringBuilder();
					foreach ( var attribute in attributes )
					{
						string str_value = inputDataTable.Rows[irow][attribute.ColumnNumber].ToString();
						if ( attribute.Type == MatchingFieldType.Numeric )
						{
							double nrvalue = 0;
							if ( string.IsNullOrEmpty( str_value ) || !DoubleHelper.TryParse( str_value, out nrvalue ) )
							{
								numeric_values.Add( attribute.ColumnNumber, null );
							}
							else
							{
								numeric_values.Add( attribute.ColumnNumber, nrvalue );
								maxScore += attribute.Score;
							}
						}
						else
						{
							other_values.Add( attribute.ColumnNumber, str_value );

							// Required text values are appended with no separator, so ("ab", "c")
							// and ("a", "bc") give the same key. Rows are grouped by the hash of
							// this key, and only rows in the same group are compared.
							if ( attribute.IsRequired )
							{
								cat_info.Append( str_value );
							}

							if ( !string.IsNullOrEmpty( str_value ) )
							{
								maxScore += attribute.Score;
							}
						}
					}
					rowNumberValue.Add( irow, numeric_values );
					rowStringValue.Add( irow, other_values );

					categoryHash = cat_info.ToString().GetHashCode();

					if ( !groupsByCategories.ContainsKey( categoryHash ) )
					{
						groupsByCategories.Add( categoryHash, new List<int>() );
					}

					groupsByCategories[categoryHash].Add(irow);

					float maxScoreFloat = 0;
					// Stores a factor that turns a raw score into a percentage of this row's
					// maximum. A maxScore of 40 gives 2.5, so a raw 30 becomes 75; a row with no
					// values gets factor 0.
					if ( maxScore != 0 )
					{
						maxScoreFloat = (float) (100 / maxScore);
					}

					rowScores.Add( irow, maxScoreFloat );
					this.checked_matches.Add( irow, sims );
				}
				
				List<MatchingAttribute> attributesNumber = attributes_required.Where( d => d.Type == MatchingFieldType.Numeric ).ToList(); // numeric required attributes

				double maxScoreOtherField = attributes_required.Where( d => d.Type == MatchingFieldType.Text ).Sum( d => d.Score ); // score of required string attributes

				#region match numeric fieds
				this.OnPercentComplete( 0, GalbeRelMatcher.GetTimeDifference( startTime ) + " | Numeric attributes" );
				// Each group adds 10/count to value, and a report of the integer part times ten
				// goes out whenever that part changes. With 4 groups the values are 2.5, 5, 7.5
				// and 10, reported as 20, 50, 70 and 100.
				double minorTempValue = groupsByCategories.Values.Count > 0 ? (10f / groupsByCategories.Values.Count) : 0;
				double value = 0;
				int value_int = 0;
				foreach ( var rowsWithSamples in groupsByCategories.Values )
				{
					// Each unordered pair within a group is tested once (q > pp).
					for ( int pp = 0; pp < rowsWithSamples.Count - 1; pp++ )
					{
						int irow = rowsWithSamples[pp];
						Dictionary<int, Nullable<double>> val1 = rowNumberValue[irow];
						List<int> val1cons = stringSimilarProducts[irow];
						Dictionary<int, float> val1cons_score = this.checked_matches[irow];
						for ( int q = pp + 1; q < rowsWithSamples.Count; q++ )
						{
							int irow2 = rowsWithSamples[q];
							Dictionary<int, Nullable<double>> val2 = rowNumberValue[irow2];
							bool isOk = true;
							// Required text attributes are equal within a group, so their full
							// scores are credited up front.
							double total_score = maxScoreOtherField;
							foreach ( MatchingAttribute attr in attributesNumber )
							{
								Nullable<double> val = val1[attr.ColumnNumber];
								double va = val.Value;
								val = val2[attr.ColumnNumber];
								double vb = val.Value;
								double max_value = Math.Max( va, vb );
								double diff = Math.Abs( va - vb );

								// Relative difference against the larger value: 95 and 100 give
								// 0.05, which passes a Treshold of 10 (percent) and adds Score ×
								// 0.95. When the larger value is 0, the difference counts as 0.
								double procent = 0;
								if ( max_value != 0 )
								{
									procent = diff / max_value;
								}

								if ( procent > attr.Treshold * 0.01 )
								{
									isOk = false;
									break;
								}

								total_score += attr.Score * (1 - procent);
							}


							// An accepted pair is stored in both rows' score maps with the same
							// raw score, but listed only under the first row, so the next pass
							// visits each pair once.
							if ( isOk )
							{
								val1cons.Add( irow2 );
								val1cons_score.Add( irow2, (float) total_score );
								this.checked_matches[irow2].Add( irow, (float) total_score );
							}

						}
					}
					value += minorTempValue;
					if ( (int) value != value_int )
					{
						value_int = (int) value;
						this.OnPercentComplete( value_int * 10, GalbeRelMatcher.GetTimeDifference( startTime ) + " | Numeric attributes" );
					}
				}
				this.OnPercentComplete( 100, GalbeRelMatcher.GetTimeDifference( startTime ) + " | Numeric attributes" );
				#endregion

				// Holds every non-required attribute, numeric ones included.
				List<MatchingAttribute> attributesString = attributes.Where( d => !d.IsRequired ).ToList();

				#region match 'string' fields
				this.OnPercentComplete( 0, GalbeRelMatcher.GetTimeDifference( startTime ) + " | Not important string attributes" );
				minorTempValue = stringSimilarProducts.Keys.Count > 0 ? (10f / stringSimilarProducts.Keys.Count) : 0;
				value = 0;
				value_int = 0;
				foreach ( var pair in stringSimilarProducts )
				{
					List<int> simDict = pair.Value;
					Dictionary<int, float> matchScores = this.checked_matches[pair.Key];

					Dictionary<int, string> rowValues = rowStringValue[pair.Key];
					Dictionary<int, Nullable<double>> rowValues_numbers = rowNumberValue[pair.Key];
					float rowScore = rowScores[pair.Key];

					foreach ( int val2 in simDict )
					{
						Dictionary<int, float> rowScores2 = checked_matches[val2];
						Dictionary<int, string> rowValues2 = rowStringValue[val2];
						Dictionary<int, Nullable<double>> rowValues2_numbers = rowNumberValue[val2];
						// score is the first row's side and score2 the second's. Both start from
						// the raw score of the numeric pass.
						double score = matchScores[val2];
						double score2 = rowScores2[pair.Key];
						float rowScore2 = rowScores[val2];

						foreach ( MatchingAttribute attribute in attributesString )
						{
							if ( attribute.Type == MatchingFieldType.Text )
							{
								string val = rowValues[attribute.ColumnNumber];
								string val2_s = rowValues2[attribute.ColumnNumber];

								if ( !string.IsNullOrWhiteSpace( val ) )
								{
									if ( !string.IsNullOrWhiteSpace( val2_s ) )
									{
										if ( val2_s == val )
										{
											score += attribute.Score;
											score2 += attribute.Score;
										}
									}
									else
									{
										// With IgnoreEmptyValues, a value missing on one side is
										// credited only to the side that has it, since only that
										// row's maximum includes this attribute.
										if ( attribute.IgnoreEmptyValues )
										{
											score += attribute.Score;
										}
									}
								}
								else
								{
									if ( attribute.IgnoreEmptyValues && !string.IsNullOrWhiteSpace( val2_s ) )
									{
										score2 += attribute.Score;
									}
								}
							}
							else
							{
								Nullable<double> val = rowValues_numbers[attribute.ColumnNumber];
								Nullable<double> val2_s = rowValues2_numbers[attribute.ColumnNumber];

								if ( val != null )
								{
									if ( val2_s != null )
									{
										double max = Math.Max( val.Value, val2_s.Value );
										double diff = Math.Abs( val.Value - val2_s.Value );
										double procent = 0;
										if ( max != 0 )
										{
											procent = diff / max;
										}

										// Uses the same percent threshold as the numeric pass. A
										// non-required number outside the threshold adds nothing,
										// but it does not reject the pair.
										if ( procent * 100 <= attribute.Treshold )
										{
											double val3 = attribute.Score * (1 - procent);
											score += val3;
											score2 += val3;
										}
									}
									else
									{
										if ( attribute.IgnoreEmptyValues )
										{
											score += attribute.Score;
										}
									}
								}
								else
								{
									if ( attribute.IgnoreEmptyValues && val2_s != null)
									{
										score2 += attribute.Score;
									}
								}
							}
						}

						// Each side becomes a percentage of its own row's maximum, so A→B and B→A
						// can differ. For example, raw 40 gives 80 with factor 2 and 100 with
						// factor 2.5.
						rowScores2[pair.Key] = (float) (score2 * rowScore2);
						matchScores[val2] = (float) (score * rowScore); 
					}

					value += minorTempValue;
					if ( (int) value != value_int )
					{
						value_int = (int) value;
						this.OnPercentComplete( value_int * 10, GalbeRelMatcher.GetTimeDifference( startTime ) + " | Not important string attributes" );
					}
				}
				this.OnPercentComplete( 100, GalbeRelMatcher.GetTimeDifference( startTime ) + " | Not important string attributes" );
				#endregion

				#region build results table: group by score
				int resultRowsLimit = CategorySpecificMatchSettings.Current.ResultRowsLimit;
				float minimum_accept = CategorySpecificMatchSettings.Current.MinimumMatchingScore;

				int row_count = 0;

				this.OnPercentComplete( 0, GalbeRelMatcher.GetTimeDifference( startTime ) + " | Fill results" );
				minorTempValue = this.checked_matches.Keys.Count > 0 ? (10f / this.checked_matches.Keys.Count) : 0;
				value = 0;
				value_int = 0;
				// Each row with at least one candidate gets a header row with score 100, followed
				// by its matches at or above MinimumMatchingScore in descending score order. Every
				// accepted pair therefore appears under both of its rows.
				foreach ( var secVal in this.checked_matches )
				{
					int count = secVal.Value.Count;
					if ( count == 0 )
					{
						continue;
					}
					// The limit is checked before each row and counts every candidate, including
					// those below the minimum score. Once it is exceeded, a message box is shown
					// and the method returns, keeping the rows added so far and sending no final
					// progress report.
					if ( row_count > resultRowsLimit )
					{
						MessageBox.Show( String.Format("Result rows count exceeded the limit of {0} and process was stopped.{1}Please, consider to increase limits in matching settings window.", resultRowsLimit, Environment.NewLine), "Matching was stopped",
										MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
						return;
					}

					DataRow rrow = this.resultDataTable.NewRow();

					DataRow importantRow = this.inputDataTable.Rows[secVal.Key];
					var matchingResults = new List<KeyValuePair<double, DataRow>>();

					// Attribute values start at column 5, in the attribute order used by
					// CreateResultTable. Numeric cells without a value stay empty.
					int columnNo = 5;
					foreach ( MatchingAttribute attribute in attributes )
					{
						if ( attribute.Type == MatchingFieldType.Numeric )
						{
							Nullable<double> val = rowNumberValue[secVal.Key][attribute.ColumnNumber];
							if ( val != null )
							{
								rrow[columnNo] = val;
							}
						}
						else
						{
							rrow[columnNo] = rowStringValue[secVal.Key][attribute.ColumnNumber];
						}
						columnNo++;
					}

					// Columns 0 and 1 of the header both hold the text of the row's first input
					// column. For a match, column 1 holds the match's own first column.
					rrow[0] = string.Intern( importantRow[0].ToString() );
					rrow[1] = importantRow[0].ToString();
					rrow[2] = secVal.Key; // original position
					rrow[3] = secVal.Key; // original position
					rrow[4] = 100.0; // matching score


					foreach ( var row2 in secVal.Value )
					{

						if ( row2.Value < (double) minimum_accept )
						{
							continue;
						}

						DataRow row = this.resultDataTable.NewRow();

						DataRow importantRow2 = this.inputDataTable.Rows[row2.Key];

						columnNo = 5;
						foreach ( MatchingAttribute attribute in attributes )
						{
							if ( attribute.Type == MatchingFieldType.Numeric )
							{
								Nullable<double> val = rowNumberValue[row2.Key][attribute.ColumnNumber];
								if ( val != null )
								{
									row[columnNo] = val;
								}
							}
							else
							{
								row[columnNo] = rowStringValue[row2.Key][attribute.ColumnNumber];
							}
							columnNo++;
						}

						row[0] = string.Intern( importantRow[0].ToString() );
						row[1] = importantRow2[0];
						row[2] = secVal.Key; // original position
						row[3] = row2.Key; // original position
						row[4] = row2.Value;// matching score

						matchingResults.Add( new KeyValuePair<double, DataRow>( row2.Value, row ) ); 
					}

					// The header is added only if some match passed the minimum score, yet
					// row_count grows by all candidates.
					if ( matchingResults.Count > 0 )
					{
						this.resultDataTable.Rows.Add( rrow );
						row_count += count;
					}

					foreach ( DataRow non_ordered_row in
						matchingResults.OrderByDescending( d => d.Key )
							.Select( d => d.Value ) )
					{
						this.resultDataTable.Rows.Add( non_ordered_row );
					}

					value += minorTempValue;
					if ( (int) value != value_int )
					{
						value_int = (int) value;
						this.OnPercentComplete( value_int * 10, GalbeRelMatcher.GetTimeDifference( startTime ) + " | Fill results" );
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Copies Score, Treshold, IsRequired and IgnoreEmptyValues from the stored settings onto
		/// the category's attributes, matched by name with the first hit winning. Attributes with
		/// no stored entry keep their current values.
		/// </summary>
		public void FillInputDataForCategory(string category)
		{
			if (this.matchingCategories.ContainsKey(category))
			{
				using (IOutputColumnService service = ServiceFactory.CreateOutputColumnService(true))
				{
					var attributesFromDB = service.GetAttributesForCategory(category);
					foreach (var attribute in matchingCategories[category].Attributes)
					{
						var attr = attributesFromDB.FirstOrDefault(d => d.Name == attribute.Name);
						if (attr != null)
						{
							attribute.Score = attr.Score;
							attribute.Treshold = attr.Treshold;
							attribute.IsRequired = attr.IsRequired;
							attribute.IgnoreEmptyValues = attr.IgnoreEmptyValues;
						}
					}
				}
			}
		}

		/// <summary>
		/// Does the same copy as FillInputDataForCategory for several categories, using one service
		/// call. The service is disposed before copying, and categories unknown to either side are
		/// skipped.
		/// </summary>
		public void FillInputDataForCategories(List<String> categories)
		{
			Dictionary<string, List<MatchingAttribute>> attributesForCategoriesFromDB;
			using (IOutputColumnService service = ServiceFactory.CreateOutputColumnService(true))
			{
				attributesForCategoriesFromDB = service.GetAttributesForCategories();
			}

			foreach (String category in categories)
			{
				if (this.matchingCategories.ContainsKey(category) && attributesForCategoriesFromDB.ContainsKey(category))
				{
					List<MatchingAttribute> attributesFromDB = attributesForCategoriesFromDB[category];

					foreach (var attribute in matchingCategories[category].Attributes)
					{
						var attr = attributesFromDB.FirstOrDefault(d => d.Name == attribute.Name);
						if (attr != null)
						{
							attribute.Score = attr.Score;
							attribute.Treshold = attr.Treshold;
							attribute.IsRequired = attr.IsRequired;
							attribute.IgnoreEmptyValues = attr.IgnoreEmptyValues;
						}
					}
				}
			}
		}

		/// <summary>
		/// CategoryForMatching and the attribute settings must be set before this call; a null name
		/// makes the dictionary lookup throw.
		/// </summary>
		public void MIMatch()
		{
			this.CreateResultTable(CategoryForMatching);
			this.MatchOneCategory(CategoryForMatching);
		}

		/// <summary>
		/// Returns an empty list for an unknown category.
		/// </summary>
		public List<string> GetRequiredAttributeNamesForCategory(string category)
		{
			List<string> result = new List<string>();
			if (matchingCategories.ContainsKey(category))
			{
				result = matchingCategories[category].Attributes.Where(d => d.IsRequired).Select(d => d.Name).ToList();
			}
			return result;
		}

		/// <summary>
		/// Calls the delegate synchronously on the calling thread, if one is attached.
		/// </summary>
		public void OnPercentComplete( int percent, string state)
		{
			if ( this.MIMatchingPercentCompleted != null )
			{
				this.MIMatchingPercentCompleted( percent, state );
			}
		}
	}
}
