using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.EntityClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using SOLRINEX.Framework.Logging;
using SOLRINEX.Framework.Utils.Data;
using JetBrains.Annotations;

namespace SOLRINEX.Framework.Utils
{
    /// <summary>
    /// Contains all the extention methods that used throughout the framework
    /// and should be available as part of the soluion API..
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public static class ExtensionMethods
    {
        /// <summary>
        /// Disposes of an object safely, with the exception of an exception being eaten and
        /// logged as a warning.
        /// </summary>
        /// <param name="disposable">The object to dispose of.</param>
        [ContractAnnotation("disposable: null => false")]
        public static bool TryDispose(this IDisposable disposable)
        {
            // A null object counts as not disposed and is not logged.
            if (disposable == null)
            {
                return false;
            }

            try
            {
                disposable.Dispose();
                return true;
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed so cleanup code can go on.
                Logger.LogWarning(string.Format("TryDispose: An exception was raised when disposing of \"{0}\": {1}", disposable.GetType().Name, e));
                return false;
            }
        }

        /// <summary>
        /// Disposes of a list of objects safely, with the exception of an exceptions being eaten and
        /// all data being logged as a warning.
        /// </summary>
        /// <param name="disposables">The objects to dispose of.</param>
        [ContractAnnotation("disposables: null => false")]
        public static bool TryDisposeAll(this IEnumerable<IDisposable> disposables)
        {
            if (disposables == null)
            {
                return false;
            }

            try
            {
                // Every object is disposed first; the result is true only if all of them succeeded.
                return disposables.Select(TryDispose).ToArray().All(ok => ok);
            }
            catch (Exception e)
            {
                // This only catches errors from enumerating the sequence, since TryDispose already
                // catches dispose errors.
                Logger.LogWarning(string.Format("TryDisposeAll: An exception was raised when disposing of \"{0}\": {1}", disposables.GetType().Name, e));
                return false;
            }
        }

        /// <summary>
        /// Executes a delegate method on all item in a sequence.
        /// This method makes for more readable and simpler code than what you can accomplish with "foreach" in LINQ.
        /// </summary>
        /// <typeparam name="T">The type of the sequence elements.</typeparam>
        /// <param name="source">The sequence being enumerated.</param>
        /// <param name="action">The delegate method to execute.</param>
        public static void ForEach<T>(
            [InstantHandle] this IEnumerable<T> source, 
            [InstantHandle] Action<T> action)
        {
            SOLRINEXContract.Requires(source != null);
            SOLRINEXContract.Requires(action != null);

            foreach (T obj in source)
            {
                action(obj);
            }
        }
        
        /// <summary>
        /// Returns a value from a <see cref="IDictionary{TKey,TValue}"/> for the key provided,
        /// or the default value of <typeparamref name="TValue"/> if not found.
        /// </summary>
        /// <typeparam name="TKey">The type of the key the dictionary performs lookups on.</typeparam>
        /// <typeparam name="TValue">The type of the values the dictionary returns.</typeparam>
        /// <param name="source">The <see cref="IDictionary{TKey,TValue}"/> to perform the lookup on.</param>
        /// <param name="key">The key to lookup.</param>
        /// <returns>The value if found, or <typeparamref name="TValue"/>'s default value.</returns>
        public static TValue ValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key)
        {
            TValue val;
            // On a miss TryGetValue sets val to default, so no extra branch is needed.
            source.TryGetValue(key, out val);
            return val;
        }

        /// <summary>
        /// Returns a value from a <see cref="IDictionary{TKey,TValue}"/> for the key provided,
        /// or a newly created instance of <typeparamref name="TValue"/> that is also added to the <see cref="IDictionary{TKey,TValue}"/>
        /// if the key was not found.
        /// </summary>
        /// <typeparam name="TKey">The type of the key the dictionary performs lookups on.</typeparam>
        /// <typeparam name="TValue">The type of the values the dictionary returns.</typeparam>
        /// <param name="source">The <see cref="IDictionary{TKey,TValue}"/> to perform the lookup on.</param>
        /// <param name="key">The key to lookup.</param>
        /// <returns>The value if found, or a newly created instance ot <typeparamref name="TValue"/>.</returns>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key) where TValue : new()
        {
            return source.GetOrAdd(key, k => new TValue());
        }

        /// <summary>
        /// Returns a value from a <see cref="IDictionary{TKey,TValue}"/> for the key provided,
        /// or a newly created instance of <typeparamref name="TValue"/> that is also added to the <see cref="IDictionary{TKey,TValue}"/>
        /// if the key was not found.
        /// </summary>
        /// <typeparam name="TKey">The type of the key the dictionary performs lookups on.</typeparam>
        /// <typeparam name="TValue">The type of the values the dictionary returns.</typeparam>
        /// <param name="source">The <see cref="IDictionary{TKey,TValue}"/> to perform the lookup on.</param>
        /// <param name="key">The key to lookup.</param>
        /// <param name="creator">The delegate method that creats a new instance of <typeparamref name="TValue"/>.</param>
        /// <returns>The value if found, or a newly created instance ot <typeparamref name="TValue"/>.</returns>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key, Func<TKey, TValue> creator)
        {
            TValue val;
            if (!source.TryGetValue(key, out val))
            {
                // The creator runs only on a miss and gets the key that was looked up.
                val = creator(key);
                // The lookup and the insert are separate steps, so concurrent callers are not kept
                // apart.
                source[key] = val;
            }
            return val;
        }

        public static bool Between(this byte value, byte lowerBoundInclusive, byte upperBoundInclusive)
        {
            // Bounds in the wrong order throw instead of returning false.
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this sbyte value, sbyte lowerBoundInclusive, sbyte upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this short value, short lowerBoundInclusive, short upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this ushort value, ushort lowerBoundInclusive, ushort upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this int value, int lowerBoundInclusive, int upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this uint value, uint lowerBoundInclusive, uint upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this long value, long lowerBoundInclusive, long upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this ulong value, ulong lowerBoundInclusive, ulong upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this decimal value, decimal lowerBoundInclusive, decimal upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this DateTime value, DateTime lowerBoundInclusive, DateTime upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this DateTimeOffset value, DateTimeOffset lowerBoundInclusive, DateTimeOffset upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        public static bool Between(this TimeSpan value, TimeSpan lowerBoundInclusive, TimeSpan upperBoundInclusive)
        {
            SOLRINEXContract.Requires(lowerBoundInclusive <= upperBoundInclusive);

            return value >= lowerBoundInclusive && (value <= upperBoundInclusive);
        }

        /// <summary>
        /// Loads a sequence into a list/collection class or enumerates the sequence 
        /// if it's not already one of those. And so it ensures it wont contain hot queries 
        /// or defered methods..
        /// </summary>
        public static IEnumerable<T> EagerLoadNow<T>(this IEnumerable<T> source)
        {
            SOLRINEXContract.Requires(source != null);

            // These types are already in memory, so they are returned without copying.
            if (
                source is IList<T> ||
                source is ICollection<T> ||
                source is Queue<T> ||
                source is Stack<T>)
            {
                return source;
            }

            return source.ToArray();
        }

        /// <summary>
        /// GetMethod by name alone works only while Enumerable has a single public Cast and a
        /// single public ToArray.
        /// </summary>
        private static readonly MethodInfo Enumerable_Cast = typeof(Enumerable).GetMethod("Cast");
        private static readonly MethodInfo Enumerable_ToArray = typeof(Enumerable).GetMethod("ToArray");

        /// <summary>
        /// Loads a sequence into a list/collection class or enumerates the sequence 
        /// if it's not already one of those. And so it ensures it wont contain hot queries 
        /// or defered methods..
        /// </summary>
        public static IEnumerable EagerLoadNow(this IEnumerable source)
        {
            SOLRINEXContract.Requires(source != null);

            if (source is IList || source is ICollection)
            {
                return source;
            }

            // OfType skips nulls, so null items are dropped from the array.
            return source.OfType<object>().ToArray();
        }

#if DYNAMIC_STORED_PROCEDURES_PROXY // left out with MultipleResults, its only caller: DynamicStoredProceduresProxy is missing
       public static IEnumerable EagerLoadNow(this IEnumerable source, Type enumerableType)
        {
            SOLRINEXContract.Requires(source != null);

            if (source is IList || source is ICollection)
            {
                // A list is returned as is only when its element type can be found; otherwise it
                // is copied into a typed array.
                if (DynamicStoredProceduresProxy.GetEnumerableType(source.GetType()) != null)
                {
                    return source;
                }
            }

            // Cast throws if an item cannot be converted to enumerableType.
            var castedItems = Enumerable_Cast.MakeGenericMethod(enumerableType).Invoke(null, new[] { source });
            return (IEnumerable)Enumerable_ToArray.MakeGenericMethod(enumerableType).Invoke(null, new[] { castedItems });
        }
#endif

        public static IEnumerable<T> OfExactType<T>(this IEnumerable source)
        {
            // Subtypes of T are left out, not just unrelated types.
            return source.OfType<T>().Where(item => item.GetType() == typeof(T));
        }

        /// <summary>
        /// Partition a sequence into a buffered sequence that is map to <paramref name="partitionLength"/> size,
        /// while also ensuring that after yield is called we are not inside a try block or locked code block.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Partition<T>(this IEnumerable<T> source, int partitionLength)
        {
            SOLRINEXContract.Requires(source != null);
            SOLRINEXContract.Requires(partitionLength > 0);
            
            var partition = new List<T>(partitionLength);
            foreach (T item in source)
            {
                partition.Add(item);
                if (partition.Count == partitionLength)
                {
                    // Full partitions are copied, because the buffer is cleared and reused.
                    yield return partition.ToArray();
                    partition.Clear();
                }
            }

            if (partition.Count > 0)
            {
                // The last, shorter partition is the buffer itself and is never cleared
                // afterwards.
                yield return partition;
            }
            
        }

        /// <summary>
        /// Returns an empty collection if this collection is null, otherwise returns
        /// the original collection.
        /// </summary>
        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> source)
        {
            return source ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// Converts a standard <see cref="ConnectionStringSettings"/> into an entity connection string,
        /// which is use with databases which employ EF Code-first patterns.
        /// </summary>
        /// <param name="connection">The <see cref="ConnectionStringSettings"/> to convert.</param>
        /// <param name="modelAssemblyName">The name of the assembly containing the EF model,
        /// otherwise this method will attempt to determine the assembly name from the calling assembly.</param>
        /// <returns>The new connection string in entity connection string format.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToEFConnectionString(this ConnectionStringSettings connection, string modelAssemblyName = null)
        {
            SOLRINEXContract.Requires(connection != null);

            return new EntityConnectionStringBuilder
                       {
                           Metadata = string.Format("res://{0}/", modelAssemblyName ?? Assembly.GetCallingAssembly().FullName),
                           Provider = connection.ProviderName ?? "System.Data.SqlClient",
                           ProviderConnectionString = connection.ConnectionString
                       }.ConnectionString;
        }

        /// <summary>
        /// Enumerates the public instance properties of an object as "Name: Value", e.g. to describe an item in a log.
        /// </summary>
        public static IEnumerable<string> EnumerateProperties(this object source)
        {
            SOLRINEXContract.Requires(source != null);

            return source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                         .Where(property => property.GetIndexParameters().Length == 0)
                         .Select(property => string.Format("{0}: {1}", property.Name, property.GetValue(source, null)));
        }

        /// <summary>
        /// Dequeues a range of values from the <see cref="Queue{T}"/>.
        /// </summary>
        /// <typeparam name="T">The type of entries in this <see cref="Queue{T}"/>.</typeparam>
        /// <param name="queue">The <see cref="Queue{T}"/>.</param>
        /// <param name="count">The number of entries from the queue to dequeue.</param>
        /// <returns>A collection of the dequeued entries.</returns>
        public static Queue<T> DequeueRange<T>(this Queue<T> queue, int count)
        {
            // A negative count throws in the Queue constructor.
            var result = new Queue<T>(count);

            // Stops early when the source queue runs out, so fewer than count items may come back.
            while (((count--) > 0) && (queue.Count > 0))
            {
                result.Enqueue(queue.Dequeue());
            }

            return result;
        }
    }
}
