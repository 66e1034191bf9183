/*
 * Builds and parses a service registration message. Its fixed fields are a space-padded queue
 * name, an active flag and an action byte. A variable-length buffer follows them and holds the
 * subscriptions packed as an AppBulkMessage. One constructor fills the fields from values and
 * serializes them; the other declares the same layout and reads a received byte array into it.
 * Each private setter writes its field and then calls FieldsToBuffer, so the bytes stay in step.
 * ReadXml and WriteXml carry the same values as attributes of a ServiceRegistration element, with
 * the subscriptions nested as a bulk message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using JetBrains.Annotations;

using SOLRINEX.Framework.Protocol.App.Messages.General;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Service;
using Action = SOLRINEX.Framework.Protocol.App.Interface.Messages.Service.Action;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;


namespace SOLRINEX.Framework.Protocol.App.Messages.Service
{
    public class ServiceRegistrationMessage : BaseServiceMessage, IServiceRegistrationMessage
    {
        #region Constructors

        /// <summary>
        /// Uses empty names and queue, no subscription list, active, and the default Register
        /// action.
        /// </summary>
        public ServiceRegistrationMessage()
            : this(String.Empty, String.Empty, String.Empty, (IEnumerable<IServiceSubscriptionMessage>)null, true)
        { }

        public ServiceRegistrationMessage([NotNull]string sServiceName, [NotNull]string sMachineName, [NotNull]string sQueueName, IEnumerable<IServiceSubscriptionMessage> subscriptions, bool bIsActive, Action action = Action.Register)
            : base(ServiceCategoryMessages.Messages.ServiceRegistration, sServiceName, sMachineName)
        {
            // The queue name is right-padded with spaces to the field size so it fills its fixed
            // slot; PadRight leaves a longer name as it is.
            AddField(new MessageFieldString(SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Name, SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Size, sQueueName.PadRight((int)SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Size), false));
            AddField(new MessageFieldBool(SOLRINEX.Framework.Protocol.App.Message.Fields.IsActive.Name, bIsActive));
            AddField(new MessageFieldByte(SOLRINEX.Framework.Protocol.App.Message.Fields.Action.Name, (byte)action));

            var appBulk = new AppBulkMessage(subscriptions);
            // All subscriptions go into one bulk buffer, stored as the variable-length part after
            // the fixed fields.
            AddVariableLengthField(new MessageFieldBuffer(SOLRINEX.Framework.Protocol.App.Message.Fields.MessageSubscriptions.Name, appBulk.Buffer, 0));
            
            // Writes every field just added into the message bytes; without it the buffer would
            // not hold these values.
            FieldsToBuffer();
        }

        public ServiceRegistrationMessage([NotNull]byte[] byarrBuffer)
            :base(ServiceCategoryMessages.Messages.ServiceRegistration, byarrBuffer)
        {
            // Declares the same fields in the same order as the value constructor, but without
            // values, so BufferToFields can slice the incoming bytes to match.
            AddField(new MessageFieldString(SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Name, SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Size, SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Size));
            AddField(new MessageFieldBool(SOLRINEX.Framework.Protocol.App.Message.Fields.IsActive.Name));
            AddField(new MessageFieldByte(SOLRINEX.Framework.Protocol.App.Message.Fields.Action, 0));
            // Everything past the fixed part is taken as subscription data, e.g. a 300-byte buffer
            // with a ConstantSize of 120 leaves 180 bytes.
            int nDataSize = byarrBuffer.Length - ConstantSize;
            AddVariableLengthField(new MessageFieldBuffer(SOLRINEX.Framework.Protocol.App.Message.Fields.MessageSubscriptions.Name, nDataSize));
            
            // Must run after all fields are declared, since it fills them from the bytes in
            // declaration order.
            BufferToFields();
        }
        
        #endregion

        #region Props

        public string QueueName
        {
            // Trim strips the padding added on write, so a stored "abc" plus spaces reads back as
            // "abc".
            get { return ((string)this[SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Name].GetValue()).Trim(); }
            private set
            {
                ((MessageFieldString)this[SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Name]).SetValue(
                    value.PadRight((int)SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Size), false);
                FieldsToBuffer();
            }
        }

        public bool IsActive
        {
            get {
                return  (bool)this[SOLRINEX.Framework.Protocol.App.Message.Fields.IsActive.Name].GetValue();
            }
            private set {
                ((MessageFieldBool)this[SOLRINEX.Framework.Protocol.App.Message.Fields.IsActive.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public Action Action
        {
            get
            {
                return (Action) this[SOLRINEX.Framework.Protocol.App.Message.Fields.Action.Name].GetValue();
            }
            private set
            {
                ((MessageFieldByte) this[SOLRINEX.Framework.Protocol.App.Message.Fields.Action.Name]).SetValue((byte) value);
                FieldsToBuffer();
            }
        }

        public List<IServiceSubscriptionMessage> Subscriptions
        {
            get
            {
                // Each read decodes the buffer into a new list, so changes to the returned list
                // are not written back; assign through the setter instead.
                AppBulkMessage appbulk = new AppBulkMessage((byte[])this[SOLRINEX.Framework.Protocol.App.Message.Fields.MessageSubscriptions.Name].GetValue());
                return appbulk.Cast<IServiceSubscriptionMessage>().ToList();
            }
            private set
            {
                AppBulkMessage appbulk = new AppBulkMessage(value);
                ((MessageFieldBuffer)this[SOLRINEX.Framework.Protocol.App.Message.Fields.MessageSubscriptions.Name]).SetValue(appbulk.Buffer);
                FieldsToBuffer();
            }
        }
         
        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // After the base part is read, moves to this message's own element, whose attributes
            // the next lines read.
            reader.ReadToElement(ServiceCategoryMessages.Messages.ServiceRegistration.Name);
            QueueName = reader.GetAttribute(SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Name);
            // Boolean.Parse throws if the attribute is missing or is not "True" or "False".
            IsActive = Boolean.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.App.Message.Fields.IsActive.Name));
            // Accepts the enum name that WriteXml writes, such as "Register".
            Action = (Action)Enum.Parse(typeof(Action), reader.GetAttribute(SOLRINEX.Framework.Protocol.App.Message.Fields.Action.Name));
            IBulkMessage bulkMessage = new AppBulkMessage();
            bulkMessage.ReadXml(reader);
            // Assigning through the property re-packs the list and refreshes the message bytes.
            Subscriptions = bulkMessage.Cast<IServiceSubscriptionMessage>().ToList();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(ServiceCategoryMessages.Messages.ServiceRegistration.Name);
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.App.Message.Fields.QueueName.Name, QueueName);
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.App.Message.Fields.IsActive.Name, IsActive.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.App.Message.Fields.Action.Name, Action.ToString());
            IBulkMessage bulkMessage = new AppBulkMessage(Subscriptions);
            bulkMessage.WriteXml(writer);
            writer.WriteEndElement();
        }

        public override string GetNameExtension()
        {
            // E.g. base extension "S/M", action Register, queue "q1" and two subscriptions give
            // "S/M/Register/q1(2)"; the count decodes the subscription buffer.
            return String.Format("{0}/{1}/{2}({3})", base.GetNameExtension(), Action, QueueName, Subscriptions.Count);
        }
        #endregion
    }
}
