/*
 * Holds a category's metadata: its id, optional parent, name, disabled flag, path, weight and
 * attribute counts, along with an Attributes map keyed by Guid. The path is stored as one string,
 * and CategoryPathArray splits it into segments on demand. Every member is a plain settable value
 * with no checks between the counts.
 */
using System;
using System.Collections.Generic;

namespace BrivoRia.Core.Entities.Data
{
    /// <summary>
    /// Represents category metadata
    /// </summary>
    public class CategoryInfo
    {
        #region Fields (10)

        /// <summary>
        /// Attributes
        /// </summary>
        public Dictionary<Guid, PropertyInfo> Attributes = new Dictionary<Guid, PropertyInfo>();
        private Guid definitionId;
        /// <summary>
        /// Nullable, so a category reads null here until a parent id is assigned; Guid.Empty would
        /// be a different value.
        /// </summary>
        private Guid? parentDefinitionId;
        private string definitionName;
        private bool isDisabled;
        private string categoryPath;
        /// <summary>
        /// Each count and the weight start at zero and are only as accurate as whoever sets them.
        /// </summary>
        private Int16 totalCategoryWeight;
        private Int16 totalAttributesCount;
        private Int16 requiredAttributesCount;
        private Int16 primaryAttributesCount;

        #endregion Fields

        #region Constructors (1)

        public CategoryInfo()
        {
        }

        #endregion Constructors

        #region Properties (10)


        public Guid DefinitionId
        {
            get { return this.definitionId; }
            set { this.definitionId = value; }
        }

        public Guid? ParentDefinitionId
        {
            get { return this.parentDefinitionId; }
            set { this.parentDefinitionId = value; }
        }

        public string DefinitionName
        {
            get { return this.definitionName; }
            set { this.definitionName = value; }
        }

        public bool IsDisabled
        {
            get { return this.isDisabled; }
            set { this.isDisabled = value; }
        }

        public string CategoryPath
        {
            get { return this.categoryPath; }
            set { this.categoryPath = value; }
        }

        public string[] CategoryPathArray
        {
            get
            {
                // The path is split again on every read. "A#:#B#:#C" gives A, B, C, and empty
                // segments are dropped, so "A#:##:#B" gives A, B. A null CategoryPath throws here.
                return CategoryPath.Split(new string[] { "#:#" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public Int16 TotalCategoryWeight
        {
            get { return this.totalCategoryWeight; }
            set { this.totalCategoryWeight = value; }
        }

        public Int16 TotalAttributesCount
        {
            get { return this.totalAttributesCount; }
            set { this.totalAttributesCount = value; }
        }

        public Int16 RequiredAttributesCount
        {
            get { return this.requiredAttributesCount; }
            set { this.requiredAttributesCount = value; }
        }


        public Int16 PrimaryAttributesCount
        {
            get { return this.primaryAttributesCount; }
            set { this.primaryAttributesCount = value; }
        }
        #endregion Properties
    }
}
