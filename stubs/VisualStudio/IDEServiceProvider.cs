// Stands in for the IDE's service provider (the package's Microsoft.VisualStudio.Shell service
// lookup): hands out the host services below by the add-in's interface types.
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction;

namespace VisualStudio.StandIn
{
    public class IDEServiceProvider : IIDEServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>
        /// The services of a solution folder, its selected files and, for the editor commands, the
        /// open document.
        /// </summary>
        public static IDEServiceProvider Create(string folder, string[] selectedFiles, TextEditor editor)
        {
            IDEServiceProvider provider = new IDEServiceProvider();
            provider.AddService(typeof(ISolutionExplorer), new SolutionExplorer(folder, selectedFiles, editor));
            provider.AddService(typeof(ISolutionFileProvider), new SolutionFileProvider());
            provider.AddService(typeof(ITextEditor), editor);
            provider.AddService(typeof(IUserInteractionService), new UserInteractionService());
            provider.AddService(typeof(IStatusService), new StatusService());
            provider.AddService(typeof(IShellService), new ShellService());
            provider.AddService(typeof(IHelpProvider), new HelpProvider());
            provider.AddService(typeof(IUndoService), new UndoService());
            provider.AddService(typeof(ITextFormatService), new TextFormatService());
            provider.AddService(typeof(IMarkerCreationService), new MarkerCreationService());
            provider.AddService(typeof(IToolWindowService), new ToolWindowService());
            return provider;
        }

        /// <summary>
        /// Adds or replaces the service handed out for the type.
        /// </summary>
        public void AddService(Type type, object service)
        {
            services[type] = service;
        }

        /// <summary>
        /// Null for a service the host does not offer.
        /// </summary>
        public object GetIDEService(Type type)
        {
            object service;
            return services.TryGetValue(type, out service) ? service : null;
        }
    }
}
