#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using SOLRINEX.Framework.Protocol.Central.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Message
{
    /// <summary>
    /// Type id and name of one central message. The infos are made by FillFields from the
    /// [Offset] attributes of the central message tables (AddOns, OU, Vehicle) and registered
    /// here, so the central factory can look them up by id and by name.
    /// </summary>
    public class CentralMessageInfo : ICentralMessageInfo
    {
        #region Fields

        private static readonly object s_Lock = new object();
        private static readonly Dictionary<int, ICentralMessageInfo> s_InfosById = new Dictionary<int, ICentralMessageInfo>();
        private static readonly Dictionary<string, ICentralMessageInfo> s_InfosByName = new Dictionary<string, ICentralMessageInfo>();

        #endregion

        #region Constructors

        /// <summary>
        /// Id keeps the low 16 bits of the type id.
        /// </summary>
        public CentralMessageInfo(int iMessageTypeId, string sName, string sMessageTypeName)
        {
            MessageTypeId = iMessageTypeId;
            Id = (ushort)(iMessageTypeId & 0xFFFF);
            Name = sName;
            MessageTypeName = sMessageTypeName;
        }

        #endregion

        #region IMessageInfo

        public ushort Id { get; private set; }
        public string Name { get; private set; }
        public int MessageTypeId { get; private set; }
        public string MessageTypeName { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Fills each static [Offset] ICentralMessageInfo field of the calling class (the message
        /// table whose static constructor calls this) with an info whose type id is the full
        /// offset of the class (its namespaces' MsgOffset included) plus the field's offset, and
        /// whose name is "Class.Field". Each info is registered for the factory lookups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillFields()
        {
            Type type = new StackFrame(1, false).GetMethod().DeclaringType;
            FillFields(type);
        }

        internal static void FillFields(Type type)
        {
            int iTypeOffset = type.GetFullOffset();

            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.FieldType != typeof(ICentralMessageInfo) ||
                    field.GetCustomAttributes(typeof(OffsetAttribute), false).Length != 1)
                {
                    continue;
                }

                var info = new CentralMessageInfo(iTypeOffset + field.GetOffset(), field.Name, type.Name + "." + field.Name);
                Register(info);
                field.SetValue(null, info);
            }
        }

        /// <summary>
        /// A second info with the same type id or name throws.
        /// </summary>
        private static void Register(ICentralMessageInfo info)
        {
            string sKey = info.MessageTypeName.Trim().ToUpper();

            lock (s_Lock)
            {
                if (s_InfosById.ContainsKey(info.MessageTypeId) || s_InfosByName.ContainsKey(sKey))
                {
                    throw new SOLRINEXProtocolCentralException(string.Format(
                        "Message {0} (0x{1:X8}) is defined twice.", info.MessageTypeName, info.MessageTypeId));
                }
                s_InfosById.Add(info.MessageTypeId, info);
                s_InfosByName.Add(sKey, info);
            }
        }

        /// <summary>
        /// The registered info of a type id, or null.
        /// </summary>
        internal static ICentralMessageInfo Get(int iMessageTypeId)
        {
            ICentralMessageInfo info;
            lock (s_Lock)
            {
                s_InfosById.TryGetValue(iMessageTypeId, out info);
            }
            return info;
        }

        /// <summary>
        /// The registered info of a type name (case and surrounding blanks ignored), or null.
        /// </summary>
        internal static ICentralMessageInfo Get(string sMessageTypeName)
        {
            ICentralMessageInfo info;
            lock (s_Lock)
            {
                s_InfosByName.TryGetValue(sMessageTypeName.Trim().ToUpper(), out info);
            }
            return info;
        }

        #endregion
    }
}
