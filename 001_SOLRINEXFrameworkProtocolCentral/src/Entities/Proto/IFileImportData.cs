/*
 * Carries what a file import needs: which FileImportType to load, the file path, the OuId and
 * UserId, whether units are metric, a culture name and the upload time, along with the
 * TriggerSource that raised it.
 */
using System;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;


namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto
{
    public enum FileImportType
    {
        Landmark,
        Dispatch,
        VehicleMaintenance,
        FuelCard
    }
    public interface IFileImportData
    {
        TriggerSource TriggerSource { get; set; }
        FileImportType Type { get; set; }
        string FilePath { get; set; }
        int OuId { get; set; }
        int UserId { get; set; }
        bool IsMetric { get; set; }
        string Culture { get; set; }
        DateTime UploadTime { get; set; }
    }
}
