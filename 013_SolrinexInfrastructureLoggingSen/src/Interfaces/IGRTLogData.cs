/*
 * Payload contracts: the message, exception and property map held in each entry's Data. Separate
 * field sets cover a routing and filter key, WCF calls and web requests. These sets do not extend
 * ISolrinexLogData, so a payload type must implement them in addition.
 */
using System;
using System.Collections.Generic;

namespace Solrinex.Infrastructure.Logging.Sending.Interfaces
{
    public interface ISolrinexLogData
    {
        string Message { get; set; }

        Exception Exception { get; set; }

        Dictionary<string, string> AdditionalProperties { get; set; }
    }

    public interface ISolrinexLogMessageData
    {
        string RoutingKey { get; set; }
        string FilterKey { get; set; }
    }

    public interface ISolrinexLogWcfData
    {
        string ServiceName { get; set; }
        string ServiceMethod { get; set; }
        string Client { get; set; }
        string Url { get; set; }
    }

    public interface ISolrinexLogWebData
    {
        string UserId { get; set; }
        string Username { get; set; }
        string Ip { get; set; }
        string RequestUrl { get; set; }
        string UserAgent { get; set; }
    }
}
