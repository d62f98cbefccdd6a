using System;

namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// class store information about for standardization execution
	/// </summary>
	public class StandardizationHistoryInfo
	{
		/// <summary>
		/// create date
		/// </summary>
		public DateTime CreateDate { get; set; }

		/// <summary>
		/// Identifyer of standardization
		/// </summary>
		public Guid StandardId { get; set; }

		/// <summary>
		/// Identify format
		/// </summary>
		public Guid FormatId { get; set; }

		/// <summary>
		/// format name
		/// </summary>
		public string FormatName { get; set; }

		/// <summary>
		/// identify of user who craete standardization
		/// </summary>
		public Guid CreatedBy { get; set; }

		/// <summary>
		/// name of user who created standardization
		/// </summary>
		public string CreatedByName { get; set; }

		/// <summary>
		/// standardization caption
		/// </summary>
		public string StandardizationCaption { get; set; }

		/// <summary>
		/// standardization description
		/// </summary>
		public string StandardizationDiscription { get; set; }

		/// <summary>
		/// standardization information
		/// </summary>
		public string StandardizationInfo { get; set; }

		/// <summary>
		/// standardization setting
		/// </summary>
		public string StandardizationSettings { get; set; }

		/// <summary>
		/// standardization information structure
		/// </summary>
		public StandardizationInfo StandardInfo { get; set; }

		/// <summary>
		/// standardization settings structure
		/// </summary>
		public StandardizationColumnSettings StandardSettings { get; set; }
	}
}
