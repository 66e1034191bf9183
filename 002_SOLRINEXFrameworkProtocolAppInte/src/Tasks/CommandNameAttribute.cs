/*
 * Maps each unit command to a name and to flags saying whether the newest minor version of
 * protocol majors V4, V5 and V6 accepts it. The static table is built once, when the class is
 * first used. It scans the UnitCommand fields, and for each field it creates or reads an attribute
 * whose constructor asks the message factory about support. Callers read the table through
 * UnitCommandExtensionMethods.GetMetadata.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Reflection;

using SOLRINEX.Framework.Protocol.App.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Utils;

#endregion // Usings

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    [AttributeUsage(AttributeTargets.Field)]
    public class CommandNameAttribute : Attribute
    {
        #region Public Members

        #region CommandNames
        /// <summary>
        /// Each public static field of UnitCommand becomes a key. Its value is the field's own
        /// CommandNameAttribute, or a new one named after the field when none is applied. If two
        /// fields share a numeric value, ToDictionary throws, which fails the static
        /// initialisation.
        /// </summary>
        internal static readonly Dictionary<UnitCommand, CommandNameAttribute> CommandNames =
            typeof(UnitCommand).GetFields(BindingFlags.Static | BindingFlags.Public)
            .ToDictionary(f => (UnitCommand)f.GetValue(null), f => f.GetCustomAttributes<CommandNameAttribute>(false).FirstOrDefault() ?? new CommandNameAttribute(f.Name));
        #endregion // CommandNames

        #region CommandName
        private string _commandName;
        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }
        #endregion // CommandName

        #region Constructors

        /// <summary>
        /// The support flags are worked out once, here, from the factory's latest minor version of
        /// each major. Later changes in the factory are not seen by an attribute that already
        /// exists.
        /// </summary>
        internal CommandNameAttribute(string commandName)
        {
            CommandName = commandName;
            IsV4Supported = ((IUnitCommands)UnitMessageFactory.Factory.GetMajorVersion(MajorVersionType.V4).LatestMinorVersion.H2UMessages).IsCommandSupported(CommandName);
            IsV5Supported = ((IUnitCommands)UnitMessageFactory.Factory.GetMajorVersion(MajorVersionType.V5).LatestMinorVersion.H2UMessages).IsCommandSupported(CommandName);
            IsV6Supported = ((IUnitCommands)UnitMessageFactory.Factory.GetMajorVersion(MajorVersionType.V6).LatestMinorVersion.H2UMessages).IsCommandSupported(CommandName);
        }
        #endregion // Constructors

        #region IsMajorVersionSupported
        public bool IsMajorVersionSupported(MajorVersionType majorVersion)
        {
            switch (majorVersion)
            {
                case MajorVersionType.V4:
                    return IsV4Supported;
                case MajorVersionType.V5:
                    return IsV5Supported;
                case MajorVersionType.V6:
                    return IsV6Supported;
                default:
                    // Any major version other than V4, V5 or V6 has no flag, so the method throws
                    // instead of returning false.
                    throw new ArgumentOutOfRangeException("majorVersion");
            }
        }
        #endregion // IsMajorVersionSupported

        #region IsV4Supported
        private bool _isV4Supported;
        public bool IsV4Supported
        {
            get { return _isV4Supported; }
            private set { _isV4Supported = value; }
        }
        #endregion // IsV4Supported

        #region IsV5Supported
        private bool _isV5Supported;
        public bool IsV5Supported
        {
            get { return _isV5Supported; }
            private set { _isV5Supported = value; }
        }
        #endregion // IsV5Supported

        #region IsV6Supported
        private bool _isV6Supported;
        public bool IsV6Supported
        {
            get { return _isV6Supported; }
            private set { _isV6Supported = value;  }
        }
        #endregion // IsV6Supported

        #endregion // Public Members
    }
}
