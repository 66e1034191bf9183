using System;

namespace SOLRINEX.Framework.Utils.Data
{
    /// <summary>
    ///   Specifies that a parameter of a SqlParameter is represented as another object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true)]
    public class TableTypeAttribute : Attribute
    {
        /// <summary>
        /// The name must contain a non-whitespace character. ForType is not set here and stays null
        /// unless assigned through its property.
        /// </summary>
        public TableTypeAttribute(string tableTypeName)
        {
            SOLRINEXContract.Requires(!string.IsNullOrWhiteSpace(tableTypeName));
            
            TableTypeName = tableTypeName;
        }

        public string TableTypeName { get; set; }
        public Type ForType { get; set; }
    }
}
