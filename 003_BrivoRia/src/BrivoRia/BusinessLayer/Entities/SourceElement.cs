using System;

using BrivoRia.Core.Entities;
using BrivoRia.Core.Enumerators;

namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// Element from MatchingSourcePage
	/// </summary>
	public class SourceElement
	{
        /// <summary>
        /// initialize instance of class <see cref="SourceElement"/>
        /// </summary>
        /// <param name="field">import field</param>
		public SourceElement(ImportField field)
		{
			// Name and IsRequired read from Field without a null check, so a null field makes
			// those getters throw.
			this.Field = field;
		}

		/// <summary>
		/// Name of element from MatchingSource page
		/// </summary>
		public string Name
		{
			get
			{
				return Field.FieldName;
			}
		}

		/// <summary>
		/// Source Type
		/// </summary>
		public SourceType SourceType { get; set; }

		/// <summary>
		/// Weight of element
		/// </summary>
		public int Weight { get; set; }

		/// <summary>
		/// Int value for SourceType
		/// </summary>
		public int SourceTypeInt
		{
			get
			{
				// Exposes the enum's underlying integer, for example for bindings that need a
				// numeric value.
				return (int)SourceType;
			}
		}

		/// <summary>
		/// Object of columns for cmb
		/// </summary>
		public ImportField Field { get; private set; }

		/// <summary>
		/// Gets value a field is mandatory for validation
		/// </summary>
		public bool IsRequired
		{
			get { return this.Field.RequiredAttribute; }
		}
	}
}
