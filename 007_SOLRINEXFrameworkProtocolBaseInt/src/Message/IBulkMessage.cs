/*
 * A message that is itself a list of messages: add them one or many at a time, read them by index
 * or as a read-only collection, or clear them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    public interface IBulkMessage : IBaseMessage, IEnumerable<IBaseMessage>
    {
        void Add(IBaseMessage msg);
        void Add(IEnumerable<IBaseMessage> messages);

        ReadOnlyCollection<IBaseMessage> Messages { get; }
        IBaseMessage GetMessage(int iIndex);

        void Clear();
    }
}
