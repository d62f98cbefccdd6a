using System;

namespace Contracts
{
    /// <summary>  Klasse zur Positons und Längen-Bestimmung</summary>
    /// <remarks>  Die Klasse dient dem Auffinden von Textstücken in einem Text anhand der Position im Text und der Länge des Textstückes</remarks>
    internal sealed class GridCell : IEquatable<GridCell>
    {
        private string targetText;
        
        private int position;

        private int length;

        /// <summary>  Initialisiert eine neue Instanz der<see cref="T:Contracts.GridCell" class="" /> Klasse</summary>
        /// <param name="TargetText">Der zuprüfende Text</param>
        /// <param name="Position">Position</param>
        /// <param name="Length">Länge</param>
        public GridCell(string TargetText, int Position, int Length)
        {
            SetLabel(TargetText);
            SetRow(Position);
            SetColumn(Length);
        }

        /// <summary>  findet den Text</summary>
        /// <returns>eine Zeichenkette = Text</returns>
        public string GetLabel()
        {
            return targetText;
        }

        /// <summary>  schreibt einen neuen Text</summary>
        /// <param name="TargetText">Der zuprüfende Text = Zeichenkette</param>
        public void SetLabel(string TargetText)
        {
            targetText = TargetText;
        }

        /// <summary>  findet die Position</summary>
        /// <returns>eine Ganzzahl</returns>
        public int GetRow()
        {
            return position;
        }

        /// <summary>  schreibt eine neue Position</summary>
        /// <param name="Position">Position = Ganzzahlzm</param>
        public void SetRow(int Position)
        {
            position = Position;
        }

        /// <summary>  findet die Länge</summary>
        /// <returns>eine Ganzzahl</returns>
        public int GetColumn()
        {
            return length;
        }

        /// <summary>  schreibt eine neue Länge</summary>
        /// <param name="Length">Länge = Ganzzahl</param>
        public void SetColumn(int Length)
        {
            length = Length;
        }

        /// <summary>  überprüft, ob es ein Ggenstande gleich ist</summary>
        /// <returns>wenn ein GEgenstand gleich ist, wird ein boolean übergeben</returns>
        /// <param name="obj">Ggenstande = Objekt</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((object)this == obj)
            {
                return true;
            }
            // The class is sealed, so this only rejects objects of other types.
            if(obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((GridCell)obj);
        }

        /// <summary>  berechnet noch eine Ganzzahl</summary>
        /// <returns>= Ganzzahl</returns>
        public override int GetHashCode()
        {            
            // Uses the same two fields as Equals, so equal cells always hash alike. Multiplication
            // binds tighter than XOR: position 2, length 5 gives 2*397 = 794, then 794 ^ 5 = 799.
            // Overflow wraps silently in the default unchecked context. The fields are settable,
            // so changing a cell while it sits in a hash set or dictionary key breaks lookup.
            return GetRow().GetHashCode() * 397 ^ GetColumn().GetHashCode();
        }

        /// <summary>  überprüft, ob es ein Ggenstande gleich ist</summary>
        /// <returns>wenn ein GEgenstand gleich ist, wird ein boolean übergeben</returns>
        /// <param name="other">nochmal: Ggenstande = Objekt</param>
        public bool Equals(GridCell other)
        {
            // Casting to object keeps the overloaded == from being called recursively.
            if ((object)other == null)
            {
                return false;
            }
            if ((object)this == (object)other)
            {
                return true;
            }          
            // Equality compares only position and length. The text is ignored, so two cells over
            // different texts are equal when both numbers match.
            return GetRow() == other.GetRow() && GetColumn() == other.GetColumn();
        }

        /// <summary>  überprüft, ob zwei Positionen und zwei Längen gleich sind. Wenn ja, wird ein boolean übergeben</summary>
        /// <returns>boolean -> wennPosition und Länge gleich anderer Position und Länge</returns>
        /// <param name="positionAndLength1">erste Position</param>
        /// <param name="positionAndLength2">zweite Position</param>
        public static bool operator == (GridCell positionAndLength1, GridCell positionAndLength2)
        {
            // Casting to object compares references and avoids calling this operator again. Two
            // nulls count as equal.
            if ((object)positionAndLength1 == (object)positionAndLength2)
            {
                return true;
            }
            // Exactly one side is null here. Past this check the left side is non-null, so calling
            // Equals on it cannot throw.
            if ((object)positionAndLength1 == null && (object)positionAndLength2 != null || (object)positionAndLength1 != null && (object)positionAndLength2 == null)
            {
                return false;
            }
            return positionAndLength1.Equals(positionAndLength2);            
        }

        /// <summary>  überprüft, ob zwei Positionen und zwei Längen ungleich sind. Wenn ja, wird ein boolean übergeben</summary>
        /// <returns>boolean -> wennPosition oder Länge gleich anderer Position oder Länge</returns>
        /// <param name="positionAndLength1">erste Position</param>
        /// <param name="positionAndLength2">zweite Position</param>
        public static bool operator != (GridCell positionAndLength1, GridCell positionAndLength2)
        {
            return !(positionAndLength1 == positionAndLength2);
        }
    }
}
