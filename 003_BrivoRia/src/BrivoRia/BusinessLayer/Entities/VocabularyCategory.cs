namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// category which including for search and for display
	/// </summary>
	public class VocabularyCategory
	{
		/// <summary>
		/// category name
		/// </summary>
		public string Category { get; set; }

		/// <summary>
		/// count of category 
		/// </summary>
		public int Count { get; set; }
	}
}
