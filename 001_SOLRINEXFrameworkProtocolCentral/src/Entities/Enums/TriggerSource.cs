/*
 * Tells where a file import, populate or trigger request came from; the default value is DB.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    public enum TriggerSource
    {
        DB,
        EM
    }
}
