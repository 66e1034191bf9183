/*
 * Describes one unit parameter: its ParameterType, the ParameterSecurityLevel it needs,
 * StartAddress, Name, whether it is writable, a MinValue to MaxValue range and a MaxByteCount.
 * IsValid, ActualByteCount and ToBuffer take the value as object, so each implementation checks
 * its type at run time.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Parameters
{
    public interface IUnitParameter
    {
        ParameterType ParamType { get; }
        ParameterSecurityLevel SecurityLevel { get; }
        int StartAddress { get; }
        string Name { get; }
        bool IsWritable { get; }
        /// <summary>
        /// Long bounds hold every integer ParameterType, for example UInt up to 4,294,967,295, and
        /// Long's own full range.
        /// </summary>
        long MinValue { get; }
        long MaxValue { get; }
        short MaxByteCount { get; }

        bool IsValid(object oValue);
        short ActualByteCount(object oValue);
        byte[] ToBuffer(object oValue);
    }
}
