using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// Common part of the hierarchy nodes. A node is linked to its parent through Parent, which
    /// also files it among the parent's ChildNodes under its name. Level counts the levels below a
    /// node: text words are 0 and every parent stands at least one above its children.
    /// </summary>
    public abstract class BaseNode : IHierarchyNode
    {
        private IHierarchyNode _parent;
        private int _level;

        protected BaseNode(int uiId, string name)
        {
            UiId = uiId;
            Name = name;
            ChildNodes = new SortedDictionary<string, IHierarchyNode>();
        }

        protected BaseNode(Guid dbId, string name)
        {
            DbId = dbId;
            Name = name;
            ChildNodes = new SortedDictionary<string, IHierarchyNode>();
        }

        protected BaseNode(int uiId, Guid dbId, Guid ruleId, string name)
            : this(uiId, name)
        {
            DbId = dbId;
            RuleId = ruleId;
        }

        /// <summary>
        /// While set, attaching nodes leaves the levels of their parents as they are, so large
        /// trees can be loaded without walking up on every node.
        /// </summary>
        public static bool SuppressAutomaticLevelCalculation { get; set; }

        public string Name { get; set; }
        public int UiId { get; set; }
        public Guid DbId { get; set; }
        public Guid RuleId { get; set; }
        public int UiParentNodeId { get; set; }
        public Guid? DbParentNodeId { get; set; }

        public virtual long ImageIndex
        {
            get { return 0; }
        }

        public IHierarchyNode Parent
        {
            get { return _parent; }
            set { SetParentNode(value); }
        }

        public IHierarchyNode LinkedItem { get; set; }

        public SortedDictionary<string, IHierarchyNode> ChildNodes { get; set; }

        public virtual bool IsExcluded
        {
            get { return false; }
        }

        public int Level
        {
            get { return _level; }
        }

        /// <summary>
        /// A count kept on the node by its user (cymetix counts the records of a category in it).
        /// </summary>
        public int Position { get; set; }

        public int StartPosition { get; set; }
        public string Error { get; set; }
        public int IndexX { get; set; }
        public string Definitions { get; set; }
        public string Conversion { get; set; }
        public string Output { get; set; }
        public string OutputNames { get; set; }

        public virtual string TypeName
        {
            get { return GetType().Name; }
        }

        public IHierarchyNode GetRootNode()
        {
            IHierarchyNode node = this;
            while (node.Parent != null)
                node = node.Parent;
            return node;
        }

        public void SetParentNode(IHierarchyNode node)
        {
            _parent = node;
            if (node == null)
                return;
            if (Name != null)
            {
                if (node.ChildNodes == null)
                    ((BaseNode)node).ChildNodes = new SortedDictionary<string, IHierarchyNode>();
                if (!node.ChildNodes.ContainsKey(Name))
                    node.ChildNodes.Add(Name, this);
            }
            if (!SuppressAutomaticLevelCalculation)
                RaiseLevel(node, _level + 1);
        }

        public object Tag { get; set; }
        public bool IsSuggested { get; set; }
        public byte ParentsCount { get; set; }

        /// <summary>
        /// Lifts the node and its ancestors so each stands above the child just attached.
        /// </summary>
        private static void RaiseLevel(IHierarchyNode node, int level)
        {
            while (node is BaseNode baseNode && baseNode._level < level)
            {
                baseNode._level = level;
                node = baseNode._parent;
                level++;
            }
        }

        protected bool Equals(BaseNode other)
        {
            return string.Equals(Name, other.Name) && UiId == other.UiId && DbId.Equals(other.DbId) &&
                   RuleId.Equals(other.RuleId) && StartPosition == other.StartPosition;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((BaseNode)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = Name != null ? Name.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ UiId;
                hashCode = (hashCode * 397) ^ DbId.GetHashCode();
                hashCode = (hashCode * 397) ^ RuleId.GetHashCode();
                hashCode = (hashCode * 397) ^ StartPosition;
                return hashCode;
            }
        }
    }
}
