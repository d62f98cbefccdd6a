// Stands in for System.Data.Entity.Design.PluralizationServices.PluralizationService of the .NET
// Framework, which Mono lacks; the English inflection is done by the Humanizer package.
using System;
using System.Globalization;
using Humanizer;

namespace System.Data.Entity.Design.PluralizationServices
{
    public abstract class PluralizationService
    {
        public CultureInfo Culture { get; protected set; }

        public abstract string Pluralize(string word);

        public abstract string Singularize(string word);

        /// <summary>
        /// Only English is supported, as in the framework.
        /// </summary>
        public static PluralizationService CreateService(CultureInfo culture)
        {
            if (culture == null)
                throw new ArgumentNullException("culture");
            if (culture.TwoLetterISOLanguageName != "en")
                throw new NotImplementedException("Only English is supported.");
            return new EnglishPluralizationService { Culture = culture };
        }

        private sealed class EnglishPluralizationService : PluralizationService
        {
            public override string Pluralize(string word)
            {
                return string.IsNullOrEmpty(word) ? word : word.Pluralize(false);
            }

            public override string Singularize(string word)
            {
                return string.IsNullOrEmpty(word) ? word : word.Singularize(false);
            }
        }
    }
}
