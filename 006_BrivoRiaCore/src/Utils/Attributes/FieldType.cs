using System;

namespace BrivoRia.Core.Utils.Attributes
{
	/// <summary>
	/// Enumeration of property field type. 
	/// </summary>
	[Serializable]
	public enum FieldType 
	{
		/// <summary>
		/// Unknown field type
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// String field type
		/// </summary>
		String  =  1,
		/// <summary>
		/// Int32 field type
		/// </summary>
		Int32   =  2,
		/// <summary>
		/// DateTime field type
		/// </summary>
		DateTime = 3,
		/// <summary>
		/// Double field type
		/// </summary>
		Double   =4,
		/// <summary>
		/// Boolean field type
		/// </summary>
		Boolean  =5,
		/// <summary>
		/// Decimal field type
		/// </summary>
		Decimal  =6,
		/// <summary>
		/// Int64 field type
		/// </summary>
		Int64    =7,
		/// <summary>
		/// Byte field type
		/// </summary>
		Byte     =8,
	}
}
