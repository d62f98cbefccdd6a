/*
 * Adds Visit extension methods to expressions, typed lambdas and queryables. Each one passes the
 * tree and the callback to ExpressionVisitor<T>.Visit, and the overloads differ only in the type
 * they return.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace BrivoRia.Storage.Extensions
{
    public static class ExpressionExtensions
    {
        public static Expression Visit<T>(this Expression exp, Func<T, Expression> visitor) where T : Expression
        {
            return ExpressionVisitor<T>.Visit(exp, visitor);
        }

        public static TExp Visit<T, TExp>(this TExp exp, Func<T, Expression> visitor)
            where T : Expression
            where TExp : Expression
        {
            // The cast throws InvalidCastException if the rewritten tree is no longer a TExp.
            return (TExp)ExpressionVisitor<T>.Visit(exp, visitor);
        }

        public static Expression<TDelegate> Visit<T, TDelegate>(this Expression<TDelegate> exp, Func<T, Expression> visitor) where T : Expression
        {
            return ExpressionVisitor<T>.Visit<TDelegate>(exp, visitor);
        }

        public static IQueryable<TSource> Visit<T, TSource>(this IQueryable<TSource> source, Func<T, Expression> visitor) where T : Expression
        {
            // The rewritten tree is turned into a new query by the source's own provider, so it
            // runs wherever the original query would.
            return source.Provider.CreateQuery<TSource>(ExpressionVisitor<T>.Visit(source.Expression, visitor));
        }
    }
}
