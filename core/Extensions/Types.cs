using System;
using System.Linq.Expressions;

namespace MilaLia.Core.Extensions
{
    public static class Types
    {
        /// <summary>
        /// The name of the member the expression reads: x => x.Name gives "Name".
        /// </summary>
        public static string GetExpressionName<T, TProp>(Expression<Func<T, TProp>> expression)
        {
            return ((MemberExpression)expression.Body).Member.Name;
        }

        /// <summary>
        /// How many base types stand above the type.
        /// </summary>
        public static int InheritanceDepth(this Type type)
        {
            int depth = 0;
            for (var t = type.BaseType; t != null; t = t.BaseType)
                depth++;
            return depth;
        }
    }
}
