/*
 * Describes one column of a fixed-width text record: a name, a .NET type, a width in characters
 * and a value, plus conversion of that value to and from a padded string cut to the width. The
 * owning FixedWidthFields supplies the auto-width flag and the calculated and measured record
 * lengths. When the owner has a measured record length, a wider width takes characters from the
 * next field (linked through NextField) so the record keeps its total length. The constructor must
 * assign the owner before FieldType, because the FieldType setter reads the owner's flag and may
 * set Width, which reads the owner's lengths.
 */
using System;
using System.Text;

namespace cymetix.Data.FixedWidth
{
    public class FixedWidthField
    {
        /// <summary>
        /// Text written for a null non-bool value, and recognized on input after trimming and
        /// lower-casing; null bools are written as a blank instead.
        /// </summary>
        const string nullValue = "null";
        const char dateSeparator = '-';
        const char timeSeparator = ':';
        const char hundretsSeparator = '.';
        public readonly FixedWidthFields FixedWidthFields;


        private string name;
        private int width;
        /// <summary>
        /// Default until a constructor sets the type; DBNull matches none of the conversion
        /// branches in StringValue or the width table.
        /// </summary>
        private Type fieldType = typeof(DBNull);
        private object fieldValue;
        /// <summary>
        /// Set by the owner's RecalculateRecordLength and null until then, or for the last field;
        /// while it is null, Width cannot take characters from a neighbour.
        /// </summary>
        private FixedWidthField nextField;

        /// <summary>
        /// Width is applied after the chained constructor has set the type, so an explicit width
        /// replaces whatever the FieldType setter picked.
        /// </summary>
        public FixedWidthField(
            string name, 
            Type fieldType,
            int width,
        FixedWidthFields fixedWidthFields): this(name, fieldType, fixedWidthFields)
        {
            Width = width;            
        }

        public FixedWidthField(
            string name, 
            Type fieldType,
            FixedWidthFields fixedWidthFields)
        {
            Name = name;

            this.FixedWidthFields = fixedWidthFields;
            
            FieldType = fieldType; // should be after FixedWidthFields assignment (see prop: FieldType) 

        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Type FieldType
        {
            get { return fieldType; }
            set 
            {
                fieldType = value;
                
               // Widths are the characters the printed value needs, e.g. int gets 11 = a sign plus
               // the ten digits of 2147483647, and DateTime gets 23 = the length of the yyyy-MM-dd
               // HH:mm:ss.fff text built in StringValue. Types outside this list, such as enums,
               // keep their current width.
               if (this.FixedWidthFields.AutoDetermineFieldLenghts)
               {
                    if (fieldType == typeof(bool))
                        this.Width = 1;
                    else if (fieldType == typeof(byte))
                        this.Width = 4;
                    else if (fieldType == typeof(short))
                        this.Width = 6;
                    else if (fieldType == typeof(int))
                        this.Width = 1+10;
                    else if (fieldType == typeof(long))
                        this.Width = 20;
                    else if (fieldType == typeof(Double))
                        this.Width = 18;
                    else if (fieldType == typeof(float))
                        this.Width = 9;
                    else if (fieldType == typeof(decimal))
                        this.Width = 31;
                    else if (fieldType == typeof(string))
                    {} // preserve prior value. Each string can be different lenght. Ther's no prefered width. Mannual setting will be preserved.
                    else if (fieldType == typeof(DateTime))
                        this.Width = 23;
               }
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                bool handled = false;
                // A nonzero measured length means the record length is fixed; dif is how many
                // characters the record would grow. Example: widths 5 and 10, no column delimiter,
                // CR LF record delimiter, so calculated = measured = 17; setting the first width
                // to 8 gives dif = 8-5+17-17 = 3, the next field shrinks from 10 to 7 and this one
                // becomes 8. If the next field were only 2 wide, it gives 1 and this one becomes
                // 6.
                if (FixedWidthFields.MeasuredRecordLength > 0)
                {
                    // Refreshes the NextField links and CalculatedRecordLength so dif is based on
                    // the current widths.
                    FixedWidthFields.RecalculateRecordLength();
                    int dif = value-width+FixedWidthFields.CalculatedRecordLength-FixedWidthFields.MeasuredRecordLength;
                    if (dif > 0)
                    {
                        if (NextField != null)
                        {
                            int deductFromNext = Math.Min(dif, NextField.Width - 1);
                            // Writes the next field's backing field directly, so its own setter
                            // does not start another round of borrowing. The next width cannot
                            // drop below 1, because at most Width-1 is taken.
                            NextField.width = NextField.Width-deductFromNext;

                            int setAsWidth = dif - deductFromNext;
                            width = value-setAsWidth;
                            handled = true;
                        }

                    }
                } 
                // A shrinking width, a record with no measured length or a field with no next
                // field stores the value unchanged, even if the record then exceeds the measured
                // length.
                if (!handled)
                    width = value;
            }
        }

        public object Value
        {
            get { return fieldValue; }
            set { fieldValue = value; }
        }

        public string StringValue
        {
            get
            {
                // Every branch below pads and cuts the text to exactly Width characters; the 'x'
                // fill is returned only for types none of the branches handle. Numbers are
                // right-aligned and cut on the right, e.g. 42 at width 5 gives "   42" and 123456
                // at width 4 gives "1234".
                string toShow= new string('x', Width);
                if (Value == null || Value == DBNull.Value)
                {
                    toShow = FieldType == typeof(bool) ? " " : nullValue;
                    toShow = toShow.PadLeft(Width).Substring(0, Width);
                }
                else
                {
                    if (FieldType == typeof(bool))
                    {
                        // Below width 5 a bool is written as 1 or 0; from width 5 there is room
                        // for bool.ToString's "False".
                        if (Width < 5)
                        {
                            toShow = ((bool)Value) ? "1" : "0";
                        }
                        else
                            toShow = ((bool)Value).ToString();
                        toShow = toShow.PadLeft(Width).Substring(0, Width);
                    }
                    else if (
                        FieldType == typeof(byte) ||
                        FieldType == typeof(Int16) ||
                        FieldType == typeof(Int32) ||
                        FieldType == typeof(Int64) ||
                        FieldType == typeof(double) ||
                        FieldType == typeof(float) ||
                        FieldType == typeof(decimal)
                        )
                    {
                        // ToString without a format uses the current culture, so the decimal
                        // separator depends on it.
                        toShow = Value.ToString().PadLeft(Width).Substring(0, Width);
                    }
                    else if (FieldType == typeof(string))
                    {
                        // Strings are left-aligned and padded with spaces on the right, the
                        // opposite of the numeric alignment.
                        toShow = ((string)Value).PadRight(Width).Substring(0, Width);
                    }
                    else if (FieldType == typeof(DateTime))
                    {
                        DateTime dt = (DateTime)Value;
                        // Builds the date by hand with fixed digit counts, so the text is always
                        // 23 characters whatever the culture.
                        System.Text.StringBuilder toShowBuilder = new System.Text.StringBuilder();
                        toShowBuilder.Append(dt.Year.ToString("D4"));
                        toShowBuilder.Append(dateSeparator);
                        toShowBuilder.Append(dt.Month.ToString("D2"));
                        toShowBuilder.Append(dateSeparator);
                        toShowBuilder.Append(dt.Day.ToString("D2"));
                        toShowBuilder.Append(" ");
                        toShowBuilder.Append(dt.Hour.ToString("D2"));
                        toShowBuilder.Append(timeSeparator);
                        toShowBuilder.Append(dt.Minute.ToString("D2"));
                        toShowBuilder.Append(timeSeparator);
                        toShowBuilder.Append(dt.Second.ToString("D2"));
                        toShowBuilder.Append(hundretsSeparator);
                        toShowBuilder.Append(dt.Millisecond.ToString("D3"));

                        toShow = toShowBuilder.ToString().PadLeft(Width).Substring(0, Width);
                    }
                }
                return toShow;
            }
            set
            {
                // The null token is checked before the type, so "NULL" with padding becomes DBNull
                // for every type. TryParse failures fall back to the out parameter's default, so
                // unparsable numeric text stores 0 and unparsable bool text stores false.
                if(value.Trim().ToLower() == nullValue)
                {
                    Value = DBNull.Value;
                    return;
                }

                if (FieldType == typeof(bool))
                {
                    // Blank text is read back as null, which matches the blank the getter writes
                    // for a null bool.
                    if (value.Trim().Length == 0)
                        Value = DBNull.Value;
                    else if (Width < 5)
                    {
                        // In narrow columns only "1" is true; "0" and every other character read
                        // as false.
                        Value = (value.Trim() == "1");
                    } 
                    else 
                    {
                        bool tmp;
                        // bool.TryParse accepts True or False in any letter case with surrounding
                        // spaces; other text yields false.
                        Boolean.TryParse(value, out tmp);
                        Value = tmp;
                    }
                }
                else if (FieldType == typeof(byte))
                {
                    byte tmp;
                    Byte.TryParse(value, out tmp);
                    Value = tmp;
                }
                else if (FieldType == typeof(Int16))
                {
                    Int16 tmp;
                    Int16.TryParse(value, out tmp);
                    Value = tmp;
                }
                else if (FieldType == typeof(Int32))
                {
                    Int32 tmp;
                    Int32.TryParse(value, out tmp);
                    Value = tmp;
                }
                else if (FieldType == typeof(Int64))
                {
                    Int64 tmp;
                    Int64.TryParse(value, out tmp);
                    Value = tmp;
                }
                else if (FieldType == typeof(double))
                {
                    double tmp;
                    double.TryParse(value, out tmp);
                    Value = tmp;
                }
                else if (FieldType == typeof(float))
                {
                    float tmp;
                    float.TryParse(value, out tmp);
                    Value = tmp;
                }
                else if (FieldType == typeof(decimal))
                {
                    decimal tmp;
                    decimal.TryParse(value, out tmp);
                    Value = tmp;
                }
                else if (FieldType == typeof(string))
                {
                    // The text is stored as given, including any padding spaces the getter added.
                    Value = value;
                }
                else if (FieldType == typeof(DateTime))
                {
                    DateTime tmp;
                    // Parsing follows the current culture; if it fails, Value keeps its previous
                    // content.
                    if (DateTime.TryParse(value, out tmp))
                        Value = tmp;
                }

            }
        }

        public FixedWidthField NextField
        {
            get { 
                return nextField; 
            }
            set { nextField = value; }
        }
    }
}
