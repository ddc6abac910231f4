// Stands in for Telerik Extensions for ASP.NET MVC, which no registry here serves.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Telerik.Web.Mvc.Extensions {
    /// <summary>
    /// Sorting and paging of rows whose type is known only at run time.
    /// </summary>
    public static class QueryableExtensions {
        /// <summary>
        /// Sorts by "Member-asc" or "Member-desc" terms joined by '~', the first term sorting first.
        /// </summary>
        public static IQueryable Sort(this IQueryable source, string orderBy) {
            if (string.IsNullOrEmpty(orderBy)) {
                return source;
            }
            string method = "OrderBy";
            foreach (string term in orderBy.Split('~')) {
                string[] parts = term.Split('-');
                ParameterExpression row = Expression.Parameter(source.ElementType, "row");
                LambdaExpression key = Expression.Lambda(Expression.Property(row, parts[0]), row);
                string direction = parts.Length > 1 && parts[1] == "desc" ? "Descending" : "";
                source = source.Call(method + direction, Expression.Quote(key), key.Body.Type);
                method = "ThenBy";
            }
            return source;
        }

        /// <summary>
        /// Takes the 1-based page of the given size; a size of 0 keeps all rows.
        /// </summary>
        public static IQueryable Page(this IQueryable source, int page, int size) {
            if (size <= 0) {
                return source;
            }
            // Skip takes a count below zero, as from a missing page, for none.
            return source.Call("Skip", Expression.Constant((page - 1) * size))
                .Call("Take", Expression.Constant(size));
        }

        static IQueryable Call(this IQueryable source, string method, Expression argument, params Type[] keyTypes) {
            Type[] types = new[] { source.ElementType }.Concat(keyTypes).ToArray();
            return source.Provider.CreateQuery(
                Expression.Call(typeof(Queryable), method, types, source.Expression, argument));
        }
    }
}
