namespace BrivoRia.BusinessLayer.Entities {
    /// <summary>
    /// A pattern category name with the number of patterns in it.
    /// </summary>
    public class PatternCategory {

        public PatternCategory()
        {}

        public string CategoryName { get; set; }
        public int PatternCount { get; set; }

    }
}
