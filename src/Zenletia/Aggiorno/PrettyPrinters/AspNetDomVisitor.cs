/*
 * Walks the page XML from its root element, choosing a hook by each element's namespace and local
 * name. Paired hooks wrap the walk of the child elements. Leaf hooks such as inline code blocks,
 * directives and doctypes get no child walk. Elements of any other namespace, and decs nodes, are
 * skipped with their whole subtree. A subclass sets InputDocument first, which builds the
 * namespace manager, and then calls StartVisit. Observers are kept here and are reset or notified
 * through the members the subclass calls.
 */
using System.Collections.Generic;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Schemas;
using ParserCommon;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;

namespace Zenletia.Aggiorno.PrettyPrinters
{
  /// <summary>
  /// Walks the decorated page XML (urn:asp.ais, urn:xhtml.ais, urn:special.ais) depth first and
  /// calls one hook per kind of node. Element hooks come in pairs around the visit of the child
  /// nodes; decorations are never visited.
  /// </summary>
  public abstract class AspNetDomVisitor<T> : IObserverSubject<T>
  {
    /// <summary>
    /// These are compared exactly against NamespaceURI; an element in any other namespace gets no
    /// hook, and its children are not walked.
    /// </summary>
    const string AspNamespace = "urn:asp.ais";
    const string XHtmlNamespace = "urn:xhtml.ais";
    const string SpecialNamespace = "urn:special.ais";

    /// <summary>
    /// Kept in registration order without duplicates; NotifyObservers and ResetObservers go through
    /// it in that order.
    /// </summary>
    readonly List<IObserver<T>> observers = new List<IObserver<T>>();
    XmlDocument inputDocument;
    XmlNamespaceManager namespaceManager;

    /// <summary>
    /// Setting the document creates the namespace manager for its name table, then lets the
    /// subclasses initialize their own state.
    /// </summary>
    public XmlDocument InputDocument
    {
      get { return inputDocument; }
      set
      {
        inputDocument = value;
        // The manager is built before OnInputDocumentInitialized runs, so an override may already
        // use NamespaceManager; a null document fails here on NameTable.
        namespaceManager = NSManagerFactory.CreateAggiornoSchemasNSManager(inputDocument.NameTable);
        OnInputDocumentInitialized();
      }
    }

    protected XmlNamespaceManager NamespaceManager
    {
      get { return namespaceManager; }
    }

    protected virtual void OnInputDocumentInitialized()
    {
    }

    #region Observers

    public void RegisterObserver(IObserver<T> observer)
    {
      // Registering the same observer twice is ignored, so it is notified once per call.
      if (!observers.Contains(observer))
        observers.Add(observer);
    }

    public void UnRegisterObserver(IObserver<T> observer)
    {
      observers.Remove(observer);
    }

    public void NotifyObservers(T param)
    {
      // The live list is enumerated, so an observer must not register or unregister observers from
      // inside Notify.
      foreach (IObserver<T> observer in observers)
        observer.Notify(param);
    }

    protected void ResetObservers()
    {
      foreach (IObserver<T> observer in observers)
        observer.Reset();
    }

    #endregion

    protected void StartVisit()
    {
      // InputDocument must be set first; the walk starts at the root element, not at the document
      // node.
      VisitElement(InputDocument.DocumentElement);
    }

    protected virtual void VisitElement(XmlElement e)
    {
      switch (e.NamespaceURI)
      {
        case AspNamespace:
          VisitAspNetElement(e);
          break;
        case XHtmlNamespace:
          VisitXHtmlElement(e);
          break;
        case SpecialNamespace:
          // Only these two special names get hooks; any other special element is dropped together
          // with its children.
          if (e.LocalName == "OriginalFileFragment")
            VisitOriginalFileFragment(e);
          else if (e.LocalName == "NonOpenedTag")
            VisitNonOpenTag(e);
          break;
      }
    }

    void VisitAspNetElement(XmlElement e)
    {
      if (e.LocalName == "aspNetElement")
      {
        BeforeAspDocumentContentVisit(e);
        VisitChildNodes(e);
        AfterAspDocumentContentVisit(e);
      }
      else if (e.LocalName == "content")
      {
        BeforeContentChildNodesVisit(e);
        VisitChildNodes(e);
        AfterContentChildNodesVisit(e);
      }
      else if (e.LocalName == "aspNetControl")
      {
        VisitAspNetControlStart(e);
        VisitChildNodes(e);
        VisitAspNetControlEnd(e);
      }
      else if (e.LocalName == "aspNetInlineCodeBlock")
      {
        // The walk does not go into code blocks or directives, so a hook that needs their content
        // must read it from e.
        VisitInlineCodeBlock(e);
      }
      else if (e.LocalName == "UnknownDirective" || (e.LocalName.StartsWith("aspNet") && e.LocalName.EndsWith("Directive")))
      {
        // Matches names that begin with aspNet and end with Directive, such as
        // aspNetPageDirective; the test is case sensitive.
        VisitAspNetDirective(e);
      }
    }

    void VisitXHtmlElement(XmlElement e)
    {
      switch (e.LocalName)
      {
        // A decs node holds decorations, so it and everything below it are skipped.
        case "decs":
          break;
        case "doctype":
          VisitDoctype(e);
          break;
        case "LiteralTextNode":
          VisitLiteralTextNode(e);
          break;
        case "Spaces":
          VisitSpacesNode(e);
          break;
        case "Comment":
          VisitComment(e);
          break;
        case "unknownAttributes":
          VisitUnknownAttributes(e);
          break;
        case "UnknownTag":
          BeforeUnknownTagVisit(e);
          VisitChildNodes(e);
          AfterUnknownTagVisit(e);
          break;
        default:
          BeforeCommonElementVisit(e);
          VisitChildNodes(e);
          AfterCommonElementVisit(e);
          break;
      }
    }

    void VisitChildNodes(XmlElement e)
    {
      // The child list is copied, so a hook may add nodes to the tree while it is walked.
      foreach (XmlNode child in new List<XmlNode>(EnumerateNodes(e.ChildNodes)))
      {
        // Only elements are visited; text, whitespace and other non-element child nodes are passed
        // over.
        XmlElement childElement = child as XmlElement;
        if (childElement != null)
          VisitElement(childElement);
      }
    }

    /// <summary>
    /// Turns the non-generic XmlNodeList into an IEnumerable&lt;XmlNode&gt;, so the List
    /// constructor can take a snapshot of it.
    /// </summary>
    static IEnumerable<XmlNode> EnumerateNodes(XmlNodeList nodes)
    {
      foreach (XmlNode node in nodes)
        yield return node;
    }

    /// <summary>
    /// Child elements that are page nodes, that is neither the decorations nor the unknown
    /// attributes of <c>e</c>.
    /// </summary>
    protected bool HasChildNodeElements(XmlElement e)
    {
      foreach (XmlNode child in e.ChildNodes)
      {
        // An element whose only child elements are decs or unknownAttributes counts as having
        // none; text and other non-element nodes are never counted.
        if (child is XmlElement && child.LocalName != "decs" && child.LocalName != "unknownAttributes")
          return true;
      }
      return false;
    }

    /// <summary>
    /// Whether the node is a void element (br, img, input...), written as &lt;x /&gt;.
    /// </summary>
    protected bool IsStartEndTag(XmlNode e)
    {
      return IsStartEndTag(e.LocalName);
    }

    protected bool IsStartEndTag(string tagName)
    {
      // The name is lowercased first, so BR and br get the same answer from the tag containment
      // table.
      return Globals.TAG_CONTAINMENT_INFO.IsSelfClosingTag(tagName.ToLower());
    }

    #region Hooks

    /// <summary>
    /// Every hook does nothing by default; a subclass overrides only the kinds of node it handles.
    /// </summary>
    protected virtual void BeforeAspDocumentContentVisit(XmlElement e) { }
    protected virtual void AfterAspDocumentContentVisit(XmlElement e) { }
    protected virtual void BeforeContentChildNodesVisit(XmlElement e) { }
    protected virtual void AfterContentChildNodesVisit(XmlElement e) { }
    protected virtual void VisitAspNetControlStart(XmlElement e) { }
    protected virtual void VisitAspNetControlEnd(XmlElement e) { }
    protected virtual void VisitAspNetDirective(XmlElement e) { }
    protected virtual void VisitInlineCodeBlock(XmlElement e) { }
    protected virtual void VisitDoctype(XmlElement e) { }
    protected virtual void VisitLiteralTextNode(XmlElement e) { }
    protected virtual void VisitSpacesNode(XmlElement e) { }
    protected virtual void VisitComment(XmlElement e) { }
    protected virtual void VisitUnknownAttributes(XmlElement e) { }
    protected virtual void BeforeUnknownTagVisit(XmlElement e) { }
    protected virtual void AfterUnknownTagVisit(XmlElement e) { }
    protected virtual void BeforeCommonElementVisit(XmlElement e) { }
    protected virtual void AfterCommonElementVisit(XmlElement e) { }
    protected virtual void VisitOriginalFileFragment(XmlElement e) { }
    protected virtual void VisitNonOpenTag(XmlElement e) { }

    #endregion
  }
}
