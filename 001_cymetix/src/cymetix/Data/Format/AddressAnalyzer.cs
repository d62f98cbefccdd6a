/*
 * Counts, for one address column, how many values are blank and how many yield each address part.
 * The constructor creates one named counter per part plus one for blanks, and registers each in
 * the inherited AnalyzedValues list. AnalyzeValue runs the base analysis first. It then parses the
 * value with the parser held by the column's field and reads that parser's properties right after.
 * Counts build up across calls, so each counter ends as the number of analyzed values in which
 * that part was found.
 */
namespace cymetix.Data.Format
{
    internal class AddressAnalyzer : cymetix.Data.Format.ColumnAnalyzer
    {
        /// <summary>
        /// Each counter below rises by one for every analyzed value whose parse gives a non-empty
        /// result for that part, so one value can raise several counters.
        /// </summary>
        public readonly AnalyzedValue CityExtracted;
        public readonly AnalyzedValue RecipientExtracted;
        public readonly AnalyzedValue ZipCodeExtracted;
        public readonly AnalyzedValue Zip9CodeExtracted;
        public readonly AnalyzedValue StateExtracted;
        public readonly AnalyzedValue StreetExtracted;
        public readonly AnalyzedValue StreetSuffixExtracted;
        public readonly AnalyzedValue StreetNumberExtracted;
        public readonly AnalyzedValue PreDirectionExtracted;
        public readonly AnalyzedValue PostDirectionExtracted;
        public readonly AnalyzedValue PoBoxCompleteExtracted;
        public readonly AnalyzedValue SecondaryAddressUnitExtracted;
        /// <summary>
        /// Counts values that are null or become an empty string; these are never parsed, so they
        /// add to no Extracted counter.
        /// </summary>
        public readonly cymetix.Data.Format.AnalyzedValue Blank;
        /// <summary>
        /// The analyzed field seen as an AddressField; its AddressParser does the splitting, and
        /// its properties are read after each Parse call.
        /// </summary>
        AddressField addressField;
        public AddressAnalyzer(Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer) : base(field, analyzer, parentColumnAnalyzer)
        {
            // Set with an as-cast, so it holds the field only when the field is an AddressField.
            addressField = field as AddressField;

            // The order of registration here sets the order of the counters in AnalyzedValues.
            CityExtracted = new AnalyzedValue(this, "City Extracted");
            AnalyzedValues.Add(CityExtracted);
            RecipientExtracted = new AnalyzedValue(this, "Recipient Extracted");
            AnalyzedValues.Add(RecipientExtracted);
            ZipCodeExtracted = new AnalyzedValue(this, "Zip Code Extracted");
            AnalyzedValues.Add(ZipCodeExtracted);
            Zip9CodeExtracted = new AnalyzedValue(this, "Zip+4 Code Extracted");
            AnalyzedValues.Add(Zip9CodeExtracted);
            StateExtracted = new AnalyzedValue(this, "State Extracted");
            AnalyzedValues.Add(StateExtracted);
            StreetExtracted = new AnalyzedValue(this, "Street Extracted");
            AnalyzedValues.Add(StreetExtracted);
            StreetSuffixExtracted = new AnalyzedValue(this, "Street Suffix Extracted");
            AnalyzedValues.Add(StreetSuffixExtracted);
            StreetNumberExtracted = new AnalyzedValue(this, "Street Number Extracted");
            AnalyzedValues.Add(StreetNumberExtracted);
            PreDirectionExtracted = new AnalyzedValue(this, "Pre Direction Extracted");
            AnalyzedValues.Add(PreDirectionExtracted);
            PostDirectionExtracted = new AnalyzedValue(this, "Post Direction Extracted");
            AnalyzedValues.Add(PostDirectionExtracted);
            PoBoxCompleteExtracted = new AnalyzedValue(this, "PO Box Complete Extracted");
            AnalyzedValues.Add(PoBoxCompleteExtracted);
            SecondaryAddressUnitExtracted = new AnalyzedValue(this, "Secondary AddressUnit Extracted");
            AnalyzedValues.Add(SecondaryAddressUnitExtracted);
            Blank = new AnalyzedValue(this, "Blank");
            AnalyzedValues.Add(Blank);
        }
        public override void AnalyzeValue(object value)
        {
            // The base analysis runs for every value, blank ones included, before the blank check.
            base.AnalyzeValue(value);
            // Null becomes an empty string so that null and empty values fall into the same Blank
            // case; a whitespace-only string is not empty and still goes to the parser.
            string valueString = value == null ? "" : value.ToString();
            if (string.IsNullOrEmpty(valueString))
            {
                Blank.Count++;
                return;
            }
            // The checks below read the parser's properties, so they must come after this call.
            addressField.AddressParser.Parse(valueString);

            // Example: if a value parses to a city and a state but no zip code, CityExtracted and
            // StateExtracted each rise by one while ZipCodeExtracted stays the same.
            if (!string.IsNullOrEmpty(addressField.AddressParser.City))
            {
                CityExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.Recipient))
            {
                RecipientExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.ZipCode))
            {
                ZipCodeExtracted.Count++;
            }
            // This is checked apart from the five-digit zip, so one value can add to both
            // ZipCodeExtracted and Zip9CodeExtracted.
            if (!string.IsNullOrEmpty(addressField.AddressParser.Zip9Code))
            {
                Zip9CodeExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.State))
            {
                StateExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.Street))
            {
                StreetExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.StreetSuffix))
            {
                StreetSuffixExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.StreetNumber))
            {
                StreetNumberExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.PreDirection))
            {
                PreDirectionExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.PostDirection))
            {
                PostDirectionExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.PoBoxComplete))
            {
                PoBoxCompleteExtracted.Count++;
            }
            if (!string.IsNullOrEmpty(addressField.AddressParser.SecondaryAddressUnit))
            {
                SecondaryAddressUnitExtracted.Count++;
            }
        }
    }
}
