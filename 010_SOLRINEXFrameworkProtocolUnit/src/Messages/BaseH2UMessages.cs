using System.Collections.Generic;
using System.Linq;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.Messages
{
    /// <summary>
    /// Host-to-unit command table; also carries the unit parameter set used to build read and write
    /// messages by parameter name.
    /// </summary>
    public abstract class BaseH2UMessages : BaseDirectedMessages, IH2UMessages
    {
        #region Implementation of IH2UMessages

        public abstract IBaseMessage WriteMessageByParamName(uint uiUnitId, string sParamName, object value, bool bReloadFromFlash);
        public abstract IBaseMessage ReadMessageByParamName(uint uiUnitId, string sParamName);
        public abstract uint ExtractUnitId(byte[] buffer);

        #endregion

        #region Object Lifecycle


        protected BaseH2UMessages(MajorVersionType majorVersionType, IUnitParameters unitParameters)
            : base(majorVersionType, MessageDirection.H2U)
        {
            UnitParameters = unitParameters;
        }


        #endregion //Object Lifecycle

        public IUnitParameters UnitParameters { get; private set; } // each UNIT2H version would impliment this to define the parameters based on the protocol files

        /// <summary>
        /// Read messages that fetch every parameter of the release; this base reads them one
        /// parameter per message, releases that know their memory regions read region by region.
        /// </summary>
        public virtual List<IBaseMessage> ReadAllParametersMessage(uint uiUnitId, int iMaxDataSizePerPacket)
        {
            return UnitParameters.ListParameters().Select(p => ReadMessageByParamName(uiUnitId, p.Name)).ToList();
        }

        /// <summary>
        /// Read messages that fetch the unit's profile; releases that know their profile parameter
        /// override this, the base has none.
        /// </summary>
        public virtual List<IBaseMessage> ReadProfileMessage(uint uiUnitId)
        {
            return new List<IBaseMessage>();
        }

        public IH2UCommand CommandById(byte byCommandId)
        {
            // The cast assumes every command added to this table is an IH2UCommand; a different
            // type throws InvalidCastException, and an unknown id yields null.
            return (IH2UCommand)this[byCommandId];
        }
    }

}
