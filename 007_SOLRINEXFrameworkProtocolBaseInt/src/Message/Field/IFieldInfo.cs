/*
 * Read-only field description: a name and a size held as short.
 */
namespace SOLRINEX.Framework.Protocol.Base.Interface.Message.Field
{
    public interface IFieldInfo
    {
        string Name { get;  }
        short  Size { get; }
    }
}
