using System;
using System.Collections.Generic;

namespace BrivoRia.Core.DefinitionHierarchy
{
    public class WordNode : BaseNode
    {
        /// <summary>
        /// RealPosition is not assigned by this constructor, so it keeps the int default of 0,
        /// unlike the other two constructors, which set it to -1.
        /// </summary>
        public WordNode(int uiId, string name = null) : base(uiId, name)
        {
            Suggestions = new List<Guid>();
        }

        public WordNode(Guid productItemId, Guid dbId, string name) : base(dbId, name)
        {
            ProductItemId = productItemId;
            RealPosition = -1;
            Suggestions = new List<Guid>();
        }
        public WordNode(int uiId, Guid dbId,Guid ruleId, string name = null) : base(uiId, dbId, ruleId, name)
        {
            RealPosition = -1;
            Suggestions = new List<Guid>();
        }

        /// <summary>
        /// Equality combines the base comparison with ProductItemId, RealPosition, WordIndex and
        /// Index; Suggestions is not compared, so two nodes with different suggestion lists can
        /// still be equal.
        /// </summary>
        protected bool Equals(WordNode other)
        {
            return base.Equals(other) && ProductItemId.Equals(other.ProductItemId) && RealPosition == other.RealPosition &&
                   WordIndex == other.WordIndex && Index == other.Index;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requiring the exact runtime type means a WordNode never equals an instance of a
            // derived type, which keeps the comparison symmetric.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((WordNode)obj);
        }

        public override int GetHashCode()
        {
            // Each field is folded in by multiplying the running value and XOR-ing the next
            // field's hash; unchecked lets the multiplication wrap on overflow instead of
            // throwing.
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode*397) ^ ProductItemId.GetHashCode();
                hashCode = (hashCode * 397) ^ RealPosition;
                hashCode = (hashCode*397) ^ WordIndex;
                hashCode = (hashCode*397) ^ Index;
                return hashCode;
            }
        }

        public Guid ProductItemId { get; set; }
        public int RealPosition { get; set; }
        public int WordIndex { get; set; }
        public int Index { get; set; }

        public override long ImageIndex
        {
            get { return 3; }
        }

        /// <summary>
        /// Suggestions is left out of both Equals and GetHashCode, so changing it does not move a
        /// node within a hash set.
        /// </summary>
        public List<Guid> Suggestions { get; set; }

        public static bool operator ==(WordNode l, WordNode r)
        {
            if (ReferenceEquals(l, r))
            {
                return true;
            }
            // Exactly one side is null here; both being null was already caught by the reference
            // check above.
            if (ReferenceEquals(null, l) && !ReferenceEquals(null, r) || !ReferenceEquals(null, l) && ReferenceEquals(null, r))
            {
                return false;
            }
            return l.Equals(r);
        }

        public static bool operator !=(WordNode l, WordNode r)
        {
            return !(l == r);
        }
    }
}
