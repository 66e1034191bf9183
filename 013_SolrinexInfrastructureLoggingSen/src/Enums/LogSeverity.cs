namespace Solrinex.Infrastructure.Logging.Sending.Enums
{
    /// <summary>
    /// Order matters: lower values are more severe, running from Critical at 0 to Debug at 4.
    /// </summary>
    public enum LogSeverity
    {
        //Mapping to .net5 severities(https://docs.microsoft.com/en-us/dotnet/api/microsoft.extensions.logging.loglevel?view=dotnet-plat-ext-5.0):
        //Critical = Critical
        //Error = Error
        //Warning = Warning
        //Info = Information
        //Debug = Debug

        Critical,
        Error,
        Warning,
        Info,
        Debug
    }
}
