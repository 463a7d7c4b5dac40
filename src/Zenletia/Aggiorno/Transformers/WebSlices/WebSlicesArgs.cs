/*
 * Carries the two user arguments of the web slice transformation: its ID and its title.
 * WebSliceInsertionAction fills an instance from the execution context's attributes, then passes
 * WebSliceID and WebSliceTitle to the microformat template as its id and title parameters.
 */
using Zenletia.Aggiorno.Core.Common.Transformation;
using System;
using System.ComponentModel;

namespace Zenletia.Aggiorno.Transformers.WebSlices
{
    [Serializable]
    [AggiornoRequiredArgument]
    public class WebSlicesArgs : BaseTransformationArgs
    {
        #region Variables
        /// <summary>
        /// Defaults used as the template's id and title unless the setters replace them.
        /// </summary>
        private string id = "ws1";
        private string title = "WebSliceTitle";
        #endregion //Variables

        #region Properties
        [Description("This is the unique identifier for a web slice.")]
        [DisplayName("Web slice ID")]
        [Category("Web slices")]
        [AggiornoRequiredArgument]
        [AggiornoArgumentName("WebSliceId")]
        public String WebSliceID
        {
            get
            {
                return id;
            }
            // Stores the value as given, with no trimming or check, null included.
            set
            {
                id = value;
            }
        }

        [Description("This is the title of the web slice.  Use something meaningful to simplify the search of your slice.")]
        [DisplayName("Web slice Title")]
        [Category("Web slices")]
        [AggiornoRequiredArgument]
        [AggiornoArgumentName("WebSliceTitle")]
        public String WebSliceTitle
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        #endregion //Properties
    }
}
