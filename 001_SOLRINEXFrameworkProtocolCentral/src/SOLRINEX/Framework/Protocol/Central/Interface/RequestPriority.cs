using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;
using System.CodeDom.Compiler;
using System.Diagnostics.Contracts;
using System.ServiceModel;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface
{
    /// <summary>
    /// Geocoding priority (controls the level of information returned)
    /// </summary>
    [PublicAPI]
    public enum RequestPriority
    {
        /// <summary>
        /// Lossy - will only return the country name
        /// </summary>
        Low = 100,
        /// <summary>
        /// Medium - will drop house number, front area and back areas
        /// </summary>
        Medium = 200,
        /// <summary>
        /// High - full address information
        /// </summary>
        High = 300,
    }
}
