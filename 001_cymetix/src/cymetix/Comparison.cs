/*
 * Compares two boxed database values for sorting, choosing the comparison from the runtime type of
 * the first argument and treating the second as the same type. DBNull is placed after every other
 * value. Numbers, dates and booleans compare in descending order, while strings compare in
 * ascending, case-insensitive order. IsValueEmpty separately treats null, DBNull and the empty
 * string as empty.
 */
using System;

namespace cymetix
{
    public static class Comparison
    {
        public static int CompareObjects(object a, object b)
        {
            int Result = 0;
            // Two DBNull values are equal. DBNull as a returns 1 and as b returns -1, so a sort
            // that places positive results later puts DBNull last.
            if (a == System.DBNull.Value)
            {
                Result = (b == System.DBNull.Value ? 0 : 1);
            }
            else if (b == System.DBNull.Value)
            {
                Result = -1;
            }
            else if ((a is int) || (a is short))
            {
                // Convert.ToInt32 accepts b as a short, an int or another convertible value. The
                // later branches unbox b directly, so there b must have exactly the type of a or
                // an InvalidCastException is thrown.
                Result = compareInts(Convert.ToInt32(a), Convert.ToInt32(b));
            }
            else if (a is float)
            {
                Result = compareSingles((float)a, (float)b);
            }
            else if (a is double)
            {
                Result = compareDoubles((double)a, (double)b);
            }
            else if (a is decimal)
            {
                Result = compareDecimals((decimal)a, (decimal)b);
            }
            else if (a is DateTime)
            {
                Result = compareDates((DateTime)a, (DateTime)b);
            }
            else if (a is String)
            {
                // Unlike the numeric branches, this keeps the ascending sense of String.Compare
                // after lowering both strings, so "apple" against "Banana" gives a negative
                // result.
                Result = String.Compare(((String)a).ToLower(), ((String)b).ToLower());
            }
            else if (a is bool)
            {
                Result = compareBooleans((bool)a, (bool)b);
            }
            else
            {
                throw new System.Exception("method: compareObjects(object a, object b), unsuported field type: " + a.GetType().ToString());
            }
            return Result;
        }

        private static int compareSingles(float a, float b)
        {
            int Result = 0;
            // Signs are reversed from the usual convention: compareSingles(1, 2) returns 1. Every
            // comparison with NaN is false, so NaN compares equal to any value here.
            if (a < b)
                Result = 1;
            else if (a > b)
                Result = -1;
            return Result;
        }

        private static int compareDoubles(double a, double b)
        {
            int Result = 0;
            if (a < b)
                Result = 1;
            else if (a > b)
                Result = -1;
            return Result;
        }

        private static int compareDecimals(decimal a, decimal b)
        {
            int Result = 0;
            if (a < b)
                Result = 1;
            else if (a > b)
                Result = -1;
            return Result;
        }

        private static int compareInts(int a, int b)
        {
            int Result = 0;
            if (a < b)
                Result = 1;
            else if (a > b)
                Result = -1;
            return Result;
        }

        private static int compareDates(DateTime a, DateTime b)
        {
            int Result = 0;
            if (a < b)
                Result = 1;
            else if (a > b)
                Result = -1;
            return Result;
        }

        private static int compareBooleans(bool a, bool b)
        {
            int Result = 0;
            // true sorts before false: (false, true) gives 1 and (true, false) gives -1.
            if (a == b)
                Result = 0;
            else if (b == true)
                Result = 1;
            else if (a == true)
                Result = -1;
            return Result;
        }

        public static bool IsValueEmpty(object value)
        {
            bool empty = value == null || value == System.DBNull.Value;
            // Only a zero-length string counts as empty; a string of spaces does not.
            if (empty == false)
            {
                if (value is string)
                    empty = string.IsNullOrEmpty(value as string);
            }
            return empty;
        }
    }
}
