using System;

namespace Elmah
{
    /// <summary>
    ///     Carries the text of a health monitoring event to ELMAH.
    /// </summary>
    public class HealthEventException : Exception
    {
        public HealthEventException(string message) : base(message)
        {
        }
    }
}
