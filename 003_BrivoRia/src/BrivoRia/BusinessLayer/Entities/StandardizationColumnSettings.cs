
namespace BrivoRia.BusinessLayer.Entities
{
    /// <summary>
	/// Class contain information for Standard output column
	/// </summary>
	public class StandardizationColumnSettings
	{
		/// <summary>
		/// Columns Name
		/// </summary>
		public string StandardColumnName { get; set; }

		/// <summary>
		/// Columns Order
		/// </summary>
		public int Order { get; set; }
	}

}
