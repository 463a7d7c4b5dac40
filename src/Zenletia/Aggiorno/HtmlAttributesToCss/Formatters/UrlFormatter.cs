/*
 * Wraps a value in a single-quoted CSS url(), so img/bg.gif becomes url('img/bg.gif').
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Formatters
{
    public class UrlFormatter : ICssAttributeValueFormatter
    {
        #region ICssAttributeValueFormatter Members

        public string Format(string attributeValue)
        {
            return string.Format("url('{0}')", attributeValue);
        }

        #endregion
    }
}
