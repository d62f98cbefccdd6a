/*
 * Holds a pattern category's id, names, order, optional parent category id and pattern count, all
 * publicly settable.
 */
namespace BrivoRia.BusinessLayer.Entities {
    public class PatternCategory {

        public PatternCategory()
        {}

        public int Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public int Order { get; set; }
        public int? ParentCategoryId { get; set; }
        public string CategoryName { get; set; }
        public int PatternCount { get; set; }

    }
}
