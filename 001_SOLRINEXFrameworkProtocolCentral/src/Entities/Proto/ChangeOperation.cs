/*
 * Kind of change: create, update or delete; the default value 0 is Create.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto
{
    [PublicAPI]
    public enum ChangeOperation
    {
        Create,
        Update,
        Delete,
    }
}
