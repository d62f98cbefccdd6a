/*
 * Pair of two Guids with value equality: Equals, the operators and GetHashCode all compare only
 * both ids. Ids must not change while an instance sits in a hash-based collection.
 */
using System;

namespace BrivoRia.Analysis.Objects
{
    public class DefinitionProperty : IEquatable<DefinitionProperty>
    {
        public DefinitionProperty(Guid definitionId, Guid propertyId)
        {
            DefinitionId = definitionId;
            PropertyId = propertyId;
        }

        public Guid DefinitionId { get; set; }
        public Guid PropertyId { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match keeps subclass instances unequal to base ones.
            if (obj.GetType() != GetType()) return false;
            return Equals((DefinitionProperty) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 before XOR keeps swapped pairs from usually colliding;
                // unchecked lets overflow wrap.
                return (DefinitionId.GetHashCode()*397) ^ PropertyId.GetHashCode();
            }
        }

        public bool Equals(DefinitionProperty other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return DefinitionId == other.DefinitionId && PropertyId == other.PropertyId;
        }

        public static bool operator ==(DefinitionProperty lvw, DefinitionProperty rvw)
        {
            if (ReferenceEquals(lvw, rvw)) return true;
            // Both-null already returned true, so lvw is non-null when Equals runs.
            if ((ReferenceEquals(lvw, null) && !ReferenceEquals(rvw, null)) ||
                (!ReferenceEquals(lvw, null) && ReferenceEquals(rvw, null)))
                return false;

            return lvw.Equals(rvw);
        }

        public static bool operator !=(DefinitionProperty lvw, DefinitionProperty rvw)
        {
            return !(lvw == rvw);
        }
    }
}
