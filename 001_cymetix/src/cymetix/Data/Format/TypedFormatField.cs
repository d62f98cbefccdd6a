/*
 * Base for fields that derive string sub-fields from one input column: the constructor sets the
 * type to string, copies the mapper's name and calls the virtual SyncWithCleaner.
 */
using System;

namespace cymetix.Data.Format
{
	public abstract class TypedFormatField : FormattedField
	{
		public TypedFormatField(FieldFormatMapper fieldFormatMapper)
			: base(fieldFormatMapper)
		{
			Type = typeof(string);
			Name = fieldFormatMapper.Name;

		    SyncWithCleaner();
		}

        public override void Assign(FormattedField source)
        {
            base.Assign(source);
        }

		public virtual bool SyncWithCleaner()
		{
			bool changed = false;

		    // Clears UseParentMapper; FirstNameField, PhoneField, StateField and ZipCodeField
		    // override this method and leave the flag unchanged.
		    FieldFormatMapper.UseParentMapper = false;
		    return changed;
		}
	}
}
