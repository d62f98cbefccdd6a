/*
 * Scores one category. It wraps a CategoryInfo and exposes its id, name, path, weight and counts
 * read-only, and it adds its own settable Weight, ScorePercents, matched count, best and preferred
 * flags and GalbeRelScore. The parameterless constructor builds a placeholder category named
 * "Other", and the other constructor wraps the category given.
 */
using System;

namespace BrivoRia.Core.Entities.Data
{
    /// <summary>
    /// Category score 
    /// </summary>
    public class CategoryScore
    {
        #region Fields (7)
        /// <summary>
        /// The category is kept by reference, so later changes to that CategoryInfo show through
        /// the read-only pass-through properties.
        /// </summary>
        private readonly CategoryInfo definition;

        private Int16 weight;
        private Int16 scorePercents;
        private Int16 matchedAttributesCount;
        private bool isBest;
        private bool isPreffered;

        private double galbeRelScore;

        #endregion Fields

        #region Constructors [2]

        /// <summary>
        /// The placeholder has only name and path set, so its DefinitionId is Guid.Empty and every
        /// count and weight reads zero.
        /// </summary>
        public CategoryScore()
        {
            definition = new CategoryInfo { CategoryPath = "Other", DefinitionName = "Other" };
            ScorePercents = 0;
        }

        /// <summary>
        /// A null category is accepted here, but every pass-through property then throws when read.
        /// </summary>
        public CategoryScore(CategoryInfo category)
        {
            this.definition = category;
            ScorePercents = 0;
        }

        #endregion Constructors

        #region Properties (13)

        public Guid DefinitionId
        {
            get { return this.definition.DefinitionId; }
        }

        public string DefinitionName
        {
            get { return this.definition.DefinitionName; }
        }

        public string CategoryPath
        {
            get { return this.definition.CategoryPath; }
        }

        public Int16 TotalCategoryWeight
        {
            get { return this.definition.TotalCategoryWeight; }
        }

        public Int16 TotalAttributesCount
        {
            get { return this.definition.TotalAttributesCount; }
        }

        public Int16 RequiredAttributesCount
        {
            get { return this.definition.RequiredAttributesCount; }
        }


        public Int16 PrimaryAttributesCount
        {
            get { return this.definition.PrimaryAttributesCount; }
        }

        /// <summary>
        /// Weight belongs to this score and is separate from TotalCategoryWeight, which always
        /// comes from the category.
        /// </summary>
        public Int16 Weight
        {
            get { return this.weight; }
            set { this.weight = value; }
        }

        public Int16 ScorePercents
        {
            get { return this.scorePercents; }
            set { this.scorePercents = value; }
        }

        public Int16 MatchedAttributesCount
        {
            get { return this.matchedAttributesCount; }
            set { this.matchedAttributesCount = value; }
        }

        public bool IsBest
        {
            get { return this.isBest; }
            set { this.isBest = value; }
        }

        public bool IsPreffered
        {
            get { return this.isPreffered; }
            set { this.isPreffered = value; }
        }

        public double GalbeRelScore
        {
            get { return this.galbeRelScore; }
            set { this.galbeRelScore = value; }
        }

        #endregion Properties
    }
}
