namespace Zenletia.Aggiorno.PrettyPrinters
{
  /// <summary>
  /// Text written around a page printed for the explain view: the variables the navigation
  /// tracker script reads, and the scheme of the address the script is loaded from.
  /// </summary>
  public static class PrettyPrintNavigationPrologue
  {
    public const string GlobalAssetsCDNUrl = "http:";

    public const string NavigationJavascriptVariablesPrologue =
      "<script type='text/javascript'>var aggiornoNavigationAssetsUrl = '" + GlobalAssetsCDNUrl + "//aggiorno.global.client.assets/Navigation/version_1/';</script>";
  }
}
