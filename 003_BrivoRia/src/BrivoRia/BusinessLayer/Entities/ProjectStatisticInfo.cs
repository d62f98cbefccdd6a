namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// Information about project for project statistic page
	/// </summary>
	public class ProjectStatisticInfo
	{
		/// <summary>
		/// Project name
		/// </summary>
		public string ProjectName { get; set; }

		/// <summary>
		/// Count of dataset
		/// </summary>
		public int DataSetCount { get; set; }

		/// <summary>
		/// Total count row in raw data
		/// </summary>
		public int TotalRawDataCount { get; set; }

		/// <summary>
		/// Count of raw data which is selected for analyze 
		/// </summary>
		public int SelectedRawDataCount { get; set; }

		/// <summary>
		/// Count of definition
		/// </summary>
		public int DefinitionCount { get; set; }

		/// <summary>
		/// Count of attribute in format
		/// </summary>
		public int AttributeCount { get; set; }

		/// <summary>
		/// Total count of pattern
		/// </summary>
		public int TotalPatternCount { get; set; }

		/// <summary>
		/// Count of project pattern
		/// </summary>
		public int ProjectPatternCount { get; set; }

		/// <summary>
		/// Count of system pattern
		/// </summary>
		public int SystemPatternCount { get; set; }

		/// <summary>
		/// Count of Vocabulary Wor in project
		/// </summary>
		public int VocabularyWordCount { get; set; }
		
		/// <summary>
		/// Count of work variation
		/// </summary>
		public int WordVariationCount { get; set; }

		/// <summary>
		/// Count of exclude word
		/// </summary>
		public int ExcludeWordCount { get; set; }

		/// <summary>
		/// Count of rule
		/// </summary>
		public int RulesCount { get; set; }

		/// <summary>
		/// Count of ouput columns
		/// </summary>
		public int OutputColumnCount { get; set; }

	}
}
