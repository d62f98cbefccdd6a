using System.Collections.Generic;
using BrivoRia.Core.Entities;

namespace BrivoRia.Core.Collections
{
    /// <summary>
    ///     Suggested rules
    /// </summary>
    public class RulesCollection : List<SuggestedRule>
    {
    }
}
