/*
 * Gives a UnitCommand value access to its name and version-support metadata by looking it up in
 * the table built by CommandNameAttribute.
 */
#region Usings

using System.Diagnostics.Contracts;

using SOLRINEX.Framework.Protocol.App.Interface.Exceptions;
using SOLRINEX.Framework.Utils;
using JetBrains.Annotations;

#endregion // Usings

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public static class UnitCommandExtensionMethods
    {
      public static CommandNameAttribute GetMetadata(this UnitCommand command)
      {
          Contract.Requires(command != UnitCommand.None);

          // A command that is missing from the table, such as a cast integer that matches no
          // field, gets a protocol exception here rather than a KeyNotFoundException.
          if (!CommandNameAttribute.CommandNames.ContainsKey(command))
          {
              throw new SOLRINEXProtocolAppException(string.Format("Invalid unit command: '{0}'", command));
          }

          CommandNameAttribute ret = CommandNameAttribute.CommandNames[command];
          return ret;
      }
    }
}
