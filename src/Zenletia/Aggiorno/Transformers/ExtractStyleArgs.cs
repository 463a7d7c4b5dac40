/*
 * Declares the arguments of the style extraction: a single flag, read by ExtractStyleAction, that
 * decides whether style detection also reaches nested elements.
 */
using System;
using Zenletia.Aggiorno.Core.Common.Transformation;
using System.ComponentModel;

namespace Zenletia.Aggiorno.Transformers
{
    [Serializable]
    [AggiornoRequiredArgument]
    public class ExtractStyleArgs : CommonOptions
    {
        /// <summary>
        /// Nested tags are processed by default when the argument is absent.
        /// </summary>
        private bool recursive = true;

        [Description("This Syrinex transformation can be applied recursively to the nested tags in the current selection.")]
        [Category("Execution")]
        [AggiornoRequiredArgument]
        [AggiornoArgumentName("ProcessChildElements")]
        [DisplayName("Process Nested Tags")]
        public bool ProcessChildElements
        {
            // ExtractStyleAction passes this value straight to GetNodesWithStyle, together with
            // the content element's child nodes.
            get { return this.recursive; }
            set { this.recursive = value; }
        }
    }
}
