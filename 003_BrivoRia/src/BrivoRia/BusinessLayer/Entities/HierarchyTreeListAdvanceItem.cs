/*
 * Extends the tree list item with an error flag, a tree level type and an integer text position.
 */
using BrivoRia.Core;

namespace BrivoRia.BusinessLayer.Entities
{
    public  class HierarchyTreeListAdvanceItem : HierarchyTreeListItem {

        public HierarchyTreeListAdvanceItem() {

        }

        public bool IsError { get; set; }

        public TreeLevelType LevelType { get; set; }

        public int positionInText { get; set; }

    }
}
