/*
 * Holds one shared CentralMessages instance in Messages, and the private constructor prevents any
 * other instance from being created.
 */
#region Using Directives

using SOLRINEX.Framework.Protocol.Central.Message;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Factory
{
    public class CentralMessages
    {
        private CentralMessages()
        {

        }

        public static readonly CentralMessages Messages = new CentralMessages();
    }
}
