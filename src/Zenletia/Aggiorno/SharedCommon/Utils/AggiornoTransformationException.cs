/*
 * Declares a serializable exception that holds only what the base Exception holds, giving catch
 * blocks a distinct type to filter on.
 */
using System;

namespace Zenletia.Aggiorno.SharedCommon.Utils
{
    [Serializable]
    public class AggiornoTransformationException : Exception
    {
        public AggiornoTransformationException()
        { }
        public AggiornoTransformationException(string message)
            : base(message)
        { }
        /// <summary>
        /// Wraps the causing exception as InnerException, so its type and stack trace stay
        /// available to handlers and logs.
        /// </summary>
        public AggiornoTransformationException(string message, Exception innerException)
            : base(message, innerException)
        { }
        /// <summary>
        /// Deserialization constructor that restores the base Exception fields from
        /// SerializationInfo.
        /// </summary>
        public AggiornoTransformationException(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
