using System;

namespace BrivoRia.Core.Utils.Attributes
{
	/// <summary>
	/// FilterCondition.
	/// </summary>
	[Serializable]
	public enum FilterCondition
	{
		/// <summary>
		/// Raw value.
		/// </summary>
		Raw = 0x0,

		/// <summary>
		/// Equal to.
		/// </summary>
		EqualTo,

		/// <summary>
		/// Not equal to.
		/// </summary>
		NotEqualTo,

		/// <summary>
		/// Less than.
		/// </summary>
		LessThan,

		/// <summary>
		/// Less than or equal to.
		/// </summary>
		LessThanOrEqual,

		/// <summary>
		/// More than.
		/// </summary>
		MoreThan,

		/// <summary>
		/// More thanor equal to.
		/// </summary>
		MoreThanOrEqual,

		/// <summary>
		/// like.
		/// </summary>
		Like,

		/// <summary>
		/// Not like.
		/// </summary>
		NotLike,

		/// <summary>
		/// null.
		/// </summary>
		Null,

		/// <summary>
		/// Not null.
		/// </summary>
		NotNull,

		/// <summary>
		/// In operator.
		/// </summary>
		In,

		/// <summary>
		/// Not in operator.
		/// </summary>
		NotIn,

		/// <summary>
		/// Exists.
		/// </summary>
		Exists,

		/// <summary>
		/// Not exists.
		/// </summary>
		NotExists,

		/// <summary>
		/// Starts with.
		/// </summary>
		StartsWith
	};
}
