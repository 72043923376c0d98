using System;

namespace VelleRex.Model
{
    /// <summary>
    /// Raised by InstrumentFactory when no instrument could be connected; the cause, if any, is
    /// the inner exception.
    /// </summary>
    [Serializable]
    public class NoConnectionException : Exception
    {
        public NoConnectionException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
