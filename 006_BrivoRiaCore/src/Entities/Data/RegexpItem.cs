/*
 * Describes a stored regex pattern and, through RegexpItemRelations rows, its links to child
 * patterns placed at X/Y positions. A pattern counts as a parent when it has at least one
 * relation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.Core.Entities.Data
{
    public class RegexpItem
    {
        public RegexpItem()
        {

        }

        public string Name { get; set; }
        public string Description { get; set; }
        public Guid Id { get; set; }
        public bool IsSystem { get; set; }
        public string Regexp { get; set; }
        public string MatchExample { get; set; }
        public string CategoryName { get; set; }
        public bool ShowInUi { get; set; }
        public bool UseForMatch { get; set; }
        public bool IsNew { get; set; }
        public List<RegexpItemRelations> Relations { get; set; }
        public List<RegexpItem> ChildItems { get; set; }

        /// <summary>
        /// True when the pattern is composed of parts.
        /// </summary>
        public virtual bool IsParent
        {
            get { return Relations != null && Relations.Count > 0; }
        }

        /// <summary>
        /// Sorts the relations by IndexX, then IndexY, and returns the last one's ChildId. For
        /// example, positions (0,1), (1,0) and (1,2) yield the child at (1,2). With no relations it
        /// returns Guid.Empty.
        /// </summary>
        public Guid GetLastRegexpGuid()
        {
            if (Relations == null || Relations.Count == 0)
            {
                return Guid.Empty;
            }

            return Relations.OrderBy(l => l.IndexX).ThenBy(l => l.IndexY).Last().ChildId;
        }
    }

    /// <summary>
    /// Links one parent pattern to one child, with the child's position and an options string.
    /// </summary>
    public class RegexpItemRelations
    {
        public RegexpItemRelations()
        {
        }

        public Guid Id { get; set; }
        public Guid ChildId { get; set; }
        public Guid ParentId { get; set; }
        public int IndexX { get; set; }
        public int IndexY { get; set; }
        public string Options { get; set; }
    }
}
