/*
 * Logs device traffic as LoggedMessage records, which a BulkStorageManager queues for SQL bulk
 * storage through the "TrafficLog" connection string. AddMessage records a parsed message and
 * derives its direction, type, timestamp and unit id. AddIndecipherableMessage records raw bytes
 * and recovers a unit id only on a best-effort basis. Each record becomes a typed data-table row
 * through FillLoggedMessageRow. Disposal disposes the storage manager.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.BulkStorage;
using JetBrains.Annotations;

namespace SOLRINEX.Framework.Protocol.Factory.TrafficLog
{
    public class LoggedMessage
    {
        public DateTime ServerTimeUTC { get; set; }

        public Int32 ServerID { get; set; }

        /// <summary>
        /// Holds the first four address bytes read by BitConverter in machine byte order; for an
        /// IPv6 address only those first four of sixteen bytes are kept.
        /// </summary>
        public Int32 DeviceIP { get; set; }

        public Int32 DevicePort { get; set; }

        /// <summary>
        /// Callers' Int32 sizes are cast without a range check, so 40000 is stored as -25536.
        /// </summary>
        public Int16 OriginalPayloadSize { get; set; }

        public Boolean Outbound { get; set; }

        public Int32 MessageType { get; set; }

        public DateTime? MessageTimeUTC { get; set; }

        /// <summary>
        /// Null means no unit is known, and the UnitID column is then left unset.
        /// </summary>
        public Int32? UnitID { get; set; }

        public Byte[] Payload { get; set; }
    }

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class TrafficLog : Disposable
    {
        private Int32 ServerID { get; set; }

        private BulkStorageManager<LoggedMessage> BulkStorageManager { get; set; }

        public TrafficLog(Int32 serverID)
        {
            System.Diagnostics.Contracts.Contract.Requires(serverID > 0);

            // The ConnectionStrings indexer returns null for a missing "TrafficLog" entry, and
            // reading ConnectionString on it then throws.
            var storage = new SqlBulkStorage<LoggedMessage>(
                ConfigurationManager.ConnectionStrings["TrafficLog"].ConnectionString,
                () => new TrafficLogDataSet.LoggedMessagesDataTable(),
                (table, loggedMessage) =>
                    {
                        // Each queued LoggedMessage becomes a new typed row filled by
                        // FillLoggedMessageRow.
                        var newRow = ((TrafficLogDataSet.LoggedMessagesDataTable)table).NewLoggedMessagesRow();
                        FillLoggedMessageRow(loggedMessage, newRow);
                        return newRow;
                    }
            );
            this.ServerID = serverID;
            BulkStorageManager = new BulkStorageManager<LoggedMessage>(storage, "TrafficLog");
        }

        public void AddMessage(IPEndPoint remoteEndpoint, IBaseMessage message, Int32 originalPayloadSize,
            Int32? unitID = null)
        {
            System.Diagnostics.Contracts.Contract.Requires(remoteEndpoint != null);
            System.Diagnostics.Contracts.Contract.Requires(message != null);
            System.Diagnostics.Contracts.Contract.Requires(originalPayloadSize > 0);
            // Payloads larger than 2000 bytes are excluded by contract.
            System.Diagnostics.Contracts.Contract.Requires(message.Buffer.Length <= 2000);

            // An explicit unitID takes precedence and the message's own UnitId is the fallback;
            // zero counts as absent. Example: passing 0 for a unit message with UnitId 123456
            // turns 0 into null here, and the else branch below then records 123456.
            if (!unitID.HasValue && message is IBaseUnitMessage)
                unitID = (Int32)(message as IBaseUnitMessage).UnitId;

            if (unitID == 0 && unitID != null)
                unitID = null;

            // Outbound is true when the message implements IH2UMessage. MessageTimeUTC is set only
            // for ITimeStampMessage, with the timestamp converted to UTC.
            var loggedMessage = new LoggedMessage
            {
                ServerTimeUTC = DateTime.UtcNow,
                ServerID = ServerID,
                DeviceIP = BitConverter.ToInt32(remoteEndpoint.Address.GetAddressBytes(), 0),
                DevicePort = remoteEndpoint.Port,
                OriginalPayloadSize = (Int16)originalPayloadSize,                
                Outbound = message is IH2UMessage,
                MessageType = message.MessageTypeId,                
                MessageTimeUTC = message is ITimeStampMessage ? (DateTime?)(message as ITimeStampMessage).TimeStamp.ToUniversalTime() : null,
                Payload = message.Buffer.ToArray()
            };
            if (unitID != null)
            {
                loggedMessage.UnitID = unitID.Value;
            }
            else
            {
                if (message is IBaseUnitMessage)
                {
                    var messageId = message as IBaseUnitMessage;
                    if (messageId.UnitId != 0)
                    {
                        loggedMessage.UnitID = (Int32) messageId.UnitId;
                    }
                }
            }

            // Only queues the record; the manager performs the database write.
            BulkStorageManager.AddItem(loggedMessage);
        }

        public void AddIndecipherableMessage(IPEndPoint remoteEndpoint, Byte[] message, Int32 originalPayloadSize)
        {
            System.Diagnostics.Contracts.Contract.Requires(remoteEndpoint != null);
            System.Diagnostics.Contracts.Contract.Requires(message != null);
            System.Diagnostics.Contracts.Contract.Requires(originalPayloadSize >= 0);
            System.Diagnostics.Contracts.Contract.Requires(message.Length <= 2000);

            // Extraction is best effort: any exception is swallowed, and an id outside
            // 100000–999999 (e.g. 42) is dropped to null.
            Int32? unitID = null;
            try
            {
                unitID = (Int32)MessageFactory.UnitExtractUnitId(message);
                if (unitID < 100000 || unitID > 999999) unitID = null;
            }
            catch
            {
            }

            // MessageType stays 0 and MessageTimeUTC stays null. Payload keeps the caller's array
            // reference, so later changes to that array affect the queued record.
            var loggedMessage = new LoggedMessage
            {
                ServerTimeUTC = DateTime.UtcNow,
                ServerID = ServerID,
                DeviceIP = BitConverter.ToInt32(remoteEndpoint.Address.GetAddressBytes(), 0),
                DevicePort = remoteEndpoint.Port,
                OriginalPayloadSize = (Int16)originalPayloadSize,                
                Outbound = false,                
                UnitID = unitID,
                Payload = message
            };

            BulkStorageManager.AddItem(loggedMessage);
        }

        /// <summary>
        /// Nullable values are written only when present; otherwise those columns keep the row's
        /// default.
        /// </summary>
        public static void FillLoggedMessageRow(LoggedMessage message, TrafficLogDataSet.LoggedMessagesRow row)
        {
            row.ServerTimeUTC = message.ServerTimeUTC;
            row.ServerID = message.ServerID;
            row.DeviceIP = message.DeviceIP;
            row.DevicePort = message.DevicePort;
            row.OriginalPayloadSize = message.OriginalPayloadSize;
            row.Outbound = message.Outbound;
            row.MessageType = message.MessageType;
            row.Payload = message.Payload;
            if (message.MessageTimeUTC.HasValue) row.MessageTimeUTC = message.MessageTimeUTC.Value;
            if (message.UnitID.HasValue) row.UnitID = message.UnitID.Value;
        }

        #region Overrides of Disposable

        protected override void Dispose(Boolean disposing)
        {
            // Only the storage manager is released, and only on explicit disposal.
            if (disposing) BulkStorageManager.TryDispose();
        }

        #endregion
    }
}
