/*
 * Passes MyUtils.Register a namespace, an element name and a static ReadFrom delegate for each of
 * fifteen element kinds. For the node classes in these files, the registered name is exactly the
 * one their WriteTo emits, which links each written element back to the reader that rebuilds it.
 */
using AST = Zenletia.Aggiorno.XHtml;
namespace Zenletia.Aggiorno.AspNet
{
	public static class ReadCodeReg
	{
		/// <summary>
		/// Names must match the WriteTo spellings exactly, including case: UnknownDirective starts
		/// with a capital letter, while the others start with aspNet.
		/// </summary>
		public static void RegisterElements()
		{
			MyUtils.Register("urn:asp.ais", "aspNetMasterTypeDirective",new MyUtils.ReadFromDelegate(AspNetMasterTypeDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetImportDirective",new MyUtils.ReadFromDelegate(AspNetImportDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetImplementsDirective",new MyUtils.ReadFromDelegate(AspNetImplementsDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetControlDirective",new MyUtils.ReadFromDelegate(AspNetControlDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetOutputCacheDirective",new MyUtils.ReadFromDelegate(AspNetOutputCacheDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetAssemblyDirective",new MyUtils.ReadFromDelegate(AspNetAssemblyDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetPreviousPageTypeDirective",new MyUtils.ReadFromDelegate(AspNetPreviousPageTypeDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetReferenceDirective",new MyUtils.ReadFromDelegate(AspNetReferenceDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetRegisterDirective",new MyUtils.ReadFromDelegate(AspNetRegisterDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetPageDirective",new MyUtils.ReadFromDelegate(AspNetPageDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetMasterDirective",new MyUtils.ReadFromDelegate(AspNetMasterDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetControl",new MyUtils.ReadFromDelegate(AspNetControl.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetInlineCodeBlock",new MyUtils.ReadFromDelegate(AspNetInlineCodeBlock.ReadFrom));
			MyUtils.Register("urn:asp.ais", "UnknownDirective",new MyUtils.ReadFromDelegate(UnknownDirective.ReadFrom));
			MyUtils.Register("urn:asp.ais", "aspNetElement",new MyUtils.ReadFromDelegate(AspNetElement.ReadFrom));
		}
	}
}
