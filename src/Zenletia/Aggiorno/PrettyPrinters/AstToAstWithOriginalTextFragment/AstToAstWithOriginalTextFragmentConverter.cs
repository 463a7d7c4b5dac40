/*
 * Runs a fresh visitor over an AST document, returning a new document where unchanged source text
 * becomes original-file fragment references.
 */
using System.Xml;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.Aggiorno.PrettyPrinters.AstToAstWithOriginalTextFragment
{
  public static class AstToAstWithOriginalTextFragmentConverter
  {
    public static XmlDocument ConvertAstToAstWithOriginalTextFragments(XmlDocument originalAst)
    {
      return new AstToAstWithOriginalTextFragmentConverterVisitor() { InputDocument = originalAst }.Convert();
    }
  }
}
