/*
 * Bundles what one workflow run needs (memory storage, site context, messaging manager and service
 * provider) into a single object that combinators and actions receive. It also holds a name-keyed
 * table of extra arguments that one step can set and a later step can read back.
 */
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.SharedCommon.Logging;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.Katalight
{
	public class ExecutionState
	{
		private readonly MessagingManager messagingManager;
		private readonly IMemoryStorage storage;
		private readonly IContext context;
		private readonly IAggiornoServiceProvider serviceProvider;

        private Dictionary<string, object> extraTransformationArguments;

		public MessagingManager MessagingManager
		{
			get{ return messagingManager; }
		}

		public IMemoryStorage Storage
		{
			get {return storage; }
		}
		
		public IContext Context
		{
			get {return context; }
		}

		public IAggiornoServiceProvider ServiceProvider
		{
			get{ return serviceProvider; }
		}

		public ExecutionState(IMemoryStorage storage, 
            IContext context,
            MessagingManager messagingManager, 
            IAggiornoServiceProvider serviceProvider)
        {
            this.storage = storage;    
            this.messagingManager = messagingManager;
            this.context = context;
			this.serviceProvider = serviceProvider;

            this.extraTransformationArguments = new Dictionary<string, object>();
        }

        public void AddExtraArgument(string name, object value)
        {
            // Assigning through the indexer replaces any value already stored under the same name
            // instead of throwing.
            this.extraTransformationArguments[name] = value;
        }

        public object GetExtraArgument(string name)
        {
            // Throws KeyNotFoundException when nothing was added under this name, so a value must
            // be added before it is read.
            return this.extraTransformationArguments[name];
        }

	}
}
