/*
 * Base class for the message data types here, holding when a message was created and when it was
 * received. Each time is kept in two forms: the ProtoDateTime wrappers are the protobuf members
 * and hidden from XML, while the DateTime properties convert through them and serialize as XML
 * attributes. RoutingKey and IsValid give defaults that subclasses override.
 */
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using JetBrains.Annotations;
using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Proto
{
	[ProtoContract]
	public class AppData : IProtoMessage<AppData>, IAppData
	{
		private ProtoDateTime messageTimeWrapper;
		[ProtoMember(1), XmlIgnore]
		public ProtoDateTime MessageTimeWrapper { get { return messageTimeWrapper; } set { messageTimeWrapper = value; } }

		private ProtoDateTime messageReceiveTimeWrapper;
		[ProtoMember(2), XmlIgnore]
		public ProtoDateTime MessageReceiveTimeWrapper { get { return messageReceiveTimeWrapper; } set { messageReceiveTimeWrapper = value; } }

		public AppData()
		{ }

		public AppData(IAppData data)
		{
			MessageTime = data.MessageTime;
			MessageReceiveTime = data.MessageReceiveTime;
		}

		[XmlAttribute]
		public DateTime MessageTime
		{
			get { return MessageTimeWrapper; }
			set { MessageTimeWrapper = value; }
		}

		[XmlAttribute]
		public DateTime MessageReceiveTime
		{
			get { return MessageReceiveTimeWrapper; }
			set { MessageReceiveTimeWrapper = value; }
		}

		[NotNull]
		public override string ToString()
		{
			var res = string.Format("MessageTime: {0}, MessageReceiveTime: {1}, ", MessageTime, MessageReceiveTime);
			Contract.Ensures(res != null);
			return res;
		}

		public virtual int RoutingKey { get { return 0; } }
		/// <summary>
		/// The base message is invalid until a subclass supplies its own rule.
		/// </summary>
		public virtual bool IsValid { get { return false; } }
	}
}
