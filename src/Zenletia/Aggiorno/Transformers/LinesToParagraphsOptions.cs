/*
 * Holds the options read for the lines-to-paragraphs adapter; GenerateStyle controls whether
 * styles are produced.
 */
using System.ComponentModel;
using Zenletia.Aggiorno.Core.Common.Transformation;

namespace Zenletia.Aggiorno.Transformers
{
	[System.Serializable]
	[AggiornoRequiredArgument]
	public class LinesToParagraphsOptions : CommonOptions
	{
        /// <summary>
        /// Defaults to false. When false, the adapter uses an empty style result instead of merging
        /// the encloser's styles.
        /// </summary>
        bool generateStyle;
        [Description("You can define if this Aggiorno transformation generates styles. Can be combined with Linked stylesheet option.")]
        [Category("Style generation")]
        [AggiornoRequiredArgument]
        [AggiornoArgumentName("GenerateStyle")]
        [DisplayName("Generate Style")]
        public bool GenerateStyle
        {
            get { return generateStyle; }
            set { generateStyle = value; }
        }

	}
}
