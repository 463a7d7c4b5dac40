/*
 * Builds one shared XML schema set from every manifest resource embedded in the RepositorySchemas
 * assembly, reading each through SimpleSchemaReader.
 */
using System.Reflection;
using System.Resources;
using System.Xml.Schema;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	public class RepositorySchemaSet : XmlSchemaSet
	{
		private static RepositorySchemaSet instance;

		private RepositorySchemaSet()
		{
			var repositorySchemas = Assembly.Load("RepositorySchemas");
			var resourceManager = new ResourceManager("RepositorySchemas", repositorySchemas);
			var resources = repositorySchemas.GetManifestResourceNames();
			foreach (var resource in resources)
			{
				var stream = repositorySchemas.GetManifestResourceStream(resource);
				var schema = SimpleSchemaReader.SimpleSchemaRead(stream);
				this.Add(schema);
			}
		}

		public static RepositorySchemaSet Instance
		{
			get
			{
				// The assembly load and schema reading happen only on first access; later reads
				// return the same already-filled set.
				if (instance == null)
				{
					instance = new RepositorySchemaSet();
				}
				return instance;
			}
		}
	}
}
