/*
 * Unordered pair of strings, usable as a dictionary or set key: two pairs are equal when they hold
 * the same strings in either order.
 */
using System;
namespace BrivoRia.Hierarchy
{
    public class WordPair
    {
        public string First;
        public string Second;
        public WordPair(string first, string second)
        {
            First = first;
            Second = second;
        }
        public override int GetHashCode()
        {
            // XOR makes the hash independent of order, matching Equals; a null First or Second
            // throws NullReferenceException.
            return First.GetHashCode() ^ Second.GetHashCode();
        }
        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if ((obj == null))
            {
                return false;
            }
            WordPair item = obj as WordPair;
            if (item == null)
            {
                return false;
            }
            return (First == item.First && Second == item.Second) || (First == item.Second && Second == item.First);
        }
    }
}
