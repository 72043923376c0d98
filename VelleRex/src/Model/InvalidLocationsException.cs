/*
 * Exception type for invalid locations, offering the usual message and inner-exception
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace VelleRex.Model
{
    [Serializable]
    public class InvalidLocationsException : Exception
    {
        public InvalidLocationsException()
        {
        }

        public InvalidLocationsException(string message) : base(message)
        {
        }

        public InvalidLocationsException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor that the Serializable attribute relies on to restore base
        /// Exception state.
        /// </summary>
        protected InvalidLocationsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
