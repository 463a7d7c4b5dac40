/*
 * Keeps the MessagingManager passed to the constructor and hands it to subclasses through the
 * protected MsgManager property, so derived processors can write user messages.
 */
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers.Containment
{
    public class BaseContaintmentProcessor
    {
        private MessagingManager messagingManager;
        public BaseContaintmentProcessor(MessagingManager messagingManager)
        {
            this.messagingManager = messagingManager;
        }

        protected MessagingManager MsgManager
        {
            get
            {
                return this.messagingManager;
            }
        }
    }

}
