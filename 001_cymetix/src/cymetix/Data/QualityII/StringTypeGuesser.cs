using System;
using System.Text.RegularExpressions;
using cymetix.Data.Format.RegEx;

namespace cymetix.Data.QualityII
{
    /// <summary>
    /// Something that recognises a kind of text value and describes it.
    /// </summary>
    public abstract class StringTypeGuesserCommon
    {
        private readonly string description;

        protected StringTypeGuesserCommon(string description)
        {
            this.description = description;
        }

        public string Description
        {
            get { return description; }
        }

        public abstract bool IsMatch(string text);
    }

    /// <summary>
    /// Recognises a text by a regular expression over the whole value. Null and Unclassified
    /// guessers stand for the profile rows of empty and unrecognised values and match nothing.
    /// </summary>
    public class StringTypeGuesser : StringTypeGuesserCommon
    {
        public enum Types
        {
            Regex,
            Null,
            Unclassified
        }

        public readonly Types Type;
        public readonly RegexStepList RegexStepList;
        private readonly Regex regex;

        public StringTypeGuesser(string regex, string description, Types type)
            : base(description)
        {
            Type = type;
            RegexStepList = new RegexStepList(description);
            if (!string.IsNullOrEmpty(regex))
            {
                RegexStep step = new RegexStep();
                step.Regex = regex;
                RegexStepList.Add(step);
                RegexStepList.MatchingRegexFromFisrtGroup = regex;
                this.regex = new Regex("^(?:" + regex + ")$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            }
        }

        public override bool IsMatch(string text)
        {
            return Type == Types.Regex && regex != null && text != null && regex.IsMatch(text.Trim());
        }
    }
}
