/*
 * Base for tests that load an input XML document and an expected one from manifest resources, run
 * a subclass-supplied transformation on the input, and compare the result with the expected
 * document.
 */
using System.IO;
using System.Reflection;
using System.Xml;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	public abstract class BaseXmlToXmlTestClass
	{
		protected abstract string GetExpectedFilesNameSpace();
		protected abstract string GetFullPathFormatString();
		protected abstract XmlDocument RunTestOnInputDoc(XmlDocument testDoc);
		protected abstract string GetInputFilesNameSpace();

		/// <summary>
		/// The same name s selects both the input and the expected resource, each in its own
		/// namespace.
		/// </summary>
		protected bool RunTest(string s)
		{
			XmlDocument testDoc = ReadInputDocument(s);
			XmlDocument resultNode = RunTestOnInputDoc(testDoc);
			XmlDocument expected = ReadExpectedDocument(s);
            return XmlComparer.CompareXmlNodes(resultNode, expected);
        }
        XmlDocument ReadInputDocument(string s)
        {
            XmlDocument testDoc = new XmlDocument();
            return this.ReadResourceDoc(testDoc, this.GetInputFilesNameSpace(), s);
        }
        protected XmlDocument ReadResourceDoc(XmlDocument testDoc, string dir, string s)
        {
            Assembly a = this.LoadResourceAssembly();
            // The format string receives the directory or namespace as {0} and the file name as
            // {1}.
            Stream st = a.GetManifestResourceStream(string.Format(this.GetFullPathFormatString(), dir, s));
            testDoc.Load(st);
            return testDoc;
        }
		private Assembly LoadResourceAssembly()
		{
			// Resources are read from the assembly of the concrete subclass, so each test assembly
			// embeds its own files.
			return Assembly.GetAssembly(GetType());
		}
        XmlDocument ReadExpectedDocument(string s)
        {
            XmlDocument testDoc = new XmlDocument();
            return this.ReadResourceDoc(testDoc, this.GetExpectedFilesNameSpace(), s);
        }
    } // class
} // namespace
