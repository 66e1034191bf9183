using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace SOLRINEX.Framework.Utils.Data
{
    /// <summary>
    /// Holds result sets already loaded into memory and hands them out in declared order, one per
    /// GetResult call.
    /// </summary>
    internal class MultipleResults : IMultipleResults
    {
        #region IMultipleResults Members

        /// <summary>
        /// Returns an enumeration of objects that represent the multiple results produced by the stored procedure in query defined in the specified context.
        /// </summary>
        /// <returns>An express enumeration of the results. Use this enumeration to restrict the operation to the declared result types.</returns>
        public IEnumerable<T> GetResult<T>()
        {
            // Each set is returned once, and calling past the last set throws instead of wrapping
            // around.
            if (CurrentResultSetIndex >= ResultSets.Length)
            {
                throw new InvalidOperationException("There are no additional result sets in this IMultipleResults.");
            }

            // A set loaded for another element type fails this cast and leaves the index
            // unchanged, so no set is skipped.
            var results = ResultSets[CurrentResultSetIndex] as IEnumerable<T>;

            if (results == null)
            {
                throw new ArgumentException(
                    string.Format(
                        "The next result set in this IMultipleResults is not an IEnumerable<'{0}'>. The type of the next result set is '{1}'.",
                        typeof(T).Name,
                        ResultSets[CurrentResultSetIndex].GetType()));
            }

            CurrentResultSetIndex = CurrentResultSetIndex + 1;

            return results;
        }

        #endregion

        #region IFunctionResult Members

        /// <summary>
        /// Returns the value that the stored function or methods returns to its caller. 
        /// </summary>
        /// <returns>The value of the code (constructed) attribute sent with the rettype parameter in the Parameter element.</returns>
        public object ReturnValue { get; private set; }

        #endregion

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Parameter 'disposeManagedObjects' is always false, so code path is always dead")]
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Purposely ignore exceptions dispose.")]
        public void Dispose()
        {}

        private IEnumerable[] ResultSets { get; set; }
        private int CurrentResultSetIndex { get; set; }

        public static IMultipleResults Create(object returnValue, IMultipleResults multipleResults, Type[] elementTypes)
        {
            SOLRINEXContract.Requires(multipleResults != null);
            SOLRINEXContract.Requires(elementTypes != null && elementTypes.Any());
            // Each element type must map to SqlDbType.Variant through GetSqlDbType.
            SOLRINEXContract.Requires(elementTypes.All(t => DynamicStoredProceduresProxy.GetSqlDbType(t) == SqlDbType.Variant), "All element types must be classes.");

            var resultSets = new List<IEnumerable>(elementTypes.Length);

            foreach (Type elementType in elementTypes)
            {
                IEnumerable results;

                try
                {
                    // Implementation detail of LINQ to SQL: Only the last result set is actually evaluated.
                    // This means that all result sets must be immediately evaluated and cached. Deferred
                    // execution would keep a reference to the underlying IDataReader, which would lead to
                    // a closed database connection the next time a result set is accessed.
                    var getResultMethod = typeof(IMultipleResults).GetMethod("GetResult").MakeGenericMethod(elementType);
                    // Reflection is needed because the element type is only known at run time, and
                    // each call moves on to the next result set of the source.
                    results = (IEnumerable)getResultMethod.Invoke(multipleResults, null);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("An error has occurred when attempting to read a result set of element type '{0}'.", elementType.Name), ex);
                }

                //  Iteration has come to an end.
                if (results == null)
                {
                    // A null result ends reading, and any remaining element types get no set.
                    break;
                }

                resultSets.Add(results.EagerLoadNow(elementType));
            }

            return new MultipleResults(returnValue, resultSets.ToArray());
        }

        private MultipleResults(object returnValue, IEnumerable[] resultSets)
        {
            // At least one result set is required, so a null first result fails this check.
            SOLRINEXContract.Requires(resultSets.Any());

            ReturnValue = returnValue;
            ResultSets = resultSets;
        }
    }
}
