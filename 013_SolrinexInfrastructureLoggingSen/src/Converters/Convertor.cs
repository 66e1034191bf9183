/*
 * Abstract base for one-way conversion of a TFrom value into a TTo value.
 */
namespace Solrinex.Infrastructure.Logging.Sending.Converters
{
    public abstract class Convertor<TFrom, TTo>
    {
        public abstract TTo Convert(TFrom from);
    }
}
