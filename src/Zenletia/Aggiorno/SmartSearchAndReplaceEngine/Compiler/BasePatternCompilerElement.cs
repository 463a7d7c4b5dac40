/*
 * Base HTML element for compiled pattern elements, exposing a read-only Name that subclasses fill
 * through protected fields.
 */
using System;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler
{
	public class BasePatternCompilerElement : BaseHtmlElement
	{
		protected string name;
		protected bool hasName;

		public String Name {
			get { return name; }
		}
	}
}
