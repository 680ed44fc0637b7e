// Stand-in for the Telerik OpenAccess ORM: the LINQ side of GetAll<T>(). A query stays deferred;
// each enumeration or scalar operator reads the tables it names afresh (one SELECT per GetAll set)
// and runs the LINQ in memory over the context's tracked instances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Telerik.OpenAccess
{
    internal interface IEntitySet
    {
        OpenAccessContext Context { get; }
        Type ElementType { get; }
    }

    internal sealed class Query<T> : IOrderedQueryable<T>, IEntitySet
    {
        readonly Provider provider;

        /// <summary>A null expression makes the GetAll set itself.</summary>
        public Query(Provider provider, Expression expression)
        {
            this.provider = provider;
            Expression = expression ?? Expression.Constant(this, typeof(IQueryable<T>));
        }

        public Expression Expression { get; }
        public Type ElementType => typeof(T);
        public IQueryProvider Provider => provider;
        public OpenAccessContext Context => provider.Context;

        public IEnumerator<T> GetEnumerator()
        {
            return provider.Run<T>(Expression).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal sealed class Provider : IQueryProvider
    {
        static readonly IQueryProvider inMemory = new EnumerableQuery<object>(new object[0]);

        public Provider(OpenAccessContext context)
        {
            Context = context;
        }

        public OpenAccessContext Context { get; }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return new Query<TElement>(this, expression);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            Type element = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
            return (IQueryable)Activator.CreateInstance(typeof(Query<>).MakeGenericType(element), this, expression);
        }

        public TResult Execute<TResult>(Expression expression)
        {
            // Count() of a whole set is sent as SELECT COUNT(*), as an ORM does, without reading the rows.
            Expression source = (expression as MethodCallExpression)?.Method.Name == "Count" && ((MethodCallExpression)expression).Arguments.Count == 1 ? ((MethodCallExpression)expression).Arguments[0] : null;
            while (source is MethodCallExpression select && select.Method.Name == "Select") source = select.Arguments[0];
            if ((source as ConstantExpression)?.Value is IEntitySet set && ((IQueryable)set).Expression == source) return (TResult)(object)Context.Count(set.ElementType);
            lock (Context.Sync) return inMemory.Execute<TResult>(new Loader().Visit(expression));
        }

        public object Execute(Expression expression)
        {
            throw new NotImplementedException("Telerik.OpenAccess stand-in: only typed queries are run");
        }

        internal List<T> Run<T>(Expression expression)
        {
            lock (Context.Sync) return inMemory.CreateQuery<T>(new Loader().Visit(expression)).ToList();
        }

        /// <summary>
        /// Puts the freshly loaded rows of each GetAll set in its place, including sets reached through
        /// captured variables or context properties inside lambdas (subqueries such as ids.Contains(x)).
        /// </summary>
        sealed class Loader : ExpressionVisitor
        {
            readonly Dictionary<IEntitySet, Expression> loaded = new Dictionary<IEntitySet, Expression>();

            protected override Expression VisitConstant(ConstantExpression node)
            {
                if (!(node.Value is IEntitySet set) || (((IQueryable)set).Expression as ConstantExpression)?.Value != set) return node;
                if (!loaded.TryGetValue(set, out Expression rows))
                    loaded[set] = rows = Expression.Constant(set.Context.Load(set.ElementType).AsQueryable(), node.Type);
                return rows;
            }

            protected override Expression VisitMember(MemberExpression node)
            {
                if (typeof(IQueryable).IsAssignableFrom(node.Type) && IsCaptured(node) &&
                    Expression.Lambda<Func<object>>(Expression.Convert(node, typeof(object))).Compile()() is IEntitySet query)
                    return Visit(((IQueryable)query).Expression);
                return base.VisitMember(node);
            }

            static bool IsCaptured(Expression e)
            {
                while (e is MemberExpression m) e = m.Expression;
                return e == null || e is ConstantExpression;
            }
        }
    }
}
