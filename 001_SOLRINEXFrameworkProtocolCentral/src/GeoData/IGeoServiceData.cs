/*
 * XML-serializable geo payload that holds a location as two integer properties.
 */
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.GeoData
{
    public interface IGeoServiceData : IXmlSerializable
    {
        int LocationMult100KLat { get; set; }
        int LocationMult100KLong { get; set; }
    }
}
