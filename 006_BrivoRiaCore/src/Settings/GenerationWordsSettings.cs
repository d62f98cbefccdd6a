/*
 * Keeps a set of word-generation switches as bits in one GenerationOptions value and exposes each
 * as a read-only bool. The constructors set switches from ImportSettings or clear them.
 * SetEnumGenerationOptionsValue turns one on by name, and SwitchOFFGenerationOptions or
 * SwitchONGenerationOptions replace all of them at once; GetEnumGenerationOptionsValue reads one
 * by name. Each private setter ORs its bit in to turn it on, and XORs it out only when the bit is
 * set to turn it off. Each getter masks out its bit and compares the result with the flag.
 */
using System;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;


namespace BrivoRia.Core.Settings
{
    public class GenerationWordsSettings
    {
        /// <summary>
        /// Starts at the enum's zero value; the constructors then set or clear each of the eight
        /// named switches explicitly.
        /// </summary>
        private GenerationOptions options;

        /// <summary>
        /// GenerateAbbreviations drives both Acronym and SingleAbridgment, and
        /// GenerateVariationsByMsSql drives GenerateSimilar. AddInitialStr, Abridgment and
        /// AddDotToTheEnd are always off for imported settings.
        /// </summary>
        public GenerationWordsSettings(ImportSettings settings)
        {
            SetAddInitialStr(false);
            SetAcronym(settings.GenerateAbbreviations);
            SetRemoveVowels(settings.RemoveVowels);
            SetAbridgment(false);
            SetAddDotToTheEnd(false);
            SetPlurals(settings.GeneratePlurals);
            SetSingleAbridgment(settings.GenerateAbbreviations);
            SetGenerateSimilar(settings.GenerateVariationsByMsSql);
        }

        /// <summary>
        /// Every setter is called with false, so options stays at its zero value.
        /// </summary>
        public GenerationWordsSettings()
        {
            SetAddInitialStr(false);
            SetAcronym(false);
            SetRemoveVowels(false);
            SetAbridgment(false);
            SetAddDotToTheEnd(false);
            SetPlurals(false);
            SetSingleAbridgment(false);
            SetGenerateSimilar(false);
        }

        /// <summary>
        /// Returns the raw mask, including any bits set through SwitchONGenerationOptions.
        /// </summary>
        public GenerationOptions GetGenerationOptions()
        {
            return options;
        }

        /// <summary>
        /// Only ever turns one switch on, never off; the other switches are left as they are.
        /// </summary>
        public void SetEnumGenerationOptionsValue(string name)
        {
            try
            {
                // Enum.Parse matches names case-sensitively. An unknown name throws
                // ArgumentException, and a null name throws ArgumentNullException, which derives
                // from it. Both are swallowed below, and nothing changes. A parsed value that
                // matches none of the eight cases also changes nothing.
                switch ((GenerationOptions)Enum.Parse(typeof(GenerationOptions), name))
                {
                    case GenerationOptions.AddInitialStr: { SetAddInitialStr(true); break; }
                    case GenerationOptions.Acronym: { SetAcronym(true); break; }
                    case GenerationOptions.RemoveVowels: { SetRemoveVowels(true); break; }
                    case GenerationOptions.Abridgment: { SetAbridgment(true); break; }
                    case GenerationOptions.AddDotToTheEnd: { SetAddDotToTheEnd(true); break; }
                    case GenerationOptions.Plurals: { SetPlurals(true); break; }
                    case GenerationOptions.SingleAbridgment: { SetSingleAbridgment(true); break; }
                    case GenerationOptions.GenerateSimilar: { SetGenerateSimilar(true); break; }
                }
            }
            catch (ArgumentException)
            {
                // ignored
            }
        }

        /// <summary>
        /// Uses the same name lookup as SetEnumGenerationOptionsValue, with the same swallowed
        /// parse errors, but only reads.
        /// </summary>
        public bool GetEnumGenerationOptionsValue(string name)
        {
            try
            {
                switch ((GenerationOptions)Enum.Parse(typeof(GenerationOptions), name))
                {
                    case GenerationOptions.AddInitialStr: { return AddInitialStr; }
                    case GenerationOptions.Acronym: { return Acronym; }
                    case GenerationOptions.RemoveVowels: { return RemoveVowels; }
                    case GenerationOptions.Abridgment: { return Abridgment; }
                    case GenerationOptions.AddDotToTheEnd: { return AddDotToTheEnd; }
                    case GenerationOptions.Plurals: { return Plurals; }
                    case GenerationOptions.SingleAbridgment: { return SingleAbridgment; }
                    // The GenerateSimilar name reads the GenerateFormsOf property, which tests the
                    // same bit.
                    case GenerationOptions.GenerateSimilar: { return GenerateFormsOf; }
                }
            }
            catch (ArgumentException)
            {
                // ignored
            }
            // Reached for unknown or null names and for parsed values outside the eight cases, so
            // false means either off or not recognised.
            return false;
        }

        /// <summary>
        /// Replaces the whole mask, clearing every switch in one step.
        /// </summary>
        public void SwitchOFFGenerationOptions()
        {
            options = GenerationOptions.None;
        }

        /// <summary>
        /// Sets the mask to All, so each getter reports true exactly when its bits are contained in
        /// All.
        /// </summary>
        public void SwitchONGenerationOptions()
        {
            options = GenerationOptions.All;
        }

        /// <summary>
        /// Add dots between initials
        /// </summary>
        public bool AddInitialStr
        {
            get
            {
                // Masking and then comparing with the flag is true only when all of the flag's
                // bits are set. For example, options = Acronym | Plurals gives false here.
                return (options & GenerationOptions.AddInitialStr) == GenerationOptions.AddInitialStr;
            }
        }

        /// <summary>
        /// Turning a switch on is an OR, so calling it twice still leaves the bit set once.
        /// </summary>
        private void SetAddInitialStr(bool value)
        {
            if (value)
                options = options | GenerationOptions.AddInitialStr;
            else
            {
                // The guard matters because XOR toggles, and without it, turning off a clear bit
                // would set it. For example, with options = Acronym | Plurals,
                // SetAddInitialStr(false) skips the XOR and options is unchanged.
                if ((options & GenerationOptions.AddInitialStr) == GenerationOptions.AddInitialStr)
                    options = options ^ GenerationOptions.AddInitialStr;
            }
        }

        /// <summary>
        /// Reduction of some words like acronym\business\trading
        /// </summary>
        public bool Acronym
        {
            get
            {
                return (options & GenerationOptions.Acronym)== GenerationOptions.Acronym;
            }
        }

        private void SetAcronym(bool value)
        {
            if (value)
                options = options | GenerationOptions.Acronym;
            else
            {
                // For options = Acronym | Plurals, SetAcronym(false) XORs the set bit out and
                // leaves Plurals.
                if ((options & GenerationOptions.Acronym) == GenerationOptions.Acronym)
                    options = options ^ GenerationOptions.Acronym;
            }
        }

        /// <summary>
        /// Delete vowels
        /// </summary>
        public bool RemoveVowels
        {
            get
            {
                return (options & GenerationOptions.RemoveVowels) == GenerationOptions.RemoveVowels;
            }
        }

        private void SetRemoveVowels(bool value)
        {
            if (value)
                options = options | GenerationOptions.RemoveVowels;
            else
            {
                // Uses the same toggle guard as the other setters; clearing RemoveVowels never
                // touches other bits.
                if ((options & GenerationOptions.RemoveVowels) == GenerationOptions.RemoveVowels)
                    options = options ^ GenerationOptions.RemoveVowels;
            }
        }

        /// <summary>
        /// Create abridgment\trunc of words
        /// </summary>
        public bool Abridgment
        {
            get
            {
                // Both constructors clear Abridgment, so it becomes true only by name or through
                // SwitchONGenerationOptions.
                return (options & GenerationOptions.Abridgment) == GenerationOptions.Abridgment;
            }
        }

        private void SetAbridgment(bool value)
        {
            if (value)
                options = options | GenerationOptions.Abridgment;
            else
            {
                if ((options & GenerationOptions.Abridgment) == GenerationOptions.Abridgment)
                    options = options ^ GenerationOptions.Abridgment;
            }
        }

        /// <summary>
        /// Add dots at the end of word, if need
        /// </summary>
        public bool AddDotToTheEnd
        {
            get
            {
                // Like Abridgment, AddDotToTheEnd starts off in both constructors.
                return (options & GenerationOptions.AddDotToTheEnd) == GenerationOptions.AddDotToTheEnd;
            }
        }

        private void SetAddDotToTheEnd(bool value)
        {
            if (value)
                options = options | GenerationOptions.AddDotToTheEnd;
            else
            {
                if ((options & GenerationOptions.AddDotToTheEnd) == GenerationOptions.AddDotToTheEnd)
                    options = options ^ GenerationOptions.AddDotToTheEnd;
            }
        }

        /// <summary>
        /// Make word in plural, if is singular and vice versa
        /// </summary>
        public bool Plurals
        {
            get
            {
                // Set from ImportSettings.GeneratePlurals in the importing constructor.
                // GenerationRegexSettings.RegexGeneratePlurals reads it too.
                return (options & GenerationOptions.Plurals) == GenerationOptions.Plurals;
            }
        }

        private void SetPlurals(bool value)
        {
            if (value)
                options = options | GenerationOptions.Plurals;
            else
            {
                if ((options & GenerationOptions.Plurals) == GenerationOptions.Plurals)
                    options = options ^ GenerationOptions.Plurals;
            }
        }

        /// <summary>
        /// Create single abridgment of string in way if FoxTV=>FTV, IncludeInitialStr=>IIS\IInitialStr
        /// </summary>
        public bool SingleAbridgment
        {
            get
            {
                // Shares its source with Acronym when built from ImportSettings, so the two start
                // out equal.
                return (options & GenerationOptions.SingleAbridgment) == GenerationOptions.SingleAbridgment;
            }
        }

        private void SetSingleAbridgment(bool value)
        {
            if (value)
                options = options | GenerationOptions.SingleAbridgment;
            else
            {
                if ((options & GenerationOptions.SingleAbridgment) == GenerationOptions.SingleAbridgment)
                    options = options ^ GenerationOptions.SingleAbridgment;
            }
        }

        /// <summary>
        /// <para>Spec case of thesaurus, it makes from string('InputPoint' word for example)</para> 
        /// <para>forms of words like 'inputpoint' word. If there are delimitors between words in the string,</para> then they  are removed. 
       /// </summary>
        public bool GenerateFormsOf
        {
            get
            {
                // Reports the GenerateSimilar bit under a different name;
                // GetEnumGenerationOptionsValue maps the enum name to this property.
                return (options & GenerationOptions.GenerateSimilar) == GenerationOptions.GenerateSimilar;
            }
        }

        private void SetGenerateSimilar(bool value)
        {
            if (value)
                options = options | GenerationOptions.GenerateSimilar;
            else
            {
                // Uses the same guarded XOR as the other setters, so clearing an already-clear
                // GenerateSimilar bit leaves options unchanged.
                if ((options & GenerationOptions.GenerateSimilar) == GenerationOptions.GenerateSimilar)
                    options = options ^ GenerationOptions.GenerateSimilar;
            }
        }
    }
}
