/*
 * Gives all values of enum T in All, read once per T.
 */
using System;
using System.Linq.Expressions;

public static class EnumHelper<T> {
    public static T[] All;

    static EnumHelper() {
        All = (T[])Enum.GetValues(typeof(T));
    }
}
