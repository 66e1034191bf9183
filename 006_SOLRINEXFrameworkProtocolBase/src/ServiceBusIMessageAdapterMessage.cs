using Solrinex.Infrastructure.Message;

namespace SOLRINEX.Framework.Protocol.Base;

/// <summary>
/// ServiceBus消息适配层统一消息
/// </summary>
public record ServiceBusIMessageAdapterMessage<TServiceBusMessage> : IMessage
{
    /// <summary>
    /// 请求ID标识
    /// </summary>
    public string? CorrelationId { get; set; }
    
    /// <summary>
    /// 路由Key
    /// </summary>
    public string RoutingKey { get; set; } = typeof(TServiceBusMessage).FullName;

    /// <summary>
    /// 消息体
    /// </summary>
    public TServiceBusMessage Message { get; set; }

    /// <summary>
    /// 默认构造
    /// </summary>
    public ServiceBusIMessageAdapterMessage()
    {
    }

    /// <summary>
    /// 内容构造
    /// </summary>
    public ServiceBusIMessageAdapterMessage(TServiceBusMessage message)
    {
        // RoutingKey still holds the full name of TServiceBusMessage, not the runtime type of the
        // passed message; a null message is stored unchecked.
        Message = message;
    }
}
