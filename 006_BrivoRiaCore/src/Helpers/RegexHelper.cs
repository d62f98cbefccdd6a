using BrivoRia.Core.Entities.Data.PropertyObjects;

namespace BrivoRia.Core.Helpers
{
    public static class RegexHelper
    {
        /// <summary>
        /// Puts the quantifier of the properties after the expression, which is grouped first; a
        /// lazy quantifier gets a trailing "?". Without properties or a quantifier the expression
        /// is returned as it is.
        /// </summary>
        public static string ApplyRegexPropertiesToRegex(string expression, RegexProperties properties)
        {
            if (properties == null || string.IsNullOrEmpty(expression))
                return expression;

            string quantifier;
            switch (properties.Quantifier)
            {
                case RegexQuantifiers.ZeroOrMore:
                    quantifier = "*";
                    break;
                case RegexQuantifiers.OneOrMore:
                    quantifier = "+";
                    break;
                case RegexQuantifiers.ZeroOrOne:
                    quantifier = "?";
                    break;
                case RegexQuantifiers.FromNtoM:
                    quantifier = string.Format("{{{0},{1}}}", properties.From, properties.To);
                    break;
                case RegexQuantifiers.AtLeastN:
                    quantifier = string.Format("{{{0},}}", properties.From);
                    break;
                case RegexQuantifiers.ExactlyN:
                    quantifier = string.Format("{{{0}}}", properties.From);
                    break;
                default:
                    return expression;
            }

            if (!properties.Greedy)
                quantifier += "?";
            return string.Format("(?:{0}){1}", expression, quantifier);
        }
    }
}
