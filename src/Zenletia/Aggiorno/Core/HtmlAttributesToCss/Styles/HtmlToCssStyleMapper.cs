/*
 * Runs each HTML attribute through a mapper set and folds every result, failed or not, into one
 * accumulated MapResult, which callers read after their last Map call.
 */
using Zenletia.Aggiorno.HtmlAttributesToCss;

namespace Zenletia.Aggiorno.Core.HtmlAttributesToCss.Styles
{
    public class HtmlToCssStyleMapper
    {
        private readonly IHtmlStyleAttributesToCssMapper styleToCssMapper = HtmlStyleAttributesMapper.CreateMapperSet();

        private MapResult mergedMaps = NullMapResult.Null;

        public bool Map(string parentTagName, string attribute, string attributeValue)
        {
            var result = this.styleToCssMapper.Map(attribute, parentTagName, attributeValue);
            // Failed results are merged too; the return value reports only this call's success.
            mergedMaps = mergedMaps.Merge(result);
            return result.Succeeded;
        }


        public MapResult MapResult
        {
            get { return mergedMaps; }
        }
    }
}
