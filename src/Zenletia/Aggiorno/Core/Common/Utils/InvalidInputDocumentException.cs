/*
 * An exception type that can be serialized, whose constructors pass an optional message, inner
 * exception or serialized state to the base Exception and add no fields.
 */
using System;
using System.Runtime.Serialization;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
    [Serializable]
    public class InvalidInputDocumentException : Exception
    {
        public InvalidInputDocumentException()
        {
        }

        public InvalidInputDocumentException(string message)
            : base(message)
        {
        }

        public InvalidInputDocumentException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used when a serialized exception is read back; the base constructor restores the message
        /// and inner exception from the stored data.
        /// </summary>
        public InvalidInputDocumentException(SerializationInfo info, StreamingContext context) 
            : base(info, context) 
        { 
        }
    }
}
