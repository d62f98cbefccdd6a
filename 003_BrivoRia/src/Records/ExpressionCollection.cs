/*
 * Holds a name and two lists of expressions, base and matched, which start empty, and answers
 * whether they have entries.
 */
using System.Collections.Generic;
using BrivoRia.BusinessLayer.RegularExpression.Generator;

namespace Records
{
  internal sealed class ExpressionCollection
  {
    private string name;
    private List<BaseRegularExpression> baseExpressions = new List<BaseRegularExpression>();
    private List<RegexpMatchedExpression> matchedExpressions = new List<RegexpMatchedExpression>();

    public string GetName()
    {
      return name;
    }

    public void SetName(string value)
    {
      name = value;
    }

    public bool HasBaseExpressions()
    {
      return baseExpressions.Count > 0;
    }

    /// <summary>
    /// True when either list has an entry, so a collection holding only matched expressions passes
    /// here but fails HasBaseExpressions.
    /// </summary>
    public bool HasAnyExpressions()
    {
      return baseExpressions.Count > 0 || matchedExpressions.Count > 0;
    }
  }
}
