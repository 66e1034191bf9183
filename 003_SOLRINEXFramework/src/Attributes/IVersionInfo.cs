/*
 * Describes version metadata as four settable strings: Version, VersionDate, Name and Remarks.
 */
namespace SOLRINEX.Framework.Attributes
{
    internal interface IVersionInfo
    {
        string Version { get; set; }
        string VersionDate { get; set; }
        string Name { get; set; }
        string Remarks { get; set; }
    }
}
