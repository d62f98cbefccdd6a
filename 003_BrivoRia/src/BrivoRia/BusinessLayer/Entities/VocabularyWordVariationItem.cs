using System;

namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// class store information about word variation for collection
	/// </summary>
	public class VocabularyWordVariationItem
	{
		/// <summary>
		/// word variation id
		/// </summary>
		public Guid VocabularyWordVariationId { get; set; }

		/// <summary>
		/// Vocablury word id
		/// </summary>
		public Guid VocabularyWordId { get; set; }

		/// <summary>
		/// text for variation
		/// </summary>
		public string Text { get; set; }

	}
}
