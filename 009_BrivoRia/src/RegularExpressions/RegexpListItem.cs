using System;

namespace BrivoRia.RegularExpressions
{
    /// <summary>
    /// A pattern of an attribute as RegExpGridControl lists it, with the state of its rule.
    /// </summary>
    public class RegexpListItem
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string CategoryName { get; set; }

        public string Description { get; set; }

        public string Regexp { get; set; }

        public string MatchExample { get; set; }

        public bool ShowInUi { get; set; }

        public bool UseForMatch { get; set; }

        public bool IsDisabled { get; set; }
    }
}
