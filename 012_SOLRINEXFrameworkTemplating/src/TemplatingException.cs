/*
 * Carries rendering failures; Templater wraps each caught error in it, keeping the cause inside.
 */
namespace SOLRINEX.Framework.Templating
{
    using System;

    public class TemplatingException : Exception
    {
        public TemplatingException(string message = null, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
