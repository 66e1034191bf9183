/*
 * Computes numeric message offsets from OffsetAttribute values. A type's full offset is its own
 * offset plus the offset of any MsgOffset class in its namespace, then in each parent namespace,
 * walked from the innermost outward. Fields separately holds a small table of named field sizes.
 */
using System.Reflection;

namespace SOLRINEX.Framework.Protocol.Central.Message
{
    public class OffsetAttribute : System.Attribute
    {
        public OffsetAttribute(int offset)
        {
            Offset = offset;
        }

        public int Offset { get; set; }
    }

    public static class OffsetAttributeHelper
    {
        /// <summary>
        /// Example: the Entities namespace adds 65536 from Entities.MsgOffset, then 805306368 from
        /// Messages.MsgOffset, plus any MsgOffset found further up.
        /// </summary>
        private static int GetNamespaceOffset(System.Reflection.Assembly assembly, string nameSpace)
        {
            int iOffset = 0;

            // Only this assembly is searched, and a namespace without a MsgOffset type adds
            // nothing.
            System.Type type = assembly.GetType(nameSpace + ".MsgOffset");
            if (type != null)
            {
                iOffset = type.GetOffset();
            }
            // Recursion ends once no dot remains, after the outermost namespace segment has been
            // checked.
            int i = nameSpace.LastIndexOf('.');
            if (i > -1)
            {
                string parentNameSpace = nameSpace.Substring(0, i);
                iOffset += GetNamespaceOffset(assembly, parentNameSpace);
            }

            return iOffset;
        }

        public static int GetFullOffset(this System.Type t)
        {
            // For Vehicle (512), the two MsgOffset classes shown give 512 + 65536 + 805306368 =
            // 805372416, before any other ancestors are counted.
            return t.GetOffset() + GetNamespaceOffset(t.Assembly, t.Namespace);
        }

        public static int GetOffset(this System.Reflection.MemberInfo prop)
        {
            int iOffset = 0;

            if (prop == null)
                return 0;

            // Inherited attributes are ignored, and a member without OffsetAttribute yields 0.
            object[] oAttributes = prop.GetCustomAttributes(typeof(OffsetAttribute), false);
            if (oAttributes.Length == 1)
            {
                iOffset = ((OffsetAttribute)oAttributes[0]).Offset;
            }

            return iOffset;
        }
    }

    public static class Fields
    {
        #region Fields

        internal static readonly FieldInfo RootOU = new FieldInfo("RootOU", 4);
        internal static readonly FieldInfo AddOn = new FieldInfo("AddOn", 4);
        internal static readonly FieldInfo Ou = new FieldInfo("Ou", 4);
        #endregion
        #region Classes

        internal class FieldInfo
        {
            #region Constructors

            /// <summary>
            /// Size falls back to -1 when omitted, while the three entries above each pass 4.
            /// </summary>
            public FieldInfo(string sName, short shSize = -1)
            {
                Name = sName;
                Size = shSize;
            }

            #endregion
            #region Properties

            public string Name
            {
                get;
                private set;
            }
            public short Size
            {
                get;
                private set;
            }
            #endregion
        }
        #endregion
    }
}
