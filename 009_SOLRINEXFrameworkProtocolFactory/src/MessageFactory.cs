#region Using Directives

using System;
using System.IO;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using SOLRINEX.Framework.Protocol.Base.Interface;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Threading;
using System.Collections.Concurrent;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Wrapper;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Wrapper;
using SOLRINEX.Framework.Protocol.App.Factory;
using SOLRINEX.Framework.Protocol.Central.Factory;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Messages.U2H;
using DD.DAL;

#endregion

namespace SOLRINEX.Framework.Protocol.Factory
{
    /// <summary>
    /// Factory of all solriNex protocol messages.
    /// </summary>
    public class MessageFactory
    {
        #region Nested Classes


        /// <summary>
        /// Collection of generator classes for each type of message.
        /// </summary>
        public static class SubFactories
        {
            public static readonly UnitMessageFactory Unit = UnitMessageFactory.Factory;
            public static readonly AppMessageFactory App = AppMessageFactory.Factory;
            public static readonly CentralMessageFactory Central = CentralMessageFactory.Factory;
        }

        /// <summary>
        /// Collection of message implementation classes for each type of message.
        /// </summary>
        public static class Messages
        {
            public static readonly UnitMessages Unit = UnitMessages.Messages;
            public static readonly AppMessages App = AppMessages.Messages;
            public static readonly CentralMessages Central = CentralMessages.Messages;
        }

        #endregion

        /// <summary>
        /// Interval after which to check and update local cache.
        /// </summary>
        private const int CACHE_VALID_HOURS = 24;
        private static readonly FactoryMessageDeserializer s_MessageDeserializer = new FactoryMessageDeserializer();
        private static readonly object Lock = new object();
        /// <summary>
        /// Starts at type load, so the first clear of the cache happens 24 hours after the class is
        /// first used.
        /// </summary>
        private static DateTime CacheUpdateTime = DateTime.Now;
        /// <summary>
        /// Maps unit id to firmware version; concurrent because lookups and writes happen outside
        /// the lock.
        /// </summary>
        private static readonly IDictionary<uint, int> UnitFirmwareCache = new ConcurrentDictionary<uint, int>();

        #region Constructors & finalizers

        static MessageFactory()
        {
            // The wrapper shares the same deserializer instance that bulk messages use.
            MSMQWrapper = new MSMQMessageWrapper(s_MessageDeserializer);
        }

        #endregion

        #region "Unit-specific" methods


        /// <summary>
        /// Unit message forge by name.
        /// </summary>
        /// <param name="direction">Message direction.</param>
        /// <param name="msgName">Message name.</param>
        /// <param name="uiUnitId">Target unit ID.</param>
        /// <param name="msgParams">Message parameters.</param>
        /// <returns>Generated message.</returns>
        public static IBaseMessage UnitMessageByName(MessageDirection direction, string msgName, uint uiUnitId, params object[] msgParams)
        {
            // This may query the database and throws UnknownUnitException or NoFirmwareException
            // when the unit has no usable version.
            int iFwVersion = GetUnitFirmwareVersion(uiUnitId);
            return UnitFWMessageByName(direction, iFwVersion, msgName, uiUnitId, msgParams);
        }

        public static IBaseMessage UnitFWMessageByName(MessageDirection direction, int iFwVersion, string msgName, uint uiUnitId, params object[] msgParams)
        {
            return MessageFactory.SubFactories.Unit.GetMessage(direction, iFwVersion, msgName, uiUnitId, msgParams);
        }

        /// <summary>
        /// Unit message forge by buffer.
        /// </summary>
        /// <param name="direction">Message direction.</param>
        /// <param name="buffer">Message buffer.</param>
        /// <returns>Generated message.</returns>
        public static IBaseMessage UnitMessageByBuffer(MessageDirection direction, byte[] buffer)
        {
            return MessageFactory.SubFactories.Unit.GetMessage(direction, buffer);
        }

        /// <summary>
        /// Forge message from parameters
        /// </summary>
        /// <param name="sParamName">parameter name</param>
        /// <param name="uiUnitId">unit id</param>
        /// <returns>Requested message or exception is thrown</returns>
        public static IBaseMessage UnitReadMessageByParamName(string sParamName, uint uiUnitId)
        {
            IMinorVersion unitVersion = getUnitMessageVersion(uiUnitId);
            return unitVersion.H2UMessages.ReadMessageByParamName(uiUnitId, sParamName);
        }

        public static bool IsParamSupported(string sParamName, int iFwVersion)
        {
            IEnumerable<IUnitParameter> paramsList = SubFactories.Unit.GetMinorVersion(iFwVersion).UnitParameters.ListParameters();
            return paramsList.Any(pe => pe.Name == sParamName);
        }


        /// <summary>
        /// List read parameters for the specific unit
        /// </summary>
        /// <param name="uiUnitId">unit</param>
        /// <returns>list of parameters</returns>
        public static IEnumerable<IUnitParameter> UnitListReadParameters(uint uiUnitId)
        {
            IMinorVersion unitVersion = getUnitMessageVersion(uiUnitId);
            return unitVersion.UnitParameters.ListParameters();
        }

        public static IEnumerable<IUnitParameter> UnitListReadParameters(string sFwVersion)
        {
            IMinorVersion unitVersion = SubFactories.Unit.GetMinorVersion(sFwVersion);
            return unitVersion.UnitParameters.ListParameters();
        }


        /// <summary>
        /// Check input parameter supported
        /// </summary>
        /// <param name="sParamName">input parameter name to check</param>
        /// <param name="uiUnitId">unit identifier</param>
        /// <returns>true if parameter is supported</returns>
        public static bool UnitIsReadParamSupported(string sParamName, uint uiUnitId)
        {
            IMinorVersion unitVersion = getUnitMessageVersion(uiUnitId);
            return unitVersion.UnitParameters.IsParamSupported(sParamName);
        }

        /// <summary>
        /// Forge message from parameters
        /// </summary>
        /// <param name="sParamName">parameter name</param>
        /// <param name="uiUnitId">unit id</param>
        /// <param name="value">new parameter value</param>
        /// <param name="bReloadFromFlash">re-boot the unit</param>
        /// <returns>Requested message or exception is thrown</returns>
        public static IBaseMessage UnitWriteMessageByParamName(string sParamName, uint uiUnitId, Object value, bool bReloadFromFlash)
        {
            IMinorVersion unitVersion = getUnitMessageVersion(uiUnitId);
            return unitVersion.H2UMessages.WriteMessageByParamName(uiUnitId, sParamName, value, bReloadFromFlash);
        }

        /// <summary>
        /// List write parameters for the specific unit
        /// </summary>
        /// <param name="uiUnitId">unit</param>
        /// <returns>list of write parameters</returns>
        public static IEnumerable<IUnitParameter> UnitListWriteParameters(uint uiUnitId)
        {
            IMinorVersion unitVersion = getUnitMessageVersion(uiUnitId);
            return unitVersion.UnitParameters.ListWriteParameters();
        }

        public static IEnumerable<IUnitParameter> UnitListWriteParameters(string sFwVersion)
        {
            IMinorVersion unitVersion = SubFactories.Unit.GetMinorVersion(sFwVersion);
            return unitVersion.UnitParameters.ListWriteParameters();
        }

        /// <summary>
        /// Check input parameter supported
        /// </summary>
        /// <param name="sParamName">input parameter name to check</param>
        /// <param name="uiUnitId">unit identifier</param>
        /// <returns>true if parameter is supported</returns>
        public static bool UnitIsWriteParamSupported(int iFWVersion, string sParamName, uint uiUnitId = 0)
        {
            IMinorVersion version;
            // A unit id of 0 means no unit: the version comes straight from iFWVersion, which is
            // otherwise ignored.
            if (uiUnitId == 0)
            {
                version = SubFactories.Unit.GetMinorVersion(iFWVersion);
            }
            else
            {
                version = getUnitMessageVersion(uiUnitId);
            }
            return version.H2UMessages.UnitParameters.IsWriteParamSupported(sParamName);
        }

        /// <summary>
        /// check whether firmware version is supported
        /// </summary>
        /// <param name="sFwVersion">firmware version to check</param>
        /// <returns>true if version is supported</returns>
        public static bool UnitIsFwSupported(string sFwVersion)
        {
            return MessageFactory.SubFactories.Unit.IsFirmwareSupported(sFwVersion);
        }

        /// <summary>
        /// check whether firmware version is supported
        /// </summary>
        /// <param name="iFwVersion">firmware version to check</param>
        /// <returns>true if version is supported</returns>
        public static bool UnitIsFwSupported(int iFwVersion)
        {
            return MessageFactory.SubFactories.Unit.IsFirmwareSupported(iFwVersion);
        }

        /// <summary>
        /// Extract unit id from the message buffer
        /// </summary>
        /// <param name="buffer">message buffer to ectract id from</param>
        /// <returns>unit id</returns>
        public static uint UnitExtractUnitId(Byte[] buffer)
        {
            return MessageFactory.SubFactories.Unit.ExtractUnitId(buffer);
        }


        /// <summary>
        /// Get supported FW versions
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<String> UnitGetSupportedFWs()
        {
            // Only the firmware list of MAJOR_UNIT_FW_VERSION_2 is returned.
            return MessageFactory.SubFactories.Unit.GetSupportedFWs(MajorVersionType.MAJOR_UNIT_FW_VERSION_2);
        }


        /// <summary>
        /// Get unit fw version
        /// </summary>
        /// <returns></returns>
        public static int UnitGetUnitFwVersion(uint uiUnitId)
        {
            return GetUnitFirmwareVersion(uiUnitId);
        }


        /// <summary>
        /// Extract Command Id
        /// </summary>
        /// <param name="buffer">message buffer to ectract id from</param>
        /// <returns>command id</returns>
        public static int UnitExtractCommandId(Byte[] buffer)
        {
            return MessageFactory.SubFactories.Unit.ExtractCommandId(buffer);
        }

        /// <summary>
        /// Extract data length
        /// </summary>
        /// <param name="buffer">message buffer to ectract id from</param>
        /// <returns data length</returns>
        public static int UnitExtractDataLength(Byte[] buffer)
        {
            return MessageFactory.SubFactories.Unit.ExtractDataLength(buffer);
        }

        /// <summary>
        /// Extract Buffer Length
        /// </summary>
        /// <param name="buffer">message buffer to ectract id from</param>
        /// <returns data length</returns>
        public static int UnitExtractBufferLength(Byte[] buffer)
        {
            return MessageFactory.SubFactories.Unit.ExtractBufferLength(buffer);
        }

        /// <summary>
        /// Extract protocol version
        /// </summary>
        /// <param name="buffer">message buffer to ectract id from</param>
        /// <returns>Protocol version prefix A<0xF0>, B<0xF1> </returns>
        public static string UnitExtractProtocolVersion(Byte[] buffer)
        {
            return MessageFactory.SubFactories.Unit.ExtractVersionPrefix(buffer);
        }

        #endregion

        #region Common methods
        /// <summary>
        /// Get message by type id.
        /// </summary>
        /// <param name="iMsgTypeId">Type id of the message to construct.</param>
        /// <returns>Message implementation received by type Id.</returns>
        /// <exception cref="SOLRINEXProtocolException">Unknown or unsupported message.</exception>
        public static IBaseMessage GetMessage(int iMsgTypeId)
        {
            // Every lookup by id follows the same order: Unit, App, Central, then the bulk id,
            // otherwise an exception.
            MessageFactoryType factoryType = ExtractFactoryType(iMsgTypeId);
            if (factoryType == MessageFactoryType.Unit)
            {
                return MessageFactory.SubFactories.Unit.GetMessage(iMsgTypeId);
            }
            else if (factoryType == MessageFactoryType.App)
            {
                return MessageFactory.SubFactories.App.GetMessage(iMsgTypeId);
            }
            else if (factoryType == MessageFactoryType.Central)
            {
                return MessageFactory.SubFactories.Central.GetMessage(iMsgTypeId);
            }
            else if ((factoryType == MessageFactoryType.Factory) && (iMsgTypeId == FactoryBulkMessage.MESSAGE_TYPE_ID))
            {
                return new FactoryBulkMessage();
            }
            throw new SOLRINEXProtocolException(string.Format("Message Id 0x{0:X8} is undefined.", iMsgTypeId));
        }

        /// <summary>
        /// Get message by type id from buffer.
        /// </summary>
        /// <param name="iMsgTypeId">Type id of the message to construct.</param>
        /// <param name="buffer">Buffer to construct message from.</param>
        /// <returns>Message implementation received by type Id.</returns>
        public static IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer)
        {
            MessageFactoryType factoryType = ExtractFactoryType(iMsgTypeId);
            if (factoryType == MessageFactoryType.Unit)
            {
                return MessageFactory.SubFactories.Unit.GetMessage(iMsgTypeId, buffer);
            }
            else if (factoryType == MessageFactoryType.App)
            {
                return MessageFactory.SubFactories.App.GetMessage(iMsgTypeId, buffer);
            }
            else if (factoryType == MessageFactoryType.Central)
            {
                return MessageFactory.SubFactories.Central.GetMessage(iMsgTypeId, buffer);
            }
            else if ((factoryType == MessageFactoryType.Factory) && (iMsgTypeId == FactoryBulkMessage.MESSAGE_TYPE_ID))
            {
                return new FactoryBulkMessage(buffer);
            }
            // The buffer is passed to the exception so the rejected data stays available to the
            // caller.
            throw new SOLRINEXProtocolException(string.Format("Message Id 0x{0:X8} is undefined.", iMsgTypeId), buffer);
        }

        /// <summary>
        /// Get message size upper bound.
        /// </summary>
        /// <param name="iMsgTypeId">Type id of the message to get size.</param>
        /// <returns>Size of the message with the specified Type id.</returns>
        /// <exception cref="SOLRINEXProtocolException">Unknown or unsupported message.</exception>
        public static int GetMessageMaxSize(int iMsgTypeId)
        {
            MessageFactoryType factoryType = ExtractFactoryType(iMsgTypeId);
            if (factoryType == MessageFactoryType.Unit)
            {
                return MessageFactory.SubFactories.Unit.GetMessageMaxSize(iMsgTypeId);
            }
            else if (factoryType == MessageFactoryType.App)
            {
                return MessageFactory.SubFactories.App.GetMessageMaxSize(iMsgTypeId);
            }
            else if (factoryType == MessageFactoryType.Central)
            {
                return MessageFactory.SubFactories.Central.GetMessageMaxSize(iMsgTypeId);
            }
            else if (factoryType == MessageFactoryType.Factory)
            {
                // Other ids in the Factory range get 1024 here, although GetMessage and
                // GetMessageTypeName reject them.
                if (iMsgTypeId == FactoryBulkMessage.MESSAGE_TYPE_ID)
                {
                    // MSMQ's 4 MB body limit, above the 3984588 bytes MsmqMessageSender fills a bulk to.
                    return 4 * 1024 * 1024;
                }
                else
                {
                    return 1024;
                }
            }
            throw new SOLRINEXProtocolException(string.Format("Message Id 0x{0:X8} is undefined.", iMsgTypeId));
        }

        /// <summary>
        /// Get message type name from type id.
        /// </summary>
        /// <param name="iMsgTypeId">Message type id.</param>
        /// <returns>Message type name.</returns>
        public static string GetMessageTypeName(int iMsgTypeId)
        {
            MessageFactoryType factoryType = ExtractFactoryType(iMsgTypeId);
            if (factoryType == MessageFactoryType.Unit)
            {
                return MessageFactory.SubFactories.Unit.GetMessageTypeName(iMsgTypeId);
            }
            else if (factoryType == MessageFactoryType.App)
            {
                return MessageFactory.SubFactories.App.GetMessageTypeName(iMsgTypeId);
            }
            else if (factoryType == MessageFactoryType.Central)
            {
                return MessageFactory.SubFactories.Central.GetMessageTypeName(iMsgTypeId);
            }
            else if ((factoryType == MessageFactoryType.Factory) && (iMsgTypeId == FactoryBulkMessage.MESSAGE_TYPE_ID))
            {
                return FactoryBulkMessage.MESSAGE_TYPE_NAME;
            }
            throw new SOLRINEXProtocolException(string.Format("Message Id 0x{0:X8} is undefined.", iMsgTypeId));
        }

        /// <summary>
        /// Deserialize message from stream.
        /// </summary>
        /// <param name="iMsgTypeId">Message type id.</param>
        /// <param name="stream">Stream to read message from.</param>
        /// <param name="eSerializationType">Message data protocol version</param>
        /// <returns>Deserialized message.</returns>
        public static IBaseMessage DeserializeMessage(int iMsgTypeId, Stream stream, MessageSerialazationType eSerializationType = MessageSerialazationType.Latest)
        {
            MessageFactoryType factoryType = ExtractFactoryType(iMsgTypeId);
            if (factoryType == MessageFactoryType.Unit)
            {
                return MessageFactory.SubFactories.Unit.DeserializeMessage(iMsgTypeId, stream, eSerializationType);
            }
            else if (factoryType == MessageFactoryType.App)
            {
                return MessageFactory.SubFactories.App.DeserializeMessage(iMsgTypeId, stream, eSerializationType);
            }
            else if (factoryType == MessageFactoryType.Central)
            {
                return MessageFactory.SubFactories.Central.DeserializeMessage(iMsgTypeId, stream, eSerializationType);
            }
            else if ((factoryType == MessageFactoryType.Factory) && (iMsgTypeId == FactoryBulkMessage.MESSAGE_TYPE_ID))
            {
                return s_MessageDeserializer.Deserialize(iMsgTypeId, stream, eSerializationType);
            }
            throw new SOLRINEXProtocolException(string.Format("Message Id 0x{0:X8} is undefined.", iMsgTypeId));
        }

        /// <summary>
        /// Message factory to process messages (for MSMQWrapper)
        /// </summary>
        /// <param name="stream">Stream to deserialize message from</param>
        /// <returns>Deserialized message</returns>
        public static IBaseMessage DeserializeMessage(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            // At least 4 bytes are needed for the Int32 type id read below.
            if (stream.Length < 4 || !stream.CanRead)
                throw new ArgumentException("Invalid or unreadable stream.", "stream");

            // Return stream position after reading message type
            long iCurrentPos = stream.Position;
            // The reader is not disposed, because disposing a BinaryReader also closes the stream
            // that the sub-factory still has to read.
            BinaryReader br = new BinaryReader(stream);
            int iMsgTypeId = br.ReadInt32();
            // Seek back to message start
            stream.Position = iCurrentPos;

            MessageFactoryType factoryType = ExtractFactoryType(iMsgTypeId);
            if (factoryType == MessageFactoryType.Unit)
            {
                return MessageFactory.SubFactories.Unit.DeserializeMessage(stream);
            }
            else if (factoryType == MessageFactoryType.App)
            {
                return MessageFactory.SubFactories.App.DeserializeMessage(stream);
            }
            else if (factoryType == MessageFactoryType.Central)
            {
                return MessageFactory.SubFactories.Central.DeserializeMessage(stream);
            }
            else if ((factoryType == MessageFactoryType.Factory) && (iMsgTypeId == FactoryBulkMessage.MESSAGE_TYPE_ID))
            {
                return s_MessageDeserializer.Deserialize(stream);
            }
            throw new SOLRINEXProtocolException(string.Format("Message Id 0x{0:X8} is undefined.", iMsgTypeId));
        }

        #endregion

        #region Properties

        /// <summary>
        /// MSMQ message wrapper.
        /// </summary>
        public static IMSMQMessageWrapper MSMQWrapper { get; private set; }

        /// <summary>
        /// Factory type.
        /// </summary>
        public static MessageFactoryType FactoryType
        {
            get { return MessageFactoryType.Factory; }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Extract factory id from message type id.
        /// </summary>
        /// <param name="iMsgTypeId">Message type id.</param>
        /// <returns>Extracted factory part of Type Id</returns>
        public static ushort ExtractFactoryId(int iMsgTypeId)
        {
            // The factory type sits in bits 28 to 30, e.g. 0x60000001 gives 6.
            return (ushort)((int)ExtractFactoryType(iMsgTypeId) >> 28);
        }

        /// <summary>
        /// Extract factory type from message type id.
        /// </summary>
        /// <param name="iMsgTypeId">Message type id.</param>
        /// <returns>Extracted factory type part of Type Id.</returns>
        public static MessageFactoryType ExtractFactoryType(int iMsgTypeId)
        {
            // Only bits 28 to 30 are kept. Example: 0x60000001 & 0x70000000 = 0x60000000. The sign
            // bit and the low 28 bits do not affect routing.
            return (MessageFactoryType)(iMsgTypeId & 0x70000000);
        }

        /// <summary>
        /// When null, the "CoreDB" connection string from the config file is used.
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// When true, every lookup goes to the database, but the result is still written into the
        /// cache.
        /// </summary>
        public static bool NoCache { get; set; }

        #endregion

        #region Helper methods
        private static IMinorVersion getUnitMessageVersion(uint uiUnitId)
        {
            int uiProtocolVersion = GetUnitFirmwareVersion(uiUnitId);
            var unitVer = MessageFactory.SubFactories.Unit.GetMinorVersion(uiProtocolVersion);
            return unitVer;
        }

        public static int GetUnitFirmwareVersion(uint uiUnitId, bool bIgnoreCache = false)
        {
            // The expiry check runs before the read, so a stale cache is cleared first.
            CheckCacheValidity();
            int iFirmwareVersion = GetFirmwareVersionFromCache(uiUnitId);
            // The value -1 from the cache stands for a miss; the database is also queried when
            // NoCache or bIgnoreCache is set.
            if (true == NoCache || bIgnoreCache || (-1 == iFirmwareVersion))
            {
                // The unit id is cast to int for the procedure, so ids above int.MaxValue turn
                // negative.
                var queryParams = new Dictionary<string, object> { { "UnitId", (int)uiUnitId } };

                var dalMng = new DalMng(ConnectionString ?? ConfigurationManager.ConnectionStrings["CoreDB"].ConnectionString);
                DataTable dt = dalMng.ExecuteProcedure("spGetFirmwareVersionByUnitId", queryParams);

                // If no row comes back, the unit is unknown; if a row comes back with a null,
                // empty or non-numeric version, NoFirmwareException is thrown. Nothing is cached
                // in either case.
                if (dt.Rows.Count == 0)
                    throw new UnknownUnitException(uiUnitId);

                object firmwareVersion = dt.Rows[0]["FirmWareVersion"];
                string sFirmwareVersion = firmwareVersion == DBNull.Value ? null : firmwareVersion.ToString();
                if (String.IsNullOrEmpty(sFirmwareVersion) || false == Int32.TryParse(sFirmwareVersion, out iFirmwareVersion))
                {
                    throw new NoFirmwareException(uiUnitId);
                }

                // Overwrites any existing entry, so a forced read also refreshes the cache.
                AddUnitFirmwareVersionToCache(uiUnitId, iFirmwareVersion);
            }

            return iFirmwareVersion;
        }

        private static void AddUnitFirmwareVersionToCache(uint uiUnitId, int iProtocolVersion)
        {
            UnitFirmwareCache[uiUnitId] = iProtocolVersion;
        }

        private static int GetFirmwareVersionFromCache(uint uiUnitId)
        {
            int iFirmwareVersion;
            if (UnitFirmwareCache.TryGetValue(uiUnitId, out iFirmwareVersion))
            {
                return iFirmwareVersion;
            }
            // Firmware versions are taken to be non-negative, so -1 can mark a miss.
            return -1;
        }

        /// <summary>
        /// Check whether cache is valid - dump it after CACHE_VALID_HOURS and re-request necessary data.
        /// </summary>
        private static void CheckCacheValidity()
        {
            TimeSpan tsTimeSinceLastCacheUpdate = DateTime.Now - CacheUpdateTime;
            // The check is done without the lock first and repeated inside it, so only one thread
            // clears the cache when it expires. Reads that run at the same moment may still see
            // entries or miss them.
            if (tsTimeSinceLastCacheUpdate.TotalHours >= CACHE_VALID_HOURS)
            {
                lock (Lock)
                {
                    if ((DateTime.Now - CacheUpdateTime).TotalHours >= CACHE_VALID_HOURS)
                    {
                        UnitFirmwareCache.Clear();
                        CacheUpdateTime = DateTime.Now;
                    }
                }
            }
        }

        #endregion
    }
}
