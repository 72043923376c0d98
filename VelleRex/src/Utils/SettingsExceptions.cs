/*
 * Exception types for invalid settings and for a missing setting. Both offer the standard
 * constructor set: empty, message only, message with inner exception, and the serialization
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace VelleRex.Utils
{
    [Serializable]
    public class InvalidSettingsException : Exception
    {
        public InvalidSettingsException()
        {
        }

        public InvalidSettingsException(string message) : base(message)
        {
        }

        public InvalidSettingsException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Called by runtime serialization; together with the [Serializable] attribute it lets the
        /// exception be rebuilt from SerializationInfo.
        /// </summary>
        protected InvalidSettingsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class SettingNotFoundException : Exception
    {
        public SettingNotFoundException()
        {
        }

        public SettingNotFoundException(string message) : base(message)
        {
        }

        public SettingNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        protected SettingNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
