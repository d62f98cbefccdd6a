/*
 * Holds one pattern's id, name, category name, description, match example, Regexp string, four
 * boolean flags, a relation attributes string and a nullable project id.
 */
using System;

namespace BrivoRia.BusinessLayer.Entities {
    public class PatternListItem {

        public PatternListItem() {
            
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string CategoryName { get; set; }
        public string Description { get; set; }
        public string MatchExample { get; set; }
        /// <summary>
        /// Stored as plain text; nothing here compiles or checks it.
        /// </summary>
        public string Regexp { get; set; }
        public bool ShowInUi { get; set; }
        public bool UseForMatch { get; set; }
        public bool IsChildRegexp { get; set; }
        public bool AssociatedWithDefenitions { get; set; }
        public string RelationAttributes { get; set; }
        public Guid? ProjectId { get; set; }

    }
}
