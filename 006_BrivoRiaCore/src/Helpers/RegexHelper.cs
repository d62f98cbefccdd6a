using System.Linq;
using System.Text;
using BrivoRia.Core.Entities.Data.PropertyObjects;
using BrivoRia.Core.Trees;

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

        /// <summary>
        /// The whole pattern of the tree's root, composed from its parts: the parts in IndexX order,
        /// each in its own group, and parts that share an IndexX as alternatives in IndexY order.
        /// A part that has parts of its own is composed the same way before its properties apply.
        /// </summary>
        public static string BuildRegexByTree(RegexpTree tree)
        {
            return BuildRegexByItem(tree.Root);
        }

        private static string BuildRegexByItem(RegexTreeItem item)
        {
            if (!item.HasChaild)
                return item.Regexp;

            var result = new StringBuilder();
            foreach (var position in item.Childs.GroupBy(c => c.IndexX).OrderBy(g => g.Key))
            {
                var alternatives = position.OrderBy(c => c.IndexY).Select(c => c.HasChaild
                    ? ApplyRegexPropertiesToRegex(BuildRegexByItem(c), c.GetPropertyes())
                    : c.Regexp);
                result.AppendFormat("({0})", string.Join("|", alternatives));
            }
            return result.ToString();
        }
    }
}
