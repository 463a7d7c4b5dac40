using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Zenletia.Aggiorno.Services.Interaction;

namespace Zenletia.UI.Graphics.Classes
{
    /// <summary>
    /// IHierarchy over the IDE's IVsHierarchy: a failed call reads as null.
    /// </summary>
    public class VsHierarchy : IHierarchy
    {
        private IVsHierarchy hierarchy;

        public VsHierarchy(IVsHierarchy hierarchy)
        {
            this.hierarchy = hierarchy;
        }

        public object GetProperty(uint itemId, int propId)
        {
            object result;
            if (ErrorHandler.Failed(hierarchy.GetProperty(itemId, propId, out result)))
                return null;
            return result;
        }

        public string GetCanonicalName(uint itemId)
        {
            string result;
            if (ErrorHandler.Failed(hierarchy.GetCanonicalName(itemId, out result)))
                return null;
            return result;
        }
    }
}
