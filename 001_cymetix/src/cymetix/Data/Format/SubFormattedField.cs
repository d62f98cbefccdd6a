/*
 * One output slot of a parent formatted field, holding a value, a unit measure and the side on
 * which its number appears. FormatValue runs the parent's formatting for the row and returns this
 * slot's Value, so every read makes the parent refill all of its slots.
 */
using gardelio.StringHelper;
using System;

namespace cymetix.Data.Format
{
	public class SubFormattedField : NumericFormattedField
	{
		public SubFormattedField(FieldFormatMapper fieldFormatMapper, FormattedField parentField, int subFormatIndex)
			: base(fieldFormatMapper)
		{
			this.parentField = parentField;
			this.subFormatIndex = subFormatIndex;
		}

		public override object FormatValue(int rowIndex)
		{
			this.parentField.FormatValue(rowIndex);
			return this.Value;
		}

		#region Properties
		private int subFormatIndex;

		private FormattedField parentField;

		public FormattedField ParentField
		{
			get { return this.parentField; }
		}

		public override string Format
		{
			get
			{
				return base.Format;
			}
			// Does not call the base setter, so no nested sub-fields are built. "#kg" gives Left
			// with measure "kg", "kg#" gives Right, and a format with no '#' at either end gives
			// Undefined.
			set
			{
				format = value;
				if (format.StartsWith(ValueMask.ToString())) 
					valueSide = ValueSides.Left;
				else if (format.EndsWith(ValueMask.ToString())) 
					valueSide = ValueSides.Right;
				else valueSide = ValueSides.Undefined;

				measure = format.Replace(ValueMask.ToString(), "");
			}
		}

		object val;
		public object Value
		{
			get { return this.val; }
			set { val = value; }
		}

		private string measure;
		public string Measure
		{
			get { return measure; }
		}

		private bool formatted;
		public bool Formatted
		{
			get { return this.formatted; }
			set { this.formatted = value; }
		}


		#endregion

	}
}
