using System;
using Zenletia.Syrinex.Core.Common.Transformation;
using System.ComponentModel;

namespace Zenletia.Syrinex.Transformers
{
    [Serializable]
    [SyrinexRequiredArgument]
    public class ExtractStyleArgs : CommonOptions
    {
        /// <summary>
        /// Nested tags are processed by default when the argument is absent.
        /// </summary>
        private bool recursive = true;

        [Description("This Syrinex transformation can be applied recursively to the nested tags in the current selection.")]
        [Category("Execution")]
        [SyrinexRequiredArgument]
        [SyrinexArgumentName("ProcessChildElements")]
        [DisplayName("Process Nested Tags")]
        public bool ProcessChildElements
        {
            get { return this.recursive; }
            set { this.recursive = value; }
        }
    }
}
