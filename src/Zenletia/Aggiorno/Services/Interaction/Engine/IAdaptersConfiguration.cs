/*
 * Adapter settings: Load reads them from an XML node, and CreateKatalyzerConfiguration returns
 * them as an XmlDocument.
 */
using System.Xml;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    public interface IAdaptersConfiguration
    {
        void Load(XmlNode e);

        XmlDocument CreateKatalyzerConfiguration();
    }
}
