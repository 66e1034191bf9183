/*
 * Extension that serializes any object to JSON with Json.NET, collecting serialization errors
 * instead of throwing them. Each error is marked handled so serialization goes on past the failing
 * member; if any occurred, the result is parsed back and a warning object listing the exceptions
 * is attached under a fixed field name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Solrinex.Infrastructure.Logging.Sending
{
    public static class Utils
    {
        public const string SerializationExceptionsFieldName = "__solrinexSerializationWarning";

        public static string ToJsonString(this object data, Formatting formatting = Formatting.None, JsonSerializerSettings jsonSerializerSettings = null)
        {
            var serializationExceptions = new List<Exception>();

            // Without caller settings, a reference loop counts as an error, so it is caught and
            // reported. Caller-supplied settings have their Error handler replaced by this one.
            jsonSerializerSettings = jsonSerializerSettings ?? new JsonSerializerSettings {ReferenceLoopHandling = ReferenceLoopHandling.Error};
            jsonSerializerSettings.Error = (sender, args) =>
            {
                serializationExceptions.Add(args.ErrorContext.Error);
                args.ErrorContext.Handled = true;
            };

            var jsonResult = JsonConvert.SerializeObject(data, formatting, jsonSerializerSettings);

            if (serializationExceptions.Any())
            {
                // Add exceptions to the output, to notify about the issue
                var exceptionJson = new
                {
                    Description = "ATTENTION LOG READER! Application performance may be affected! Exceptions occurred during serialization of provided log data. Please see the serialization exceptions list and deal with them ASAP to have better log entries and performance",
                    SerializationExceptions = serializationExceptions
                };

                // Data that does not serialize to a JSON object (an array or a primitive) is
                // wrapped in an object so the warnings can be attached.
                var jsonToken = JToken.Parse(jsonResult);
                // Example: if the data serializes to [1,2], the output becomes an object with
                // "Data": [1,2] plus the warning field.
                var jsonObject = jsonToken as JObject ?? new JObject { { "Data", jsonToken } };
                var exceptionsJsonObject = JObject.FromObject(exceptionJson);

                // JObject.Add throws if the serialized object already has a property with this
                // name.
                jsonObject.Add(SerializationExceptionsFieldName, exceptionsJsonObject);

                // Re-serializes with the caller's formatting, so indented output stays indented.
                jsonResult = jsonObject.ToString(formatting);
            }

            return jsonResult;
        }
    }
}
