using System;
using Zenletia.Aggiorno.Core.Common.Transformation;
using System.ComponentModel;

namespace Zenletia.UI.AggiornoPkg.SearchReplaceMocks
{
    /// <summary>
    /// SearchAndReplaceArgs class is a mock. 
    /// The purpose of this class is to simulate a transformation with args.
    /// </summary>
    [Serializable]
    [AggiornoRequiredArgument]
    public class SearchAndReplaceArgs : BaseTransformationArgs
    {
        /// <summary>
        /// Starts false, which agrees with the declared default value.
        /// </summary>
        private bool applyReplace;
        /// <summary>
        /// Category, Description and DisplayName are System.ComponentModel attributes, so a
        /// property grid lists this under Parameters as "Apply this replacement".
        /// </summary>
        [Category("Parameters"),
        Description("Define if this ocurrence has to be replaced"), DisplayName("Apply this replacement"),
        AggiornoArgumentName("ApplyReplace"),
        AggiornoArgumentDefaultValue("false"),
        AggiornoRequiredArgument()]
        public bool ApplyReplace
        {
            get { return applyReplace; }
            set { applyReplace = value; }
        }

    }
}
