/*
 * Forms a tree node on top of PropDefHierarchyItem. Assigning Children links each child back
 * through Parent, and IsChild and IsParent walk that structure recursively by id. ImageIndex
 * derives an icon index from the node type and its flags. CompareTo orders nodes by type first and
 * then by Order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core;
using BrivoRia.Core.Entities;

namespace BrivoRia.BusinessLayer.Entities {
    public class HierarchyTreeListItem : PropDefHierarchyItem, IComparable<HierarchyTreeListItem> {

        /// <summary>
        /// Null until Children is assigned; IsChild and IsParent treat null as having no children.
        /// </summary>
        private List<HierarchyTreeListItem> _children;

        public HierarchyTreeListItem() {

        }

        public int ImageIndex {
            get {
                // Example: an inherited, required Property that is neither disabled nor excluded
                // gives 7. Disabled outranks every other flag and gives 11, and excluded gives 9
                // or 10 depending on inheritance.
                switch (ItemType) {
                    case BrivoRia.Core.DefinitionHierarchy.NodeType.Definition:
                    case BrivoRia.Core.DefinitionHierarchy.NodeType.Property:
                        if (this.IsDisabled) {
                            return 11;
                        }
                        else if (this.IsExclude) {
                            return !IsInherited
                                       ? 9
                                       : 10;
                        }
                        else 
                        {
                            return IsInherited 
                                ? (!IsRequired ? 3 : 7) 
                                : (!IsRequired ? 1 : 5);                         
                        }
                    case BrivoRia.Core.DefinitionHierarchy.NodeType.TypeCategory:
                        return IsDisabled ? 11 : 0;
                    // These three node types have no icon and return -1.
                    case BrivoRia.Core.DefinitionHierarchy.NodeType.PropertyCategory:
                    case BrivoRia.Core.DefinitionHierarchy.NodeType.Disabled:
                    case BrivoRia.Core.DefinitionHierarchy.NodeType.Excluded:
                        return -1;

                    default: throw new ArgumentOutOfRangeException("itemType", ItemType, String.Format("Unknown {0} value {1}.", "itemType", "ItemType"));
                }
            }
        }

        /// <summary>
        /// Whether the item stands at the top of the filtered hierarchy.
        /// </summary>
        public bool IsRoot { get; set; }

        /// <summary>
        /// The item the listed item belongs to.
        /// </summary>
        public Guid? OwnerId { get; set; }

        public HierarchyTreeListItem Parent { get; set; }

        public List<HierarchyTreeListItem> Children {
            get {
                return _children;
            }
            set {
                _children = value;
                // Only the list given here gets its Parent links; items added to it later keep
                // their own Parent, and assigning null throws from ForEach.
                _children.ForEach(d => d.Parent = this);
            }
        }

        public int CompareTo(HierarchyTreeListItem other) {
            // When the types differ, a TypeCategory sorts after any other type and a Definition
            // before it. Other pairs, such as Property against PropertyCategory, fall through to
            // Order.
            if (ItemType != other.ItemType) {
                if (ItemType == BrivoRia.Core.DefinitionHierarchy.NodeType.TypeCategory)
                    return 1;
                if (ItemType == BrivoRia.Core.DefinitionHierarchy.NodeType.Definition)
                    return -1;
                if (other.ItemType == BrivoRia.Core.DefinitionHierarchy.NodeType.TypeCategory)
                    return -1;
                if (other.ItemType == BrivoRia.Core.DefinitionHierarchy.NodeType.Definition)
                    return 1;

            }
            // Two unnamed items count as equal whatever their Order.
            if (Name == null && other.Name == null) {
                return 0;
            }
            return Order.CompareTo(other.Order);
        }

        /// <summary>
        /// Checks this node's own RealId and then every descendant, so it tells whether the id lies
        /// anywhere in this subtree.
        /// </summary>
        public bool IsChild(Guid definitionId) {
            if (definitionId == RealId) {
                return true;
            }

            var childNodes = Children;
            if (childNodes == null) {
                return false;
            }

            return childNodes.Any(d => d.IsChild(definitionId));
        }

        public bool IsParent(Guid definitionId) {
            if (ParentID == definitionId) {
                return true;
            }

            // At the top node, which has no Parent, the search turns to IsChild over that node's
            // children, so an id anywhere below the root also returns true.
            var parentNode = Parent;
            if (parentNode == null) {
                var childNodes = Children;

                if (childNodes == null) {
                    return false;
                }

                return childNodes.Any(d => d.IsChild(definitionId));
            }

            return parentNode.IsParent(definitionId);
        }

    }
}
