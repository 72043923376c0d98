/*
 * Defines a serializable exception that carries an optional message and inner exception; the
 * protected constructor rebuilds it from serialization data through the base Exception
 * constructor.
 */
using System;

namespace VelleRex.Model
{
    [Serializable]
    public class InvalidConfiguration : Exception
    {
        public InvalidConfiguration() { }
        public InvalidConfiguration(string message) : base(message) { }
        public InvalidConfiguration(string message, Exception inner) : base(message, inner) { }
        protected InvalidConfiguration(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
