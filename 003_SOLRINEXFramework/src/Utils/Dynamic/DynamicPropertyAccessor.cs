/*
 * Closes the generic accessor over object for both type arguments, passing the property through.
 */
namespace SOLRINEX.Framework.Utils.Dynamic
{
    using System.Reflection;

    public class DynamicPropertyAccessor : DynamicPropertyAccessor<object, object>
    {
        public DynamicPropertyAccessor(PropertyInfo targetProperty)
            : base(targetProperty)
        {
        }
    }
}
