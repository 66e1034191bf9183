/*
 * Shared names for the message exchange, its type and the tag separator.
 */
namespace Solrinex.Infrastructure.Logging.Sending
{
    public static class Constants
    {
        public const string ExchangeName = "obvaria.infrastructure.logging";
        public const string ExchangeType = "topic";
        public const string TagsSeparator = ",";
    }
}
