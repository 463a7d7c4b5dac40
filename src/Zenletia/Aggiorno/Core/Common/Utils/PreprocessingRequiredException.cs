/*
 * Declares a serializable exception type that adds no state or behavior of its own, so callers can
 * catch this condition apart from other Exception types.
 */
using System;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
    [Serializable]
    public class PreprocessingRequiredException : Exception
    {
        public PreprocessingRequiredException()
        { }
        public PreprocessingRequiredException(string message)
            : base(message)
        { }
        public PreprocessingRequiredException(string message, Exception innerException)
            : base(message, innerException)
        { }
        /// <summary>
        /// Used during deserialization: the runtime rebuilds the message, inner exception and stack
        /// data from SerializationInfo through this constructor.
        /// </summary>
        public PreprocessingRequiredException(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
