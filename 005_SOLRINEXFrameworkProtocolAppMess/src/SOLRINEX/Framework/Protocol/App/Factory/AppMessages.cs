/*
 * A single shared object gives access to the general, unit and service message sets. The private
 * constructor makes Messages the only instance.
 */
using SOLRINEX.Framework.Protocol.App.Messages.General;
using SOLRINEX.Framework.Protocol.App.Messages.Service;
using SOLRINEX.Framework.Protocol.App.Messages.Unit;

namespace SOLRINEX.Framework.Protocol.App.Factory
{
    public class AppMessages
    {
        public readonly GeneralCategoryMessages General = GeneralCategoryMessages.Messages;
        public readonly UnitCategoryMessages Unit = UnitCategoryMessages.Messages;
        public readonly ServiceCategoryMessages Service = ServiceCategoryMessages.Messages;

        private AppMessages() { }

        public static readonly AppMessages Messages = new AppMessages();
    }
}
