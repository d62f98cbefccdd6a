using System;
using System.Xml.Serialization;

namespace BrivoRia.Core.Utils.Attributes.Sorting
{
	/// <summary>
	/// SortOrder.
	/// </summary>
	[Serializable]
    [XmlRoot]
	public enum SortOrder
	{
		/// <summary>
		/// None.
		/// </summary>
		None = 0x0,

		/// <summary>
		/// Ascending.
		/// </summary>
		Ascending = 0x1,

		/// <summary>
		/// Descending
		/// </summary>
		Descending = 0x2
	}
}
